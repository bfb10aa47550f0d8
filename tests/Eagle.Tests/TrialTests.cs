using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class TrialTests : GameFixture
{
	private const string Stages = "\"trialStageDataList\":["
		+ "{\"code\":1,\"stage_number\":1,\"master_hole_code\":101,\"stamina_cost\":1,\"clear_pp\":300,\"clear_condition_1\":\"NoBunker@\",\"clear_condition_2\":\"\",\"trophy_1_score\":300,\"trophy_2_score\":500,\"trophy_3_score\":800},"
		+ "{\"code\":2,\"stage_number\":2,\"master_hole_code\":101,\"stamina_cost\":3,\"clear_pp\":400,\"clear_condition_1\":\"FairwayKeep@\",\"clear_condition_2\":\"\",\"trophy_1_score\":400,\"trophy_2_score\":600,\"trophy_3_score\":900,"
		+ "\"trophy_1_reward\":\"drink\",\"trophy_2_reward\":\"cap\",\"trophy_3_reward\":\"cap\"},"
		+ "{\"code\":3,\"stage_number\":3,\"master_hole_code\":101,\"stamina_cost\":3,\"clear_condition_1\":\"\",\"clear_condition_2\":\"\"}],"
		+ "\"holeDataList\":[{\"code\":101,\"name\":\"Sunrise 1\",\"par\":4,\"distance\":380}],"
		+ "\"rewardDataList\":[{\"code\":1,\"name\":\"cap\",\"male_master_item_code\":7,\"amount\":1},{\"code\":2,\"name\":\"drink\",\"male_master_item_code\":8,\"amount\":3}],"
		+ "\"itemDataList\":[{\"code\":7,\"name\":\"Tour Cap\"},{\"code\":8,\"name\":\"Stamina Drink\"}]";

	// Equipment with nothing on: each part's attach point and its empty sub items.
	private static readonly string Equipment = "{" + string.Join(",", new[] { "head:1", "upperBody:2", "lowerBody:3", "hands:4", "feet:5", "club:6", "accessory:7", "hair:11", "face:12" }
		.Select(p => "\"" + p.Split(':')[0] + "\":{\"attachPoint\":" + p.Split(':')[1] + ",\"subCharacterItems\":[null,null,null,null,null,null,null,null,null,null]}")) + "}";

	// The player (2, stamina 5) in team 501: stage 1 cleared with two cups; member Ken (3) has cleared stage 2.
	private void AnswerTrial(string masterData = null)
	{
		AnswerLogin(masterData ?? "{\"$type\":\"MasterDataAsset\"," + Stages + "}");
		string me = "{\"id\":2,\"name\":\"Golfer\",\"gender\":1,\"guildId\":501,\"stamina\":5,\"maxStamina\":30,\"staminaRestoredAt\":\"2026-12-10 09:00:00\"}";
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":1000},\"characterInfo\":" + me + ",\"characterEquipmentInfo\":" + Equipment + "}");
		Answer("guildmessages/ownlast", "{\"guildId\":501}");
		Answer("trial/get_progress", "{\"stages\":[{\"characterId\":2,\"trialStageNumber\":1,\"trophyCount\":2,\"state\":\"Cleared\",\"playPointRecord\":520}]}");
		Answer("trial/get_members_progress", "{\"members\":[" + me + ",{\"id\":3,\"name\":\"Birdie Ken\",\"gender\":1,\"trophyCount\":4}],"
			+ "\"stages\":[{\"characterId\":3,\"trialStageNumber\":2,\"state\":\"Cleared\"}]}");
		Answer("equipment/list", "{\"characterEquipmentInfo\":" + Equipment + "}");
	}

	// Stage 2 on the par-3 hole 101 (150 m) of course 1: 40 PP, a 100-yard shot and ring set 1 to clear it; cups at 20, 60 and 100 PP,
	// the first worth a cap. The curves, ground and play points are those of the golf play tests.
	private const string PlayMaster = "{\"$type\":\"MasterDataAsset\",\"trialStageDataList\":["
		+ "{\"code\":1,\"stage_number\":1,\"master_hole_code\":101,\"clear_condition_1\":\"\",\"clear_condition_2\":\"\"},"
		+ "{\"code\":2,\"stage_number\":2,\"master_hole_code\":101,\"stamina_cost\":3,\"clear_pp\":40,\"clear_condition_1\":\"ShotDistance@100\",\"clear_condition_2\":\"HoleRing@1\","
		+ "\"trophy_1_score\":20,\"trophy_2_score\":60,\"trophy_3_score\":100,\"trophy_1_reward\":\"cap\",\"trophy_2_reward\":\"cap\",\"trophy_3_reward\":\"cap\"},"
		+ "{\"code\":3,\"stage_number\":3,\"master_hole_code\":101,\"clear_condition_1\":\"\",\"clear_condition_2\":\"\"}],"
		+ "\"holeDataList\":[{\"code\":101,\"master_course_code\":1,\"hole_num\":1,\"category\":1,\"name\":\"Seaside 1\",\"par\":3,\"distance\":150.0}],"
		+ "\"shotCurveDataList\":[{\"code\":1,\"shotType\":0,\"level\":1,\"name\":\"Straight\"}],"
		+ "\"courseGroundParamDataList\":[{\"code\":1,\"Default_shotPowerTorque_Min\":1,\"Default_shotPowerTorque_Max\":1,\"Tee_shotPowerTorque_Min\":1,\"Tee_shotPowerTorque_Max\":1,\"Fairway_shotPowerTorque_Min\":1,\"Fairway_shotPowerTorque_Max\":1}],"
		+ "\"playPointDataList\":[{\"code\":1,\"key\":\"NICE_SHOT\",\"name\":\"Nice shot\",\"play_point_type\":0,\"play_points\":10},{\"code\":3,\"key\":\"GROUND_TYPE_FAIRWAY\",\"name\":\"Fairway\",\"play_point_type\":1,\"play_points\":5},"
		+ "{\"code\":2,\"key\":\"SCORE_-1\",\"name\":\"Birdie\",\"play_point_type\":1,\"play_points\":50}],"
		+ "\"rewardDataList\":[{\"code\":1,\"name\":\"cap\",\"male_master_item_code\":7,\"female_master_item_code\":7,\"amount\":2}],\"itemDataList\":[{\"code\":7,\"name\":\"Tour Cap\"}]}";

	// From the map, as the player goes: stage 2's dialog, play (ConfirmTrialStage), and the trial golf course.
	private void PlayStage2()
	{
		AnswerTrial(PlayMaster);
		AnswerTexts("TRIAL_STAGE_CLEAR_CONDITION_PLAY_POINT", "{0} PP", "TRIAL_STAGE_OUTCOME_PLAY_POINT_LABEL", "{0}",
			"TRIAL_STAGE_CLEAR_CONDITION_SHOT_DISTANCE", "{0}y shot", "TRIAL_STAGE_CLEAR_CONDITION_HOLE_RING", "Through the ring",
			"TRIAL_STAGE_TROPHY_CONDITION_UNIT_PLAY_POINT", "PP");
		Answer("trial/confirm", "{}");
		Answer("trial/start", "{\"allowed\":true,\"sessionKey\":\"s9\"}");
		Answer("trial/get_members_stage_logs", "{\"members\":[{\"id\":2,\"name\":\"Golfer\"},{\"id\":3,\"name\":\"Birdie Ken\"}],\"stages\":["
			+ "{\"characterId\":3,\"trialStageNumber\":2,\"state\":\"Cleared\",\"playPointRecord\":640,\"clearTimeRecord\":50000}]}");
		StartAtTheMap("Trial");
		Host.Act("call:Stage2/stageButtonPrefab(Clone).OnClickStageButton");
		Host.Server.ClearRequests();
		Host.Act("call:holeDetailDialog.OnPlayButton");
	}

	[Fact]
	public void DuringPlayTheObjectiveListShowsThePpStillNeededAndTheConditionsAsTheShotsGo()
	{
		PlayStage2();

		Assert.True(Eagle.GameMode.IsTrialStage);
		Assert.Contains("\"trialStageNumber\":2", Host.Server.Requests.Single(r => r.Path == "/trial/start").Json);
		Assert.Equal(new[] { "40", "0/1", "100y" }, new[] { Label("anchors[0]/TrialStageObjective(Clone)/playPointLabel"),
			Label("anchors[1]/TrialStageObjective(Clone)/ringLabel"), Label("anchors[2]/TrialStageObjective(Clone)/targetYardLabel") });

		// a short tee shot stops before the ring, and the high iron from there flies over it
		GolfPlayTests.Shoot(Host, 20);
		GolfPlayTests.ShootAssisted(Host);

		int pp = GameObject.Find("Controller").GetComponent<GolfCourseController>().HoleRecord.GetPlayPoints();
		Assert.True(pp > 0);
		Assert.Equal((40 - pp).ToString(), Label("anchors[0]/TrialStageObjective(Clone)/playPointLabel"));
		Assert.Equal("0/1", Label("anchors[1]/TrialStageObjective(Clone)/ringLabel"));
	}

	[Fact]
	public void AfterTheHoleTheResultShowsTheConditionsMetTheRewardsAndCupsThenTheTeamRanking()
	{
		Answer("trial/finish", "{\"rewardGold\":120,\"rewardExperience\":0,\"rewardGachaPoints\":7,\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"gender\":1,\"guildId\":501}}");
		PlayStage2();
		var controller = GameObject.Find("Controller").GetComponent<GolfCourseController>();
		// the low tee shot passes through the ring
		GolfPlayTests.ShootAssisted(Host);
		Assert.Equal("1/1", Label("anchors[1]/TrialStageObjective(Clone)/ringLabel"));
		for (int i = 0; i < 6 && !controller.HoleRecord.IsFinished(); i++)
		{
			GolfPlayTests.ShootAssisted(Host);
		}
		int pp = controller.HoleRecord.GetPlayPoints();
		Host.Act("wait:400");

		var finish = Host.Server.Requests.Single(r => r.Path == "/trial/finish").Json;
		Assert.Contains("\"sessionKey\":\"s9\"", finish);
		Assert.Contains("\"result\":true", finish);
		Assert.Contains("\"playPoint\":" + pp, finish);
		Assert.Equal(new[] { "40 PP", "100y shot", "Through the ring" }, Host.Labels().Where(l => l.Key.EndsWith("termLabel")).Select(l => l.Value));
		Assert.Equal("120", Label("rewardGoldLabel"));
		Assert.Equal("7", Label("rewardGachaPointLabel"));
		Assert.Equal(pp.ToString(), Label("currentRecordScoreLabel"));

		Host.Act("call:TrialStageResultHUD(Clone).OnClickNextScreenButton");
		Assert.Equal(pp >= 60 ? 2 : 1, Object.FindObjectOfType<TrialStageResultTrophy>().GetComponentsInChildren<Transform>().Count(t => t.name.StartsWith("cupList[")));
		Host.Act("call:TrialStageResultHUD(Clone).OnClickNextScreenButton");
		Assert.Equal("Tour Cap×2", Label("rewardItemLabel"));
		while (Object.FindObjectOfType<TrialStageResultRankingHUD>() == null)
		{
			Host.Act("call:TrialStageResultHUD(Clone).OnClickNextScreenButton");
		}

		Assert.Contains(Host.Server.Requests, r => r.Path == "/trial/get_members_stage_logs" && r.Json.Contains("\"trialStageNumber\":2"));
		Assert.Equal("Birdie Ken", Label("stageRankingList[0]/otherNameLabel"));
		Assert.Equal("640", Label("stageRankingList[0]/scoreLabel"));

		// Then back to the map, which plays the stage's clear scenario.
		Host.Act("call:TrialStageResultHUD(Clone).OnClickNextScreenButton");
		Assert.Equal("Trial", Application.loadedLevelName);
	}

	private TrialMapStageButton Stage(int number)
	{
		return Object.FindObjectsOfType<TrialMapStageButton>().Single(b => b.StageNumber == number);
	}

	private void StartAtTheMap(string scene)
	{
		StartAt(scene);
		// The map's UI camera is an orthographic one, as NGUI's are: the stage buttons lie in its view.
		foreach (var camera in Object.FindObjectsOfType<Camera>())
		{
			camera.orthographic = true;
		}
		Host.Act("wait:2");
	}

	[Fact]
	public void TheMapShowsTheStagesWithTheCupsWonAndTheMembersOnTheirStages()
	{
		AnswerTrial();
		StartAtTheMap("Trial");

		Assert.True(Stage(1).IsClear);
		Assert.True(Stage(2).IsCurrent);
		Assert.True(Stage(3).IsLocked);
		Assert.Equal(new[] { "1", "2", "3" }, Host.Labels().Where(l => l.Key.EndsWith("numberLabel")).Select(l => l.Value));
		Assert.Contains(Host.Server.Requests, r => r.Path == "/trial/get_members_progress" && r.Json.Contains("501"));
		// Ken has cleared stage 2: his avatar stands on stage 3.
		Assert.Contains(Host.Server.Requests, r => r.Path == "/equipment/list" && r.Json.Contains("\"characterId\":3"));
		var ken = Object.FindObjectsOfType<TrialMapAvatar>().Single(a => a.CharacterInfo.Name == "Birdie Ken");
		Assert.Equal("Stage Locator03", ken.transform.parent.name);
	}

	[Fact]
	public void TheStageDialogShowsTheObjectivesAndPlayConfirmsTheStageAndLoadsTheCourse()
	{
		AnswerTrial();
		Answer("trial/confirm", "{}");
		Answer("trial/get_members_stage_logs", "{\"members\":[{\"id\":3,\"name\":\"Birdie Ken\"}],\"stages\":[{\"characterId\":3,\"trialStageNumber\":2,\"state\":\"Cleared\",\"playPointRecord\":640,\"clearTimeRecord\":50000}]}");
		StartAtTheMap("Trial");
		Host.Server.ClearRequests();

		Host.Act("call:Stage2/stageButtonPrefab(Clone).OnClickStageButton");
		Assert.Equal("2", Label("holeDetailDialog/stageNumber"));
		Assert.Equal("Sunrise 1", Label("holeDetailDialog/holeName"));
		Assert.Equal("3", Label("holeDetailDialog/holeStamina"));
		Assert.NotEqual("", Label("holeDetailDialog/clearConditionLabel"));
		// The three cups' thresholds and the reward of each.
		Assert.Equal(new[] { "400", "600", "900" }, Host.Labels().Where(l => l.Key.EndsWith("holeDetailDialog/scoreLabel")).Select(l => l.Value));
		Assert.Equal(new[] { "×3", "×1", "×1" }, Host.Labels().Where(l => l.Key.EndsWith("holeDetailDialog/itemLabel")).Select(l => l.Value));
		Assert.Equal("Birdie Ken", Label("RankingLabel1/nameLabel"));
		Assert.Equal("640", Label("RankingLabel1/scoreLabel"));
		Assert.DoesNotContain(Host.Labels(), l => l.Key.Contains("RankingLabel2"));
		Host.Act("call:holeDetailDialog.OnPlayButton");

		Assert.Equal(new[] { "/trial/get_members_stage_logs", "/trial/confirm" }, Host.Server.Requests.Select(r => r.Path).Where(p => p.StartsWith("/trial")));
		Assert.Contains("\"trialStageNumber\":2", Host.Server.Requests.First(r => r.Path == "/trial/confirm").Json);
		Assert.Equal("GolfCourse", Application.loadedLevelName);
		Assert.True(Eagle.GameMode.IsTrialStage);
	}

	[Fact]
	public void TheEventTrialShowsItsStagesAndTheSerialCodeOnceAllAreCleared()
	{
		string stage = "\"master_trial_event_code\":1,\"master_hole_code\":101,\"clear_condition_1\":\"\",\"clear_condition_2\":\"\"";
		AnswerTrial("{\"$type\":\"MasterDataAsset\"," + Stages + ",\"trialEventDataList\":[{\"code\":1,\"name\":\"Winter Trial\","
			+ "\"eventStartAt\":\"2026-01-01 00:00:00\",\"eventEndAt\":\"2099-01-01 00:00:00\"}],\"trialEventStageDataList\":["
			+ "{\"code\":11,\"stage_number\":1," + stage + "},{\"code\":12,\"stage_number\":2," + stage + "},{\"code\":13,\"stage_number\":3," + stage + "}]}");
		Answer("trial_event/get_progress", "{\"stages\":[{\"characterId\":2,\"trialStageNumber\":3,\"trophyCount\":3,\"state\":\"Cleared\"}]}");
		Answer("trial_event/get_members_stage_logs", "{\"members\":[{\"id\":2,\"name\":\"Golfer\"}],\"stages\":[{\"characterId\":2,\"trialStageNumber\":1,"
			+ "\"state\":\"Cleared\",\"playPointRecord\":520,\"clearTimeRecord\":48000}]}");
		Answer("distribution_serial_code/get", "{\"serialCode\":\"EAGLE-2026\"}");
		StartAtTheMap("TrialEvent");

		Assert.Equal(new[] { "1", "2", "3" }, Host.Labels().Where(l => l.Key.EndsWith("numberLabel")).Select(l => l.Value));
		Assert.True(Stage(3).IsClear);
		Assert.Equal("EAGLE-2026", Label("distributionCodeLabel"));
		Assert.Contains(Host.Server.Requests, r => r.Path == "/trial_event/get_progress" && r.Json.Contains("\"trialEventCode\":1"));

		// A stage's dialog ranks the members who cleared it.
		Host.Act("call:Stage1/stageButtonPrefab(Clone).OnClickStageButton");
		Assert.Equal("Golfer", Label("RankingLabel1/nameLabel"));
		Assert.Equal("520", Label("RankingLabel1/scoreLabel"));
	}

	[Fact]
	public void TheEventSceneShowsTheEventAndItsRewardsReachedAndReturnsToTheMainMenu()
	{
		AnswerTrial("{\"$type\":\"MasterDataAsset\",\"eventDataList\":[{\"code\":4,\"name\":\"Spring Cup\",\"event_announce_at\":\"2026-01-01 00:00:00\","
			+ "\"event_start_at\":\"2026-03-01 09:00:00\",\"event_end_at\":\"2099-03-31 21:00:00\",\"event_expire_at\":\"2099-04-30 00:00:00\"}],"
			+ "\"eventRewardDataList\":[{\"code\":1,\"master_event_code\":4,\"point_type\":1,\"point_value\":3,\"master_reward_name\":\"cap\"},"
			+ "{\"code\":2,\"master_event_code\":4,\"point_type\":1,\"point_value\":10,\"master_reward_name\":\"cap\"}],"
			+ "\"rewardDataList\":[{\"code\":1,\"name\":\"cap\",\"male_master_item_code\":7,\"female_master_item_code\":7,\"amount\":2}],"
			+ "\"itemDataList\":[{\"code\":7,\"name\":\"Tour Cap\"}]}");
		Answer("tournament/score", "{\"myRecords\":[{\"pointType\":1,\"value\":5}]}");
		StartAt("Event");

		Assert.Equal("Spring Cup", Label("EventHUD/eventNameLabel"));
		Assert.Equal("3/1 9:00 - 3/31 21:00", Label("EventHUD/eventPeriodLabel"));
		Assert.Equal(new[] { "3", "10" }, Host.Labels().Where(l => l.Key.EndsWith("pointLabel")).Select(l => l.Value));
		var stamps = Object.FindObjectsOfType<EventRewardItemView>().Select(v => v.transform.Find("clearStamp").gameObject.activeSelf);
		Assert.Equal(new[] { true, false }, stamps);
		Assert.Contains("\"eventCode\":4", Host.Server.Requests.Single(r => r.Path == "/tournament/score").Json);

		Host.Act("call:EventHUDRoot.OnPressReturnButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
