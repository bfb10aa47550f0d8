using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ReplayBattleTests : GameFixture, System.IDisposable
{
	// The modes are the game's statics: the next test starts from a single play again.
	void System.IDisposable.Dispose()
	{
		Eagle.GameMode.Current = Eagle.GameMode.Mode.SinglePlay;
		Eagle.EventMode.Current = Eagle.EventMode.Mode.Normal;
		Dispose();
	}

	private const string Master = "{\"$type\":\"MasterDataAsset\"," +
		"\"playerRankDataList\":[{\"code\":1,\"name\":\"Rank C\",\"win_point\":30}]," +
		"\"holeDataList\":[{\"code\":101,\"master_course_code\":1,\"hole_num\":1,\"category\":1,\"par\":3,\"distance\":150.0}]," +
		"\"playPointDataList\":[{\"code\":1,\"key\":\"NICE_SHOT\",\"name\":\"NICE_SHOT\",\"play_points\":10},{\"code\":2,\"key\":\"ON_GREEN_ON_PAR\",\"name\":\"ON_GREEN_ON_PAR\",\"play_points\":10},{\"code\":3,\"key\":\"GROUND_TYPE_GREEN\",\"name\":\"GROUND_TYPE_GREEN\",\"play_points\":10},{\"code\":4,\"key\":\"GROUND_TYPE_FAIRWAY\",\"name\":\"GROUND_TYPE_FAIRWAY\",\"play_points\":10},{\"code\":5,\"key\":\"SCORE_-1\",\"name\":\"SCORE_-1\",\"play_points\":10},{\"code\":6,\"key\":\"LONG_PUTT_5\",\"name\":\"LONG_PUTT_5\",\"play_points\":10}],\"shotCurveDataList\":[{\"code\":1,\"shotType\":0,\"level\":1,\"name\":\"Straight\"}]," +
		"\"courseGroundParamDataList\":[{\"code\":1,\"Default_shotPowerTorque_Min\":1,\"Default_shotPowerTorque_Max\":1,\"Tee_shotPowerTorque_Min\":1,\"Tee_shotPowerTorque_Max\":1,\"Fairway_shotPowerTorque_Min\":1,\"Fairway_shotPowerTorque_Max\":1}]," +
		"\"holeSetDataList\":[{\"code\":1,\"set_name\":\"Seaside Duo\",\"rank_min\":0,\"rank_max\":10,\"stamina_cost\":5,\"master_hole_code\":[101,101]}," +
		"{\"code\":2,\"set_name\":\"Seaside Trio\",\"rank_min\":0,\"rank_max\":10,\"stamina_cost\":8,\"master_hole_code\":[101]}," +
		"{\"code\":3,\"set_name\":\"Forest\",\"rank_min\":0,\"rank_max\":10,\"stamina_cost\":4,\"master_hole_code\":[101]}]," +
		"\"replayBattleHoleSetDataList\":[{\"code\":1,\"rating_from\":0,\"rating_to\":5000,\"master_hole_set_code\":1}]}";

	private const string Opponent = "{\"replayBattleInfo\":{\"id\":55,\"parentBattleId\":56,\"masterHoleSetCode\":1,\"characterId\":7,\"characterGender\":1," +
		"\"characterName\":\"Rival\",\"characterComment\":\"Bring it on!\",\"characterLevel\":40,\"characterRank\":1,\"characterGuildName\":\"Owls\"," +
		"\"characterPower\":60,\"characterControl\":40}}";

	// No item on any attach point (head 1 ... accessory 7, hair 11, face 12).
	private static readonly string Equipment = "{" + string.Join(",", new[] { "head:1", "upperBody:2", "lowerBody:3", "hands:4", "feet:5",
		"club:6", "accessory:7", "hair:11", "face:12" }.Select(p => "\"" + p.Split(':')[0] + "\":{\"attachPoint\":" + p.Split(':')[1] +
		",\"subCharacterItems\":[null,null,null,null,null,null,null,null,null,null]}")) + "}";

	public ReplayBattleTests()
	{
		AnswerLogin(Master);
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":700}," +
			"\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"gender\":1,\"level\":12,\"rank\":1,\"stamina\":30,\"maxStamina\":30,\"staminaRestoredAt\":\"2026-12-10 09:00:00\"," +
			"\"replayBattleComment\":\"Hi\"},\"characterEquipmentInfo\":" + Equipment + "}");
		Answer("replaybattle/get", Opponent);
	}

	[Fact]
	public void ChoosingAHoleSetPostsCreateReplayBattleAndOpensTheMatching()
	{
		Answer("replaybattle/create", "{\"replayBattleId\":77,\"parentBattleId\":55}");
		// A cup in session: the select shows the player's points towards its last reward in the event's mini panel, an asset bundle.
		string assets = System.IO.Path.Combine(Data, "assets");
		System.IO.File.WriteAllText(System.IO.Path.Combine(assets, "MasterData"), Master.Replace("\"MasterDataAsset\",", "\"MasterDataAsset\","
			+ "\"eventDataList\":[{\"code\":4,\"name\":\"Spring Cup\",\"event_announce_at\":\"2020-01-01 00:00:00\","
			+ "\"event_start_at\":\"2020-01-01 00:00:00\",\"event_end_at\":\"2099-01-01 00:00:00\",\"event_expire_at\":\"2099-01-01 00:00:00\"}],"
			+ "\"eventRewardDataList\":[{\"code\":1,\"master_event_code\":4,\"point_type\":1,\"point_value\":10,\"competition_type\":1}],"));
		Answer("tournament/rankings", "{\"myRecords\":[{\"pointType\":1,\"value\":5}]}");
		System.IO.Directory.CreateDirectory(System.IO.Path.Combine(assets, "UIs"));
		System.IO.File.WriteAllText(System.IO.Path.Combine(assets, "UIs", "EventMiniPanel"), "{\"$type\":\"EventMiniPanel\"}");
		StartAt("ReplayHoleSetSelect");

		Assert.Contains("\"eventCode\":4", Host.Server.Requests.Single(r => r.Path == "/tournament/rankings").Json);
		Assert.Equal("5", Label("EventMiniPanel(Clone)/EventCurrentPointLabel"));
		Assert.Equal("10", Label("EventMiniPanel(Clone)/EventCompletePointLabel"));

		Assert.Equal(new[] { "Forest", "Seaside Duo", "Seaside Trio" }, Host.Labels().Where(l => l.Key.EndsWith("holeSetButtonPrefab(Clone)/info"))
			.Select(l => l.Value).OrderBy(v => v));
		Assert.Contains(Host.Labels(), l => l.Key.EndsWith("staminaLabel") && l.Value == "5");
		Assert.Equal("Rank C", Object.FindObjectOfType<ReplayHoleSetSelectHUD>().transform.Find("classIconSprite").GetComponent<UISprite>().spriteName);

		Host.Act("click:holeSetButtonPrefab(Clone)");

		Assert.Contains(Host.Server.Requests, r => r.Path == "/replaybattle/create" && r.Json.Contains("\"masterHoleSetCode\":"));
		Assert.Equal("ReplayBattleMatching", Application.loadedLevelName);
		Assert.Equal(77, Eagle.SharedObjectManager.Get<Solleren.Eagle.Network.CharacterHoleInfo>().ReplayBattleId);
	}

	[Fact]
	public void AClassThatNoHoleSetIsForShowsNoHoleSetsOnTheSelect()
	{
		// Every hole set is for classes 2 to 10; the player is in class 1.
		System.IO.File.WriteAllText(System.IO.Path.Combine(Data, "assets", "MasterData"), Master.Replace("\"rank_min\":0", "\"rank_min\":2"));
		StartAt("ReplayHoleSetSelect");

		Assert.DoesNotContain(Host.Labels(), l => l.Key.Contains("holeSetButtonPrefab(Clone)"));
		Assert.Equal("Rank C", Object.FindObjectOfType<ReplayHoleSetSelectHUD>().transform.Find("classIconSprite").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void PlayingAHoleSetAloneUsesNoStaminaWhenItsStartFails()
	{
		// No opponent for the hole set: the player may play it alone; the start answers an error.
		Answer("replaybattle/create", "{\"replayBattleId\":77}");
		Answer("replaybattle/starthole", "{\"rpcError\":{\"errorType\":\"BATTLE\",\"code\":40,\"message\":\"closed\"}}");
		StartAt("ReplayHoleSetSelect");
		Host.Act("click:holeSetButtonPrefab(Clone)");

		Host.Act("call:Play Data Entry Panel.OnOneselfClick");

		Assert.Contains("/replaybattle/starthole", Sent());
		Assert.Equal(30, WebAPIManager.GetInstance().CharacterInfo.ExpectedStamina);
		Assert.Equal("ReplayHoleSetSelect", Application.loadedLevelName);
	}

	[Fact]
	public void TheMatchingShowsTheOpponentChangesHimAndStartsTheBattle()
	{
		Answer("replaybattle/create", "{\"replayBattleId\":77,\"parentBattleId\":55}");
		Answer("replaybattle/create_encount", "{\"replayBattleInfo\":{\"id\":78},\"opponentBattleInfo\":{\"id\":57,\"masterHoleSetCode\":1," +
			"\"characterName\":\"Heron\",\"characterGender\":2,\"characterLevel\":33,\"characterRank\":1,\"characterComment\":\"Mine\"}}");
		Answer("replaybattle/starthole", "{\"holePlayRecordInfo\":{\"characterId\":7,\"cupPosition\":1,\"windDirection\":90.0,\"windForce\":2.5}}");
		StartAt("ReplayHoleSetSelect");
		Host.Act("click:holeSetButtonPrefab(Clone)");

		Assert.Contains(Host.Server.Requests, r => r.Path == "/replaybattle/get" && r.Json.Contains("\"replayBattleId\":55"));
		Assert.Equal("Rival", Label("enemyRoot/Base Status/Name Label"));
		Assert.Equal("40", Label("enemyRoot/Base Status/Lv Label"));
		Assert.Equal("100", Label("enemyRoot/Base Status/Total Param Label"));
		Assert.Equal("Owls", Label("enemyRoot/Guild/Name Label"));
		Assert.Equal("Bring it on!", Label("ReplayBattleMatchingHUD/enemyComment"));

		Host.Act("call:ReplayBattleMatchingHUD.OnChangeEnemyButton");

		Assert.Contains("/replaybattle/create_encount", Sent());
		Assert.Equal("Heron", Label("enemyRoot/Base Status/Name Label"));

		Host.Act("call:ReplayBattleMatchingHUD.OnStartButton");

		Assert.Contains(Host.Server.Requests, r => r.Path == "/replaybattle/starthole" && r.Json.Contains("\"replayBattleId\":78"));
		Assert.Equal("GolfCourse", Application.loadedLevelName);
		Assert.True(Eagle.GameMode.IsReplayBattle);
	}

	[Fact]
	public void SeasonTwoListsTheRankingShowsAProfileAndBattles()
	{
		Answer("replaybattle/secondseason/list", "{\"rankings\":[{\"characterId\":7,\"name\":\"Rival\",\"displayRank\":\"1\",\"rating\":1800}," +
			"{\"characterId\":2,\"name\":\"Golfer\",\"displayRank\":\"2\",\"rating\":1200}],\"myTodayRank\":\"2\",\"maxPage\":1,\"currentPage\":1}");
		Answer("characters/get", "{\"characterInfo\":{\"id\":7,\"name\":\"Rival\",\"gender\":1,\"level\":40}}");
		Answer("equipment/list", "{\"characterEquipmentInfo\":{}}");
		Answer("replaybattle/secondseason/matching", "{\"replayBattleId\":79,\"parentBattleId\":55,\"masterHoleSetCode\":1}");
		StartAt("ReplayBattleSeason2");

		Assert.Contains(Host.Server.Requests, r => r.Path == "/replaybattle/secondseason/list" && r.Json.Contains("\"startingRank\":1"));
		Assert.Equal("1800", Label("normalRankingCardPrefab(Clone)/scoreLabel"));
		Assert.Equal("2", Label("myRankingCardPrefab(Clone)/rankLabel"));
		Assert.Contains(Host.Server.Requests, r => r.Path == "/characters/get" && r.Json.Contains("\"characterId\":7"));
		Assert.Contains("/equipment/list", Sent());
		Assert.Equal("Rival", Label("ReplayBattleMatchingSeason2HUD/playerNameLabel"));
		Assert.Equal("40", Label("ReplayBattleMatchingSeason2HUD/playerLevelLabel"));

		Host.Act("call:infoPanel.OnBtBattleClick");

		Assert.Contains("/replaybattle/secondseason/matching", Sent());
		Assert.Equal("ReplayBattleMatching", Application.loadedLevelName);
	}

	[Fact]
	public void AChallengerShowsTheDialogAndReceivingStartsTheEncounterBattle()
	{
		StartAt("MainMenu");
		// What CheckEncount keeps when it finds a challenger.
		PlayerPrefsManager.SetInt(PlayerPrefsManager.CharacterKey.ChallengerEncountReserve, 78);
		PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.ChallengerEncountOpponentName, "Rival");
		Host.Server.ClearRequests();

		ChallengerEncount.Instance.ShowEncountDialog();
		Engine.RunUntilIdle(600);

		Assert.Contains(Host.Server.Requests, r => r.Path == "/replaybattle/get" && r.Json.Contains("\"replayBattleId\":78"));
		Assert.Contains(Host.Server.Requests, r => r.Path == "/replaybattle/get" && r.Json.Contains("\"replayBattleId\":56"));
		Assert.Equal("Rival", Label("dialog/challengerLabel"));
		Assert.Equal("Seaside Duo", Label("dialog/holeSetLabel"));
		Assert.Equal("5", Label("dialog/staminaLabel"));

		Host.Act("call:dialog.OnReceiveButton");

		Assert.Equal("ReplayBattleMatching", Application.loadedLevelName);
		Assert.True(Eagle.EventMode.IsEncountBattle);
		Assert.Equal(78, Eagle.SharedObjectManager.Get<Solleren.Eagle.Network.CharacterHoleInfo>().ReplayBattleId);
		Assert.False(ChallengerEncount.Instance.IsReserve());
	}

	[Fact]
	public void AChallengerLeftBeforeTheLoginIsOfferedByTheMenusButtonAndReservingKeepsItForLater()
	{
		Host.LoadScene("Title");
		// What CheckEncount kept when it found a challenger that the player has not taken before this login.
		PlayerPrefsManager.SetInt(PlayerPrefsManager.CharacterKey.ChallengerEncountReserve, 78);
		PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.ChallengerEncountOpponentName, "Rival");
		StartAt("MainMenu");

		Host.Act("click:EncountButton");
		Assert.Equal("Rival", Label("dialog/challengerLabel"));

		// The first time, the dialog explains the reservation; pressing again reserves.
		Host.Act("call:dialog.OnReserveButton");
		Host.Act("call:dialog.OnReserveButton");

		Assert.True(ChallengerEncount.Instance.IsReserve());
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void OnADeviceWhoseNumbersTakeADecimalCommaTheSavedPlayRecordIsStillJson()
	{
		Answer("replaybattle/starthole", "{\"holePlayRecordInfo\":{\"id\":9,\"characterId\":7,\"characterName\":\"Rival\",\"playPoint\":200,"
			+ "\"windDirection\":0,\"windForce\":2.5,\"cupPosition\":1,\"shotRecords\":[{\"shotNumber\":4}]}}");
		Answer("replaybattle/save", "{\"isSuccess\":true}");
		Answer("replaybattle/decide", "{}");
		StartAt("MainMenu");
		var culture = System.Globalization.CultureInfo.CurrentCulture;
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			// Hole set 2 is hole 101 alone.
			new Solleren.Eagle.Network.CharacterHoleInfo(2, 101, null, null) { ReplayBattleId = 78, HoleSetCode = 2 }.StartReplayBattle();
			Engine.RunUntilIdle(600);
			var controller = GameObject.Find("Controller").GetComponent<GolfCourseController>();
			for (int i = 0; i < 6 && !controller.HoleRecord.IsFinished(); i++)
			{
				GolfPlayTests.ShootAssisted(Host);
			}
			Host.Act("wait:300");
		}
		finally
		{
			System.Globalization.CultureInfo.CurrentCulture = culture;
		}

		var save = Newtonsoft.Json.Linq.JObject.Parse(Host.Server.Requests.Single(r => r.Path == "/replaybattle/save").Json);
		var record = Newtonsoft.Json.Linq.JObject.Parse((string)save["playRecord"]);
		Assert.Equal(2.5, (double)record["windForce"]);
		// The path's times and points keep their decimal point apart from the commas between them.
		Assert.Contains(record["shotRecords"], shot => (double)shot["shotPower"] > 0 && ((string)shot["pathData"]).Contains("."));
	}

	[Fact]
	public void TheResultShowsBothTotalsThePrizeAndTheClassChange()
	{
		// The battle on hole set 1 (hole 101 twice) against Rival, who holes out in 4 (+1) for 200 PP on each.
		Answer("replaybattle/starthole", "{\"holePlayRecordInfo\":{\"id\":9,\"characterId\":7,\"characterName\":\"Rival\",\"playPoint\":200,"
			+ "\"windDirection\":0,\"windForce\":0,\"cupPosition\":1,\"shotRecords\":[{\"shotNumber\":4}]}}");
		Answer("replaybattle/save", "{\"isSuccess\":true,\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"gender\":1,\"rank\":1}}");
		Answer("replaybattle/decide", "{}");
		StartAt("MainMenu");
		new Solleren.Eagle.Network.CharacterHoleInfo(2, 101, null, null) { ReplayBattleId = 78, HoleSetCode = 1 }.StartReplayBattle();
		Engine.RunUntilIdle(600);
		var scores = new System.Collections.Generic.List<int>();
		for (int hole = 1; hole <= 2; hole++)
		{
			Assert.Equal("GolfCourse", Application.loadedLevelName);
			var controller = GameObject.Find("Controller").GetComponent<GolfCourseController>();
			// The hole set's stamina is used once, before the first shot.
			Assert.Single(Host.Server.Requests, r => r.Path == "/replaybattle/decide" && r.Json.Contains("\"replayBattleId\":78"));
			for (int i = 0; i < 6 && !controller.HoleRecord.IsFinished(); i++)
			{
				GolfPlayTests.ShootAssisted(Host);
			}
			scores.Add(controller.HoleRecord.GetPlayPoints());
			Host.Act("wait:300");

			Assert.Equal(hole, Host.Server.Requests.Count(r => r.Path == "/replaybattle/save" && r.Json.Contains("\"replayBattleId\":78")));
			Assert.Contains("(+1)", Label("2 - 0" + hole + " - Hole Result/Hole/Enemy Score Label"));
			Assert.Equal((200 * hole) + " PP", Label("Label Enemy PP Total"));
			// The last hole's record brings the prize and the class points.
			Answer("replaybattle/save", "{\"isSuccess\":true,\"rewardInfo\":{\"playerPp\":550,\"playerGold\":120,\"playerGachaPoint\":10,\"playerExperience\":75},"
				+ "\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"gender\":1,\"rank\":1,\"rankPoints\":30}}");
			Host.Act("press:Next Hole Button");
		}

		Assert.Equal("Golfer", Label("Replay Battle Issue(Clone)/playerNameLabel"));
		Assert.Equal("Rival", Label("Replay Battle Issue(Clone)/enemyNameLabel"));
		Assert.Equal(scores.Sum().ToString(), Label("Replay Battle Issue(Clone)/playerPlayPointLabel"));
		Assert.Equal("400", Label("Replay Battle Issue(Clone)/enemyPlayPointLabel"));
		Assert.Contains("+2", Label("Replay Battle Issue(Clone)/enemyScoreLabel"));
		// The prize: PP shows the play points (not the experience), with gold, gacha points and experience beside it.
		Assert.Equal("550", Label("Replay Battle Prize(Clone)/playerPlayPointLabel"));
		Assert.Equal("120", Label("Replay Battle Prize(Clone)/playerGoldLabel"));
		Assert.Equal("10", Label("Replay Battle Prize(Clone)/playerGachaPointLabel"));
		Assert.Equal("75", Label("Replay Battle Prize(Clone)/PlayerExperienceLabel"));
		Engine.RunUntilIdle(2000);

		Assert.Equal("+30", Label("rankPointLabel"));
		Assert.Equal("30", Label("currentPointLabel"));
	}
}
