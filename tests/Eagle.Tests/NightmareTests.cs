using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class NightmareTests : GameFixture, System.IDisposable
{
	// The modes are the game's statics: the next test starts from a single play again.
	void System.IDisposable.Dispose()
	{
		Eagle.GameMode.Current = Eagle.GameMode.Mode.SinglePlay;
		Eagle.EventMode.Current = Eagle.EventMode.Mode.Normal;
		Dispose();
	}

	// The golf course's tables: a straight curve, the ground, and every play point the holes can give.
	private static readonly string Golf = "\"shotCurveDataList\":[{\"code\":1,\"shotType\":0,\"level\":1,\"name\":\"Straight\"}]," +
		"\"courseGroundParamDataList\":[{\"code\":1,\"Default_shotPowerTorque_Min\":1,\"Default_shotPowerTorque_Max\":1," +
		"\"Tee_shotPowerTorque_Min\":1,\"Tee_shotPowerTorque_Max\":1,\"Fairway_shotPowerTorque_Min\":1,\"Fairway_shotPowerTorque_Max\":1}],\"playPointDataList\":[" +
		string.Join(",", new[] { "NICE_SHOT", "ON_GREEN", "ON_GREEN_ON_PAR", "ON_GREEN_UNDER_PAR", "GROUND_TYPE_FAIRWAY", "GROUND_TYPE_GREEN", "GROUND_TYPE_OB",
			"SCORE_-2", "SCORE_-1", "SCORE_0", "SCORE_1", "SCORE_2", "SCORE_3", "LONG_PUTT_5", "LONG_PUTT_10", "LONG_PUTT_15", "APPROACH_1", "APPROACH_2", "APPROACH_3" }
			.Select((key, i) => "{\"code\":" + (i + 1) + ",\"key\":\"" + key + "\",\"name\":\"" + key + "\",\"play_points\":10}")) + "],";

	private static readonly string Master = "{\"$type\":\"MasterDataAsset\"," + Golf +
		"\"nightmareEventDataList\":[{\"code\":1,\"name\":\"Cup\",\"event_announce_at\":\"2026-01-01 00:00:00\",\"event_start_at\":\"2026-01-02 00:00:00\"," +
		"\"event_end_at\":\"2099-01-01 00:00:00\",\"event_expire_at\":\"2099-02-01 00:00:00\"}]," +
		"\"nightmareStageDataList\":[{\"code\":1,\"name\":\"Dark Links\",\"stroke_limit\":20},{\"code\":2,\"name\":\"Abyss\",\"stroke_limit\":30}]," +
		"\"nightmareStageHoleDataList\":[{\"code\":101,\"master_nightmare_stage_code\":1,\"master_course_code\":1,\"hole_number\":1,\"par\":4,\"distance\":380,\"hint_description\":\"Mind the bunker\",\"hole_map_path\":\"HoleMap/N1\"}," +
		"{\"code\":102,\"master_nightmare_stage_code\":1,\"master_course_code\":1,\"hole_number\":2,\"par\":3,\"distance\":160,\"hint_description\":\"Windy\",\"hole_map_path\":\"HoleMap/N2\"}]," +
		"\"nightmareRewardDataList\":[{\"code\":1,\"stageCode\":1,\"strokeLower\":0,\"strokeUpper\":10,\"reward\":\"nm_driver\"}]," +
		"\"rewardDataList\":[{\"code\":1,\"name\":\"nm_driver\",\"reward_type\":1,\"male_master_item_code\":5001,\"female_master_item_code\":5001,\"amount\":1}]," +
		"\"itemDataList\":[{\"code\":5001,\"itemType\":1,\"name\":\"Eagle Driver\",\"cost\":8}]}";

	public NightmareTests()
	{
		AnswerLogin(Master);
		AnswerTexts("NIGHTMARE_NOT_ENOUGH_KEY_TITLE", "No key");
		Answer("users/info", "{\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"nightmareKey\":3}}");
		// 4 strokes on hole 1, 3 on hole 2: "4,120;3,90;"
		Answer("nightmare/get_stage_record", "{\"stageRecord\":{\"characterId\":2,\"masterNightmareStageCode\":1,\"strokeCount\":7,\"holeRecords\":\"NCwxMjA7Myw5MDs=\"}}");
	}

	[Fact]
	public void NightmareModeShowsTheEventsStagesAndTheKeyCount()
	{
		StartAt("Nightmare");

		Assert.Equal("Nightmare", Application.loadedLevelName);
		Assert.Equal("3", Label("NightmareHUD/nightmareKeyLabel"));
		Assert.Contains("/users/info", Sent());
		Assert.Equal(new[] { 1, 2 }, Object.FindObjectsOfType<NightmareStageButton>().Select(b => b.StageCode).OrderBy(c => c));
	}

	[Fact]
	public void AStageShowsItsHolesWithParDistanceHintAndTheBestScores()
	{
		StartAt("Nightmare");
		Host.Act("click:Stage1Button");

		Assert.Equal("4", Label("Hole 01/parLabel"));
		Assert.Equal("3", Label("Hole 02/parLabel"));
		Assert.Equal("7", Label("parTotalLabel"));
		Assert.Equal("7", Label("bestScorePrefab(Clone)/bestStrokeLabel"));

		Host.Act("call:bestScorePrefab(Clone).OnHoleDetailButton");

		Assert.Equal("380", Label("holeDetailDialog/holeDistanceLabel"));
		Assert.Equal("Mind the bunker", Label("holeDetailDialog/holeHintLabel"));
		Assert.Equal("120", Label("holeDetailDialog/bestPlayPointLabel"));
	}

	[Fact]
	public void AStageLeftUnfinishedOpensFirstAndBackOnTheStageListTheStagesOpenTheirHoles()
	{
		// The header the stage list goes back with shows the character's level and stamina.
		System.IO.File.WriteAllText(System.IO.Path.Combine(Data, "assets", "MasterData"),
			Master.Replace("\"MasterDataAsset\",", "\"MasterDataAsset\",\"levelDataList\":[{\"code\":1,\"level\":1,\"experience\":100}],"));
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":700},"
			+ "\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"level\":1,\"staminaRestoredAt\":\"2026-01-01 00:00:00\"}}");
		Host.LoadScene("Title");
		// What the course keeps of a stage left on its second hole, after 4 strokes on the first.
		NightmareResumeData.SaveSessionKey("s1");
		PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.NightmareResumeRecord,
			"{\"stageCode\":1,\"holeNumber\":2,\"holeRecords\":[{\"strokeCount\":4,\"playPoints\":120}]}");
		Host.LoadScene("Nightmare");
		Assert.Equal("4", Label("Hole 01/strokeLabel"));

		Host.Act("call:Header UI(Clone).OnPressReturnButton");
		Host.Act("click:Stage1Button");

		Assert.Equal("4", Label("Hole 01/parLabel"));
	}

	[Fact]
	public void TheRewardDialogListsTheStagesRewards()
	{
		Answer("nightmare/get_reward_logs", "{\"rewardCodes\":[1]}");
		StartAt("Nightmare");
		Host.Act("click:Stage1Button");
		Host.Server.ClearRequests();

		Host.Act("call:Stage1HoleSet.OnRewardDialogButton");

		Assert.Equal(new[] { "/nightmare/get_reward_logs" }, Sent().Where(p => p.StartsWith("/nightmare")));
		Assert.Equal("10", Label("rewardTitleFirstPrefab(Clone)/scoreUpperLabel"));
		Assert.Equal("Eagle Driver", Label("rewardEquipmentCardPrefab(Clone)/nameLabel"));
	}

	[Fact]
	public void WithAKeyTheConfirmedStartPostsStartNightmareStageAndOpensTheCourse()
	{
		Answer("nightmare/start", "{\"allowed\":true,\"sessionKey\":\"s1\"}");
		StartAt("Nightmare");
		Host.Act("click:Stage1Button");
		Host.Act("call:holeSetRoot.OnStartButton");
		Host.Act("call:Yes No Dialog UI(Clone).OnYesClick");

		Assert.Contains(Host.Server.Requests, r => r.Path == "/nightmare/start" && r.Json.Contains("\"nightmareStageCode\":1"));
		Assert.Equal("GolfCourse", Application.loadedLevelName);
		Assert.True(Eagle.GameMode.IsNightmare);
	}

	[Fact]
	public void WithoutAKeyTheStartIsRefused()
	{
		Answer("users/info", "{\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"nightmareKey\":0}}");
		StartAt("Nightmare");
		Host.Act("click:Stage1Button");
		Host.Act("call:holeSetRoot.OnStartButton");

		Assert.Equal("No key", Label("Yes No Dialog UI(Clone)/title"));
		Host.Act("call:Yes No Dialog UI(Clone).OnYesClick");
		Assert.DoesNotContain("/nightmare/start", Sent());
		Assert.Equal("Nightmare", Application.loadedLevelName);
	}

	[Fact]
	public void TheRankingListsTheEntriesAndShowsTheChosenPlayer()
	{
		Answer("nightmare/list_stage_ranking", "{\"rankings\":[" +
			"{\"characterId\":7,\"strokeCount\":6,\"updatedAt\":\"2026-12-01 10:00:00\",\"characterName\":\"Ace\",\"characterGender\":1,\"characterLevel\":40,\"characterPower\":60}," +
			"{\"characterId\":2,\"strokeCount\":7,\"updatedAt\":\"2026-12-02 10:00:00\",\"characterName\":\"Golfer\",\"characterGender\":1,\"characterLevel\":12,\"characterPower\":20}]," +
			"\"myRank\":2,\"maxRank\":120}");
		StartAt("Nightmare");

		Host.Act("click:Stage1Button/rankingPopupButton");

		Assert.Contains(Host.Server.Requests, r => r.Path == "/nightmare/list_stage_ranking" && r.Json.Contains("\"startingRank\":1"));
		Assert.Equal("1", Label("normalRankingCardPrefab(Clone)/rankLabel"));
		Assert.Equal("2", Label("myRankingCardPrefab(Clone)/rankLabel"));
		Assert.Equal("Ace", Label("rankingWindowPrefab(Clone)/playerNameLabel"));

		Host.Act("click:myRankingCardPrefab(Clone)");

		Assert.Equal("Golfer", Label("rankingWindowPrefab(Clone)/playerNameLabel"));
		Assert.Equal("12", Label("rankingWindowPrefab(Clone)/playerLevelLabel"));
		Assert.Equal("20", Label("rankingWindowPrefab(Clone)/powerParamLabel"));

		// 50 to a page: the next page starts at rank 51.
		Host.Act("call:rankingWindowPrefab(Clone).OnNextButton");
		Assert.Contains(Host.Server.Requests, r => r.Path == "/nightmare/list_stage_ranking" && r.Json.Contains("\"startingRank\":51"));
	}

	[Fact]
	public void AfterTheHolesTheResultShowsTheScoresTheFinishAndTheRewardsThenGoesBackToNightmare()
	{
		Answer("nightmare/start", "{\"allowed\":true,\"sessionKey\":\"s1\"}");
		Answer("nightmare/finish", "{\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"nightmareKey\":2},\"initialReward\":true,\"bestStrokeCount\":6}");
		StartAt("Nightmare");
		Host.Act("click:Stage1Button");
		Host.Act("call:holeSetRoot.OnStartButton");
		Host.Act("call:Yes No Dialog UI(Clone).OnYesClick");

		// The course plays hole 1, shows the score table, and goes on to hole 2; after it the stage is finished.
		var strokes = new System.Collections.Generic.List<int>();
		for (int hole = 1; hole <= 2; hole++)
		{
			var controller = GameObject.Find("Controller").GetComponent<GolfCourseController>();
			for (int i = 0; i < 10 && !controller.HoleRecord.IsFinished(); i++)
			{
				GolfPlayTests.ShootAssisted(Host);
			}
			strokes.Add(controller.HoleRecord.StrokeCount);
			Host.Act("wait:300");
			if (hole == 1)
			{
				Assert.Equal(strokes[0].ToString(), Label("Hole 01/strokeLabel"));
				Assert.DoesNotContain(Host.Server.Requests, r => r.Path == "/nightmare/finish");
				Host.Act("call:resultUI.OnTouchScreen");
				Assert.Equal("GolfCourse", Application.loadedLevelName);
			}
		}
		int total = strokes.Sum();
		Assert.Contains(Host.Server.Requests, r => r.Path == "/nightmare/finish" && r.Json.Contains("\"strokeCount\":" + total));

		Assert.Equal(strokes[0].ToString(), Label("Hole 01/strokeLabel"));
		Assert.Equal(strokes[1].ToString(), Label("Hole 02/strokeLabel"));
		Assert.Equal(total.ToString(), Label("scoreTotalPrefab(Clone)/scoreTotalLabel"));
		Assert.Equal("6", Label("bestScorePrefab(Clone)/bestStrokeLabel"));

		Host.Act("call:resultUI.OnTouchScreen");
		Assert.Equal("2", Label("holeSetFinishRoot/holeSetLabel"));

		Host.Act("call:resultUI.OnTouchScreen");
		Assert.Equal("Eagle Driver", Label("resultRewardItemPrefab(Clone)/rewardItemNameLabel"));

		Host.Act("call:resultUI.OnTouchScreen");
		Host.Act("call:resultUI.OnFinishButton");
		Host.Act("wait:1");
		Assert.Equal("Nightmare", Application.loadedLevelName);
	}

	[Fact]
	public void WhenTheStrokesReachTheStagesLimitTheResultShowsTheLossAndGoesBackWithoutTheFinishOrRewards()
	{
		// a limit of 3 strokes for the stage: the first hole alone reaches it
		System.IO.File.WriteAllText(System.IO.Path.Combine(Data, "assets", "MasterData"), Master.Replace("\"stroke_limit\":20", "\"stroke_limit\":3"));
		Answer("nightmare/start", "{\"allowed\":true,\"sessionKey\":\"s1\"}");
		StartAt("Nightmare");
		Host.Act("click:Stage1Button");
		Host.Act("call:holeSetRoot.OnStartButton");
		Host.Act("call:Yes No Dialog UI(Clone).OnYesClick");
		var controller = GameObject.Find("Controller").GetComponent<GolfCourseController>();
		for (int i = 0; i < 10 && !controller.HoleRecord.IsFinished(); i++)
		{
			GolfPlayTests.ShootAssisted(Host);
		}
		Assert.True(controller.HoleRecord.StrokeCount >= 3);
		Host.Act("wait:300");

		Assert.Equal("LOSE", Label("resultUI/loseRoot"));
		Host.Act("call:resultUI.OnTouchScreen");
		Assert.Equal(controller.HoleRecord.StrokeCount.ToString(), Label("Hole 01/strokeLabel"));
		Host.Act("call:resultUI.OnTouchScreen");
		Assert.Equal("Nightmare", Application.loadedLevelName);
		Assert.DoesNotContain("/nightmare/finish", Sent());
	}
}
