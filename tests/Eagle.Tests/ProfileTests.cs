using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ProfileTests : GameFixture
{
	private const string MasterData = "{\"$type\":\"MasterDataAsset\","
		+ "\"playerRankDataList\":[{\"code\":1,\"name\":\"Rank A\"}],"
		+ "\"levelDataList\":[{\"code\":1,\"level\":1,\"experience\":100},{\"code\":12,\"level\":12,\"experience\":3000},{\"code\":13,\"level\":13,\"experience\":3500}],"
		+ "\"courseDataList\":[{\"code\":1,\"name\":\"Seaside Links\"}],"
		+ "\"holeDataList\":[{\"code\":101,\"master_course_code\":1,\"hole_num\":1,\"category\":1,\"par\":3}],"
		+ "\"trialStageDataList\":[{\"code\":1,\"stage_number\":1},{\"code\":2,\"stage_number\":2},{\"code\":3,\"stage_number\":3}],"
		+ "\"itemDataList\":[{\"code\":5103,\"itemType\":1,\"name\":\"Pro Shirt\",\"iconPath\":\"IC\",\"rarity\":3,\"attachPoint\":2,\"powerBase\":20}]}";

	private string Label(string pathEnd)
	{
		return Host.Labels().Where(l => l.Key.EndsWith(pathEnd)).Select(l => l.Value).LastOrDefault();
	}

	private string[] Sent()
	{
		return Host.Server.Requests.Select(r => r.Path + " " + r.Json).ToArray();
	}

	private void StartAtRanking(string features = "")
	{
		AnswerLogin(MasterData);
		Answer("features/enabled", "{\"features\":[" + features + "]}");
		string slot = "{\"subCharacterItems\":[null,null,null,null]}";
		string slots = "{\"head\":" + slot + ",\"upperBody\":" + slot + ",\"lowerBody\":" + slot + ",\"hands\":" + slot
			+ ",\"feet\":" + slot + ",\"club\":" + slot + ",\"accessory\":" + slot + "}";
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":700},"
			+ "\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"level\":1,\"stamina\":10,\"maxStamina\":10,\"staminaRestoredAt\":\"2026-01-01 00:00:00\"},"
			+ "\"characterEquipmentInfo\":" + slots + ",\"lastEnabledCourse\":1}");
		Answer("ranking/top", "{\"medalCountRankings\":[{\"rank\":1,\"entityId\":7,\"name\":\"Rival\",\"value1\":54},{\"rank\":2,\"entityId\":2,\"name\":\"Golfer\",\"value1\":3}],"
			+ "\"classPointRankings\":[{\"rank\":1,\"entityId\":8,\"name\":\"Iron Queen\",\"value1\":1,\"value2\":980}],\"winCountRankings\":[],\"playPointRankings\":[]}");
		Answer("characters/get", "{\"characterInfo\":{\"id\":7,\"name\":\"Rival\",\"gender\":1,\"level\":12,\"experience\":1500,\"rank\":1,\"rankPoints\":980,"
			+ "\"medalCount\":3,\"trophyCount\":1,\"guildId\":777,\"guildMembershipType\":2}}");
		Answer("equipment/list", "{\"characterEquipmentInfo\":{\"head\":" + slot + ",\"upperBody\":{\"subCharacterItems\":[null,null,null,null],"
			+ "\"mainCharacterItem\":{\"id\":103,\"masterItemCode\":5103,\"level\":3,\"power\":24}},\"lowerBody\":" + slot + ",\"hands\":" + slot
			+ ",\"feet\":" + slot + ",\"club\":" + slot + ",\"accessory\":" + slot + "}}");
		Answer("holes/character_unlocked", "{\"unlockedHoles\":[{\"characterId\":7,\"masterHoleCode\":101,\"strokeRecord\":2}]}");
		Answer("trial/get_character_progress", "{\"stages\":[{\"trialStageNumber\":1,\"trophyCount\":2,\"state\":\"Cleared\"}]}");
		Answer("replaybattle/rank_log", "{\"logs\":[{\"seasonCode\":3,\"seasonName\":\"Autumn Season\",\"seasonTerm\":\"2026/09-11\",\"rank\":1,\"rankPoints\":900}]}");
		Answer("profile/get_event_logs", "{\"logs\":[{\"eventCode\":1,\"eventName\":\"Spring Cup\",\"eventTerm\":\"2026/03\"}]}");
		Answer("guild/get", "{\"guildInfo\":{\"id\":777,\"name\":\"Night Owls\"}}");
		AnswerTexts("RANKING_TRANSITION_WEEK_CHART_TITLE", "Best rank this week: {0}", "PROFILE_MASTER", "Master", "SEND_JOIN_REQUEST", "Apply");
		StartAt("Ranking");
	}

	[Fact]
	public void AProfileShowsTheCharacterItsEquipmentMedalsTrophiesClassAndEvents()
	{
		StartAtRanking();
		Host.Server.ClearRequests();

		Host.Act("call:medalCountTable/rankEntries[0].OpenProfile");

		Assert.Equal(new[] { "/characters/get {\"characterId\":7}", "/equipment/list {\"characterId\":7}",
			"/holes/character_unlocked {\"characterId\":7}", "/trial/get_character_progress {\"characterId\":7}",
			"/replaybattle/rank_log {\"characterId\":7}", "/profile/get_event_logs {\"characterId\":7}", "/guild/get {\"guildId\":777}" },
			Sent().Where(s => !s.StartsWith("/assets")));
		Assert.Equal("Rival", Label("topPanel/characterNameLabel"));
		Assert.Equal("12", Label("topPanel/playerLvLabel"));
		Assert.Equal("1500 / 3000", Label("topPanel/expLabel"));
		Assert.Equal("Rank A", GameObject.Find("ProfileHUD(Clone)/topPanel/rankSprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("Night Owls", Label("topPanel/teamNameLabel"));
		Assert.Equal("Master", Label("topPanel/teamPositionLabel"));
		Assert.Equal("Lv3", Label("upperBodySet/Item Card(Clone)/itemLvLabel"));
		Assert.Equal("Seaside Links", Label("Profile Medal HoleSet Card(Clone)/holeName"));
		Assert.True(GameObject.Find("Profile Medal HoleSet Card(Clone)/profileMedalHoles[0]/Medal Normal00").activeInHierarchy);
		Assert.Equal("1", Label("trophyPanel/trophy2Label"));
		Assert.Equal("Autumn Season", Label("Profile Class BackLog Card(Clone)/seasonNameLabel"));
		Assert.Equal("Spring Cup", Label("Profile Event BackLog Card(Clone)/eventNameLabel"));

		// The team button opens the character's team to a player without one: its members, and Apply.
		Answer("characters/get", "{\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"staminaRestoredAt\":\"2026-01-01 00:00:00\"}}");
		Answer("guild/members", "{\"guildMembers\":[{\"id\":7,\"name\":\"Rival\",\"level\":12,\"rank\":1,\"guildId\":777,\"guildMembershipType\":2,"
			+ "\"lastAccessedAt\":\"2026-12-10 08:00:00\"}]}");
		Host.Server.ClearRequests();
		Assert.DoesNotContain("Exception", ErrorsDuring(() => Host.Act("call:ProfileHUD(Clone).OnClickTeamDetail")));
		Assert.Equal("Guild", Application.loadedLevelName);
		Assert.Contains("/guild/members {\"guildId\":777}", Sent());
		Assert.Contains(Host.Labels(), l => l.Key.Contains("memberListTable/teamMemberOtherPrefab(Clone)") && l.Value == "Rival");
		Assert.Equal("Apply", Label("joinButton/joinButtonLabel"));
	}

	[Fact]
	public void AProfileOfACharacterWithoutATeamOpensWithNoTeam()
	{
		StartAtRanking();
		Answer("characters/get", "{\"characterInfo\":{\"id\":7,\"name\":\"Rival\",\"gender\":1,\"level\":12,\"rank\":1}}");
		Host.Server.ClearRequests();

		Host.Act("call:medalCountTable/rankEntries[0].OpenProfile");

		Assert.DoesNotContain(Sent(), s => s.StartsWith("/guild/get"));
		Assert.Equal("Rival", Label("topPanel/characterNameLabel"));
		Assert.Equal("", Label("topPanel/teamNameLabel"));
		Assert.Equal("Autumn Season", Label("Profile Class BackLog Card(Clone)/seasonNameLabel"));
	}

	[Fact]
	public void TheClassDetailPostsListRankingHistoryAndChartsTheWeek()
	{
		StartAtRanking("{\"key\":\"ReplayBattleSeason2\"}");
		Answer("replaybattle/secondseason/history", "{\"week\":[{\"date\":\"12/07\",\"value\":150},{\"date\":\"12/06\",\"value\":99999,\"outOfRange\":true},"
			+ "{\"date\":\"12/05\",\"value\":280}],\"period\":[]}");
		Host.Act("call:medalCountTable/rankEntries[0].OpenProfile");
		Host.Server.ClearRequests();

		Host.Act("call:ProfileHUD(Clone).OnClickClassDetail");

		Assert.Equal(new[] { "/replaybattle/secondseason/history {\"characterId\":7}" }, Sent());
		Assert.Equal("Best rank this week: 150", Label("lineChart/titleLabel"));
		// oldest first, from the fifth of the seven days
		Assert.Equal(new[] { "12/05", "12/06", "12/07" }, new[] { 4, 5, 6 }.Select(i => Label("horizontalLabelList[" + i + "]")));
		Assert.Contains(Host.Labels(), l => l.Key.Contains("lineChart/canvas") && l.Value == "圏外");
	}

	[Fact]
	public void TheRankingsShowTheTopsAndADetailPagesThroughListRankingAroundTheUser()
	{
		StartAtRanking();

		Assert.Equal("Rival", Label("medalCountTable/rankEntries[0]/profileNameLabel"));
		Assert.Equal("Iron Queen", Label("classPointTable/rankEntries[0]/profileNameLabel"));

		Answer("ranking/list", "{\"rankings\":[{\"rank\":40,\"entityId\":9,\"name\":\"Chip\",\"value1\":5},{\"rank\":41,\"entityId\":10,\"name\":\"Fox\",\"value1\":4},"
			+ "{\"rank\":42,\"entityId\":11,\"name\":\"Wedge\",\"value1\":4},{\"rank\":43,\"entityId\":2,\"name\":\"Golfer\",\"value1\":3},"
			+ "{\"rank\":44,\"entityId\":12,\"name\":\"Bob\",\"value1\":2}],\"maxRank\":300}");
		Host.Server.ClearRequests();
		Host.Act("call:RankingTop.LoadRankingDetailsMedalCount");

		Assert.Equal("RankingDetails", Application.loadedLevelName);
		Assert.Contains("/ranking/list {\"characterId\":2,\"rankingType\":1,\"rankingGroupType\":1,\"startingRank\":-3}", Sent());
		var cards = Host.Labels().Where(l => l.Key.EndsWith("nameLabel") && l.Key.Contains("Ranking Entity Card")).ToArray();
		Assert.Equal(new[] { "Chip", "Fox", "Wedge", "Golfer", "Bob" }, cards.Select(l => l.Value));
		Assert.EndsWith("0004 - Ranking Entity Card/nameLabel", cards[3].Key);

		Host.Server.ClearRequests();
		Host.Act("call:rankingDetailsContents.NextPage");
		Assert.Equal(new[] { "/ranking/list {\"characterId\":2,\"rankingType\":1,\"rankingGroupType\":1,\"startingRank\":90}" }, Sent());
	}
}
