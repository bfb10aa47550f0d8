using System.Linq;
using Solleren.Eagle.Network;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class TeamTests : GameFixture
{
	private const string Team = "{\"id\":501,\"name\":\"Eagle Eyes\",\"comment\":\"Weekend golfers\",\"memberCount\":2,\"memberMax\":30,\"autoApprove\":true}";

	// The player (2) in team 501 with the given role (0 member, 1 sub master, 2 master; none: no team), its two members and one request to join.
	private void AnswerTeam(int? membershipType, string masterData = "\"playerRankDataList\":[{\"code\":1,\"name\":\"Rank C\"}]")
	{
		AnswerLogin("{\"$type\":\"MasterDataAsset\"," + masterData + "}");
		string me = "{\"id\":2,\"name\":\"Golfer\",\"level\":12,\"rank\":1," + (membershipType == null ? "" : "\"guildId\":501,\"guildMembershipType\":" + membershipType + ",")
			+ "\"lastAccessedAt\":\"2026-12-10 08:00:00\"}";
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":1000},\"characterInfo\":" + me + "}");
		Answer("characters/get", "{\"characterInfo\":" + me + "}");
		Answer("guild/get", "{\"guildInfo\":" + Team + "}");
		Answer("guild/members", "{\"guildMembers\":[" + me + ",{\"id\":3,\"name\":\"Birdie Ken\",\"level\":8,\"rank\":1,\"guildId\":501,\"guildMembershipType\":1,\"lastAccessedAt\":\"2026-12-10 08:00:00\"}],\"specialInvitationsCount\":0}");
		Answer("guildmessages/ownlast", "{\"guildId\":501}");
		Answer("guild_requests/list", "{\"applyList\":[{\"id\":71,\"characterInfo\":{\"id\":4,\"name\":\"Rookie Amy\",\"level\":3,\"rank\":1,\"lastAccessedAt\":\"2026-12-10 08:00:00\"}}],\"inviteList\":[]}");
	}

	private void Yes()
	{
		Host.Act("call:" + Object.FindObjectOfType<YesNoDialogPanel>().name + ".OnYesClick");
	}

	[Fact]
	public void TheGuildSceneShowsTheTeamAndItsMembersWithTheirRoles()
	{
		AnswerTeam(2);
		StartAt("Guild");

		Assert.Equal("Eagle Eyes", Label("TeamInformationPanel/teamNameLabel"));
		Assert.Equal("Weekend golfers", Label("TeamInformationPanel/teamCommentLabel"));
		Assert.Equal("2/30", Label("TeamInformationPanel/teamMemberCountLabel"));
		// Its own team offers no Apply.
		Assert.Null(GameObject.Find("joinButton"));
		var members = Object.FindObjectsOfType<TeamMember>().Where(m => m.transform.parent.name == "memberListTable").ToList();
		Assert.Equal(new[] { "Golfer", "Birdie Ken" }, members.Select(m => m.GetComponentsInChildren<UILabel>()[0].text));
		Assert.Equal(new[] { TeamMember.MasterSpriteName, TeamMember.SubMasterSpriteName }, members.Select(m => m.GetComponentsInChildren<UISprite>()[1].spriteName));
		Assert.Equal(new[] { "/characters/get", "/guild/get", "/guild/members", "/guild_requests/list", "/guildmessages/ownlast" }, Sent().OrderBy(p => p, System.StringComparer.Ordinal));
	}

	[Fact]
	public void AMasterEditsTheTeamKicksAMemberAndChangesARole()
	{
		AnswerTeam(2);
		Answer("guild/edit", "{\"guildInfo\":{\"id\":501,\"name\":\"Eagles\",\"comment\":\"Sundays\",\"memberCount\":2,\"memberMax\":30}}");
		Answer("guild_member/kick", "{}");
		Answer("guild_member/change_type", "{}");
		StartAt("Guild");
		Assert.Contains(Host.Labels(), l => l.Key.Contains("teamManagementOtherPrefab(Clone)"));
		Host.Server.ClearRequests();

		Host.Act("click:editButton");
		Host.Find("teamManagementDialog/teamNameLabel").GetComponent<UILabel>().text = "Eagles";
		Host.Act("call:teamManagementDialog.Submit");
		Assert.Equal("Eagles", Label("TeamInformationPanel/teamNameLabel"));

		Host.Act("call:teamManagementOtherPrefab(Clone).OnClickManageButton");
		Host.Act("call:teamMemberManagementDialog.Kick");
		Yes();
		Yes();
		Host.Act("call:teamManagementOtherPrefab(Clone).OnClickManageButton");
		Host.Act("call:teamMemberManagementDialog.ChangeSubMaster");
		Yes();

		var sent = Host.Server.Requests.Where(r => r.Path != "/guild/members" && r.Path != "/guild/get").ToList();
		Assert.Equal(new[] { "/guild/edit", "/guild_member/kick", "/guild_member/change_type" }, sent.Select(r => r.Path));
		Assert.Contains("\"name\":\"Eagles\"", sent[0].Json);
		Assert.Contains("\"membershipType\":0", sent[2].Json);
	}

	[Fact]
	public void APlainMemberGetsNoManagementCards()
	{
		AnswerTeam(0);
		StartAt("Guild");

		Assert.Contains(Host.Labels(), l => l.Key.Contains("teamMemberOtherPrefab(Clone)"));
		Assert.DoesNotContain(Host.Labels(), l => l.Key.Contains("teamManagementOtherPrefab"));
		Assert.DoesNotContain("/guild_requests/list", Sent());
		// Neither the edit button nor the team's pop-ups show.
		Assert.Null(GameObject.Find("editButton"));
		Assert.DoesNotContain(Host.Labels(), l => l.Key.Contains("Dialog"));
	}

	[Fact]
	public void APlayerWithoutATeamFindsTeamsAppliesToAClosedOneCancelsJoinsAnOpenOneAndCreatesOne()
	{
		AnswerTeam(null);
		Answer("users/flags", "{\"userFlags\":[]}");
		string open = "{\"id\":502,\"name\":\"Fairway Club\",\"comment\":\"Open\",\"memberCount\":5,\"memberMax\":30,\"autoApprove\":true}";
		string closed = "{\"id\":503,\"name\":\"Pin Hunters\",\"comment\":\"Apply\",\"memberCount\":9,\"memberMax\":30,\"autoApprove\":false}";
		Answer("guild/recommended", "{\"guilds\":[" + open + "," + closed + "]}");
		Answer("guild/search", "{\"guilds\":[" + closed + "]}");
		Answer("guild/join", "{}");
		Answer("guild_requests/apply", "{}");
		Answer("guild/create", "{\"guildInfo\":{\"id\":504,\"name\":\"New Team\"}}");
		StartAt("MainMenu");

		// The menu's team button opens the other teams.
		Host.Act("call:MainMenuHUD.LoadGuild");
		Assert.Contains("/guild/recommended", Sent());
		Host.Server.ClearRequests();
		Assert.Equal("Fairway Club", Label("000 - Team List Item/teamNameLabel"));
		Assert.Equal("Pin Hunters", Label("001 - Team List Item/teamNameLabel"));
		Host.Find("otherTeamsPanel/teamSearchKeywordLabel").GetComponent<UILabel>().text = "Pin";
		Host.Act("call:otherTeamsPanel.OnSearchClicked");
		Assert.Equal("Pin Hunters", Label("000 - Team List Item/teamNameLabel"));
		Answer("guild/recommended", "{\"guilds\":[" + open + "],\"sendingRequestGuild\":" + closed + ",\"sendingRequestId\":9}");
		Answer("guild_requests/cancel", "{}");
		Host.Act("call:000 - Team List Item.OnJoinTeamClicked");
		Host.Act("call:otherTeamsPanel/teamDialogWindow.OnDialogOK");
		Assert.Equal(new[] { "/guild/search", "/guild_requests/apply" }, Sent().Take(2));
		Assert.Contains("\"guildId\":503", Host.Server.Requests[1].Json);
		Assert.Equal("Pin Hunters", Label("000 - Team List Item/teamNameLabel"));
		Host.Act("call:000 - Team List Item.OnCancelClicked");
		Yes();
		Yes();
		Host.Act("call:001 - Team List Item.OnJoinTeamClicked");
		Host.Act("call:otherTeamsPanel/teamDialogWindow.OnDialogOK");
		Assert.Equal("Guild", Application.loadedLevelName);
		Assert.Equal(new[] { "/guild/search", "/guild_requests/apply", "/guild/recommended",
			"/guild_requests/cancel", "/guild/recommended", "/guild/join" }, Sent().Take(6));

		Host.Server.ClearRequests();
		Host.Act("call:TeamHUD.OnShowOtherTeams");
		Assert.True(Host.Find("teamListPanel/verticalScrollBar").activeSelf);
		Host.Act("call:otherTeamsPanel.OnNewTeam");
		Host.Act("call:otherTeamsPanel/teamDialogWindow.OnDialogOK");
		Assert.True(Host.Find("otherTeamsPanel/teamCreatePanel").activeSelf);
		Host.Find("otherTeamsPanel/teamCreateNameLabel").GetComponent<UILabel>().text = " New Team ";
		Host.Find("otherTeamsPanel/teamCreateCommentLabel").GetComponent<UILabel>().text = "Hello";
		Host.Act("call:otherTeamsPanel.OnCreateTeam");
		Assert.Equal("New Team", Label("otherTeamsPanel/teamConfirmNameLabel"));
		Host.Act("call:otherTeamsPanel.OnCreateConfirmed");
		var create = Host.Server.Requests.Single(r => r.Path == "/guild/create");
		Assert.Contains("\"name\":\"New Team\"", create.Json);
		Assert.Equal("Guild", Application.loadedLevelName);
	}

	[Fact]
	public void AReloadErrorOnTheRecommendedTeamsAsksThemAgain()
	{
		AnswerTeam(0);
		Answer("guild/recommended", "{\"rpcError\":{\"errorType\":\"RELOAD\",\"code\":503,\"message\":\"Busy\"}}");
		StartAt("Guild");
		Host.Server.ClearRequests();

		Host.Act("call:TeamHUD.OnShowOtherTeams");
		Answer("guild/recommended", "{\"guilds\":[]}");
		Yes();

		Assert.Equal(new[] { "/guild/recommended", "/guild/recommended" }, Sent());
	}

	[Fact]
	public void AMasterApprovesOneRequestAndRejectsAnother()
	{
		AnswerTeam(2);
		Answer("guild_requests/approve", "{}");
		Answer("guild_requests/reject", "{}");
		StartAt("Guild");
		Assert.Equal("1", Label("requestListButton/requestNumLabel"));
		Assert.DoesNotContain(Host.Labels(), l => l.Key.Contains("requestPrefab"));
		Host.Act("click:requestListButton");
		Assert.Equal("Rookie Amy", Label("requestPrefab(Clone)/memberNameLabel"));
		Host.Server.ClearRequests();

		Host.Act("call:requestPrefab(Clone).OnClickAccept");
		Yes();
		Yes();
		Host.Act("call:requestPrefab(Clone).OnClickReject");
		Yes();

		Assert.Equal(new[] { "/guild_requests/approve", "/guild_requests/reject" }, Sent().Where(p => p.Contains("/guild_requests/a") || p.Contains("/guild_requests/r")));
		Assert.All(Host.Server.Requests.Where(r => r.Path.EndsWith("approve") || r.Path.EndsWith("reject")), r => Assert.Contains("71", r.Json));
		Assert.Equal(2, Sent().Count(p => p == "/guild_requests/list"));
	}

	[Fact]
	public void TheTeamChatListsMessagesByDaySendsOneAndTheMiniWindowShowsTheLast()
	{
		AnswerTeam(0);
		string ken = "{\"id\":12,\"characterInfo\":{\"id\":3,\"name\":\"Birdie Ken\"},\"message\":\"Nice birdie!\",\"createdAt\":\"2026-12-10 09:15:00\"}";
		Answer("guildmessages/ownlast", "{\"guildId\":501,\"lastMessageTime\":\"2026-12-10 09:15:00\",\"lastMessage\":" + ken + "}");
		Answer("guildmessages/ownlist", "{\"guildId\":501,\"pages\":1,\"guildMessages\":[" + ken
			+ ",{\"id\":11,\"characterInfo\":{\"id\":2,\"name\":\"Golfer\"},\"message\":\"Morning\",\"createdAt\":\"2026-12-09 08:05:00\"}]}");
		Answer("guildmessages/create", "{}");
		StartAt("Guild");
		Assert.Equal("Birdie Ken", Label("miniMessageWindow/nameLabel"));
		Assert.Equal("Nice birdi\u2026", Label("miniMessageWindow/messageLabel"));

		Host.Act("call:Chat Container(Clone).ToggleChatWindow");
		Assert.Equal(new[] { "12/9", "Morning", "12/10", "Nice birdie!" },
			Host.Labels().Where(l => l.Key.Contains("messagesTable/") && (l.Key.EndsWith("Day Label") || l.Key.EndsWith("messageLabel"))).Select(l => l.Value));

		Host.Server.ClearRequests();
		Host.Act("type:messageInput=  Hello team ");
		Host.Act("call:Chat Container(Clone).OnChatMessageSubmit");
		Assert.Equal(new[] { "/guildmessages/create", "/guildmessages/ownlist" }, Sent());
		Assert.Contains("\"message\":\"Hello team\"", Host.Server.Requests[0].Json);
	}

	[Fact]
	public void TheTeamEventShowsComboTepRankCountdownAndMemberRankingAndAHolesGains()
	{
		AnswerTeam(0, "\"teamEventDataList\":[{\"code\":1,\"announceAt\":\"2026-01-01 00:00:00\",\"startAt\":\"2026-01-01 00:00:00\","
			+ "\"endAt\":\"2099-01-01 00:00:00\",\"expireAt\":\"2099-02-01 00:00:00\",\"comboPercent\":10,\"comboPercentMax\":50}],"
			+ "\"teamEventRewardDataList\":[{\"code\":1,\"teamEventCode\":1,\"targetType\":1,\"targetValue\":500,\"masterRewardName\":\"cap\"},"
			+ "{\"code\":2,\"teamEventCode\":1,\"targetType\":2,\"targetValue\":2000,\"masterRewardName\":\"cap\"}],"
			+ "\"rewardDataList\":[{\"code\":1,\"name\":\"cap\",\"male_master_item_code\":7,\"female_master_item_code\":7,\"amount\":1}],"
			+ "\"itemDataList\":[{\"code\":7,\"name\":\"Tour Cap\"}]");
		string team = "\"teamScore\":{\"masterTeamEventCode\":1,\"totalTep\":2450,\"comboTep\":40,\"comboPp\":60,\"comboPlayerNum\":2,"
			+ "\"comboStartAt\":\"2026-01-01 00:00:00\",\"comboEndAt\":\"2099-01-01 00:00:00\"},\"teamRank\":{\"rank\":3}";
		Answer("team_event/info", "{\"individualScore\":{\"characterId\":2,\"totalPp\":320}," + team + "}");
		Answer("team_event/progress", "{\"members\":[{\"id\":2,\"name\":\"Golfer\"},{\"id\":3,\"name\":\"Birdie Ken\"}],"
			+ "\"progress\":[{\"characterId\":2,\"teamPp\":120},{\"characterId\":3,\"teamPp\":300}]}");
		StartAt("TeamEvent");

		Assert.Equal("2", Label("TeamEventHUD/comboPlayerNum"));
		Assert.Equal("60", Label("TeamEventHUD/comboPp"));
		Assert.Equal("1.2", Label("TeamEventHUD/comboPercent"));
		Assert.Equal("2450", Label("TeamEventHUD/teamTotalTep"));
		Assert.Equal("3", Label("TeamEventHUD/teamRank"));
		Assert.Matches("^\\d+:\\d\\d:\\d\\d$", Label("countdown/all"));
		Assert.Contains(Host.Labels(), l => l.Key.EndsWith("PpReward/nextRewardLabel"));
		Assert.True(Host.Find("TepReward/rewardCompleteStamp").activeSelf);
		Assert.Equal(new[] { "Birdie Ken", "300", "Golfer", "120" },
			Host.Labels().Where(l => l.Key.Contains("TeamEventMemberRanking/table/") && (l.Key.EndsWith("nameLabel") || l.Key.EndsWith("valueLabel"))).Select(l => l.Value));

		// After a hole, as the single play result opens it: the PP and TEP gained, then the PP reward reached.
		Eagle.SharedObjectManager.Register(TeamEventIndividualScoreInfo.SharedObjectKey, new TeamEventIndividualScoreInfo { TotalPp = 320 });
		Eagle.SharedObjectManager.Register(TeamEventTeamScoreInfo.SharedObjectKey, new TeamEventTeamScoreInfo { TotalTep = 2415 });
		Answer("team_event/info", "{\"individualScore\":{\"characterId\":2,\"totalPp\":520}," + team + "}");
		var layer = NGUITools.AddChild(Host.Find("TeamEventHUD"), Resources.Load("UIs/Team Event HUD/Team Event Golf Play Result") as GameObject);
		bool finished = false;
		layer.GetComponent<TeamEventSinglePlayResultDialog>().SetInfo(() => finished = true, 200, 35);
		Engine.RunUntilIdle(600);
		Assert.Equal("200", Label("(Clone)/totalPp"));
		Assert.Equal("35", Label("(Clone)/totalTep"));
		Host.Act("call:Team Event Golf Play Result(Clone).OnScoreOK");
		Assert.Contains(Host.Labels(), l => l.Key.EndsWith("rewardLabel"));
		Host.Act("call:Team Event Golf Play Result(Clone).OnNext");
		Assert.True(finished);
	}
}
