using System.Collections.Generic;
using System.Linq;
using Eagle;
using Solleren.Eagle.Network;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class CourseSelectTests : GameFixture
{
	private const string Master = "{\"$type\":\"MasterDataAsset\"," +
		"\"courseDataList\":[{\"code\":1,\"name\":\"Seaside Links\"},{\"code\":2,\"name\":\"Forest Hills\"}]," +
		"\"holeDataList\":[" +
		"{\"code\":101,\"master_course_code\":1,\"hole_num\":1,\"category\":1,\"name\":\"Seaside 1\",\"par\":3,\"distance\":150.0,\"stamina_cost\":1}," +
		"{\"code\":102,\"master_course_code\":1,\"hole_num\":2,\"category\":1,\"name\":\"Seaside 2\",\"par\":4,\"distance\":320.0,\"stamina_cost\":2}," +
		"{\"code\":111,\"master_course_code\":1,\"hole_num\":1,\"category\":2,\"name\":\"Seaside 1 Hard\",\"par\":4,\"distance\":280.0,\"stamina_cost\":3}," +
		"{\"code\":201,\"master_course_code\":2,\"hole_num\":1,\"category\":1,\"name\":\"Forest 1\",\"par\":4,\"distance\":350.0,\"stamina_cost\":2}]," +
		"\"shotCurveDataList\":[{\"code\":1,\"shotType\":0,\"level\":1,\"name\":\"Straight\"}]," +
		"\"courseGroundParamDataList\":[{\"code\":1,\"Default_shotPowerTorque_Min\":1,\"Default_shotPowerTorque_Max\":1}]," +
		"\"itemDataList\":[{\"code\":7001,\"name\":\"Stamina Drink\",\"resultType\":1,\"resultValue\":10},{\"code\":5002,\"name\":\"Tour Cap\"}]," +
		"\"levelDataList\":[{\"code\":12,\"level\":12,\"experience\":2000},{\"code\":13,\"level\":13,\"experience\":2500},{\"code\":14,\"level\":14,\"experience\":3000}]}";

	private const string Character = "\"id\":2,\"name\":\"Golfer\",\"level\":12,\"experience\":1500,\"maxStorage\":100," +
		"\"maxStamina\":30,\"staminaRestoredAt\":\"2099-01-01 00:00:00\",\"medalCount\":3";

	private void AnswerLogin(int stamina, int tutorialStep, int lastCourse = 1)
	{
		AnswerLogin(Master);
		AnswerTexts("RECOVER_STAMINA_NO_ITEM", "You have no stamina drink.", "RECOVER_STAMINA_MESSAGE", "Drink one to restore your stamina?",
			"SINGLE_PLAY_RESULT_MESSAGE_NEXT_HOLE", "On to the next hole!", "HOLE_FINISH_MEDAL_BONUS_ITEM_NUM_FORMAT", "x{0}");
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":" + tutorialStep + "}," +
			"\"characterInfo\":{" + Character + ",\"stamina\":" + stamina + "},\"lastEnabledCourse\":" + lastCourse + "}");
		Answer("holes/unlocked", "{\"unlockedHoles\":[{\"characterId\":2,\"masterHoleCode\":101,\"strokeRecord\":2,\"playPointsRecord\":850}," +
			"{\"characterId\":2,\"masterHoleCode\":102}]}");
		Answer("holes/confirm", "{\"characterHoleInfo\":{\"characterId\":2,\"masterHoleCode\":101,\"strokeRecord\":2}}");
		GameMode.Current = GameMode.Mode.SinglePlay;
	}

	private void LogIn(int stamina)
	{
		AnswerLogin(stamina, 700);
		Host.LoadScene("Title");
		// What the main menu holds when it opens the course select: the character's unlocked holes.
		SharedObjectManager.Register(Hole.sharedKeyUnlockHoleList, new List<CharacterHoleInfo> { new CharacterHoleInfo(2, 101, 2, 850) });
		Host.Server.ClearRequests();
	}

	private T Find<T>(string name) where T : Component
	{
		return Object.FindObjectsOfType<T>().First(c => c.name == name);
	}

	[Fact]
	public void TheCourseSelectShowsOpenAndLockedCoursesAndAnOpenOneLoadsItsHoles()
	{
		// A player still in the tutorial's first steps goes from the title to the course select with the unlocked holes.
		AnswerLogin(20, 300);
		Host.LoadScene("Title");
		Host.Act("call:TitleController.OnGameStart");
		Host.Act("call:noticeWebPanelPrefab(Clone).OnApprove");

		Assert.Equal("CourseSelect", Application.loadedLevelName);
		Assert.Contains(Host.Server.Requests, r => r.Path == "/holes/unlocked");
		Assert.Equal("unlock_1_on", Find<CourseButton>("Course1").transform.Find("unlock").GetComponent<UISprite>().spriteName);
		Assert.Equal("unlock_1_off", Find<CourseButton>("Course2").transform.Find("unlock").GetComponent<UISprite>().spriteName);

		Host.Act("call:Course2.OnSelectCourse");
		Assert.Equal("CourseSelect", Application.loadedLevelName);

		Host.Act("call:Course1.OnSelectCourse");
		Assert.Equal("HoleSelect", Application.loadedLevelName);
		Assert.Equal("區域1", Label("areaNumberLabel"));
		Assert.Equal("Seaside Links", Label("areaNameLabel"));
	}

	[Fact]
	public void ATeamEventAnnouncedBeforeItStartsMarksOnlyTheCourseItStartsOn()
	{
		// It starts in ten and a half days (Japan time) on course 2, then moves to 1 and 3, a day each.
		string start = System.DateTime.UtcNow.AddHours(9).AddDays(10.5).ToString("yyyy-MM-dd HH:mm:ss");
		LogIn(20);
		System.IO.File.WriteAllText(System.IO.Path.Combine(Data, "assets", "MasterData"), Master.Replace("\"MasterDataAsset\",", "\"MasterDataAsset\","
			+ "\"teamEventDataList\":[{\"code\":1,\"announceAt\":\"2026-01-01 00:00:00\",\"startAt\":\"" + start + "\",\"endAt\":\"2099-01-01 00:00:00\","
			+ "\"expireAt\":\"2099-02-01 00:00:00\",\"areaList\":\"2/1/3\",\"areaRotation\":24}],"));
		Host.LoadScene("Title");
		SharedObjectManager.Register(CourseButton.sharedKeySelectCourse, 1);

		Host.LoadScene("HoleSelect");

		Assert.False(Object.FindObjectOfType<HoleSelectHUD>().transform.Find("teamEventIcon").gameObject.activeSelf);
	}

	[Fact]
	public void AHoleShowsItsMedalsAndDetailAndPlayConfirmsItAndOpensTheGolfCourse()
	{
		LogIn(20);
		SharedObjectManager.Register(CourseButton.sharedKeySelectCourse, 1);
		Host.LoadScene("HoleSelect");

		var hole1 = Find<Hole>("Hole1").transform;
		Assert.True(hole1.Find("Medals/Medal1").gameObject.activeSelf);
		Assert.False(hole1.Find("Medals/Medal2").gameObject.activeSelf);
		Assert.False(hole1.Find("HoleLockButton").gameObject.activeSelf);
		var hole2Lock = Find<Hole>("Hole2").transform.Find("HoleLockButton");
		Assert.True(hole2Lock.gameObject.activeSelf);
		Assert.Equal(102, hole2Lock.GetComponent<HoleLockButton>().HoleId);

		Host.Act("call:Hole1.OnClick");
		Assert.Equal("Seaside 1", Label("holeName"));
		Assert.Equal("3", Label("holePar"));
		Assert.Equal("150", Label("holeDistance"));
		Assert.Equal("-1", Label("bestScoreLabel"));
		Assert.Equal("850", Label("bestPlayPointLabel"));

		Host.Act("call:holeDetailDialog.OnPlayButton");
		var confirm = Host.Server.Requests.Single(r => r.Path == "/holes/confirm");
		Assert.Contains("\"masterHoleCode\":101", confirm.Json);
		Assert.Equal("GolfCourse", Application.loadedLevelName);
		Assert.Equal(101, SharedObjectManager.Get<CharacterHoleInfo>().MasterHoleCode);
	}

	[Fact]
	public void OnceAHardHoleIsUnlockedTheHoleSelectShowsItBesideTheNormalHoles()
	{
		LogIn(20);
		SharedObjectManager.Register(Hole.sharedKeyUnlockHoleList, new List<CharacterHoleInfo> {
			new CharacterHoleInfo(2, 101, 2, 850), new CharacterHoleInfo(2, 111, null, null) });
		SharedObjectManager.Register(CourseButton.sharedKeySelectCourse, 1);
		Host.LoadScene("HoleSelect");

		Assert.False(Find<Hole>("HardHole1").transform.Find("HoleLockButton").gameObject.activeSelf);
		Assert.True(Host.Find("hardHoleRoot/HoleIconRoot/Hole2/HoleLockButton").activeSelf);
		Host.Act("call:HardHole1.OnClick");
		Assert.Equal("Seaside 1 Hard", Label("holeName"));
		Assert.Equal("280", Label("holeDistance"));
	}

	[Fact]
	public void TheNextAreaArrowOpensTheHolesOfTheNextUnlockedCourse()
	{
		AnswerLogin(20, 700, 2);
		Host.LoadScene("Title");
		SharedObjectManager.Register(Hole.sharedKeyUnlockHoleList, new List<CharacterHoleInfo> {
			new CharacterHoleInfo(2, 101, 2, 850), new CharacterHoleInfo(2, 201, null, null) });
		SharedObjectManager.Register(CourseButton.sharedKeySelectCourse, 1);
		Host.LoadScene("HoleSelect");

		Host.Act("call:HoleSelectHUD.LoadNextHoleSelectScene");
		Assert.Equal("區域2", Label("areaNumberLabel"));
		Assert.Equal("Forest Hills", Label("areaNameLabel"));
	}

	[Fact]
	public void PlayWithTooLittleStaminaOpensTheRecoverStaminaDialogInstead()
	{
		LogIn(0);
		Answer("inventory/list", "{\"items\":[]}");
		SharedObjectManager.Register(CourseButton.sharedKeySelectCourse, 1);
		Host.LoadScene("HoleSelect");

		Host.Act("call:Hole1.OnClick");
		Host.Act("call:holeDetailDialog.OnPlayButton");

		Assert.DoesNotContain(Host.Server.Requests, r => r.Path == "/holes/confirm");
		Assert.Equal("HoleSelect", Application.loadedLevelName);
		Assert.Contains(Host.Labels(), label => label.Value == "You have no stamina drink.");
	}

	[Fact]
	public void AStaminaItemIsOfferedAndUsingItRefreshesTheCharacter()
	{
		LogIn(0);
		Answer("inventory/list", "{\"items\":[{\"id\":55,\"masterItemCode\":7001,\"amount\":2}]}");
		Answer("inventory/use", "{\"characterInfo\":{" + Character + ",\"stamina\":10}}");
		SharedObjectManager.Register(CourseButton.sharedKeySelectCourse, 1);
		Host.LoadScene("HoleSelect");
		Host.Act("call:Hole1.OnClick");
		Host.Act("call:holeDetailDialog.OnPlayButton");
		Assert.Contains(Host.Labels(), label => label.Value == "Drink one to restore your stamina?");

		Host.Act("call:" + Object.FindObjectOfType<YesNoDialogPanel>().name + ".OnYesClick");
		Assert.Contains("\"characterItemId\":55", Host.Server.Requests.Single(r => r.Path == "/inventory/use").Json);
		Assert.Equal(10, WebAPIManager.GetInstance().CharacterInfo.Stamina);
		Assert.DoesNotContain(Host.Server.Requests, r => r.Path == "/holes/confirm");
	}

	[Fact]
	public void TheResultStepsThroughTheNewMedalSummaryRewardAndLevelUpToTheMenuWhoseButtonsConfirmTheHoleAgainOrTheNext()
	{
		LogIn(20);
		// A birdie (2 strokes) on the par 3 whose best was a par: its first medal.
		var holeInfo = new CharacterHoleInfo(2, 101, 3, 850);
		var holeData = holeInfo.GetHoleData();
		var record = new HoleRecord(holeData);
		for (int i = 0; i < 2; i++)
		{
			record.AddShotRecord(new ShotRecord());
		}
		SharedObjectManager.Register(holeInfo);
		SharedObjectManager.Register(record);
		var response = new FinishHoleResponse {
			UnlockedHoleIds = new List<int?>(), RewardGold = 120, RewardGachaPoints = 15,
			MedalBonuses = new List<MedalBonus> { new MedalBonus(new List<ItemInfo> { new ItemInfo(5002, 2) }) },
			NextCharacterHoleInfo = new CharacterHoleInfo(2, 102, null, null), RewardItem = new CharacterItemInfo { Id = 56, MasterItemCode = 5002 },
			CharacterInfo = new Solleren.Eagle.Network.CharacterInfo { Id = 2, Level = 13, Experience = 100, MaxStorage = 100, MedalCount = 4,
				Stamina = 19, MaxStamina = 30, StaminaRestoredAt = "2026-12-10 09:00:00" },
		};
		SharedObjectManager.Register(response);
		SceneSelector.LoadSinglePlayResult();
		Engine.RunUntilIdle(600);

		// The medal step alone: the later steps' panels start inactive.
		Assert.Equal("3", Label("SinglePlayResult/root"));
		Assert.DoesNotContain(Host.Labels(), label => label.Key.EndsWith("holeNumLabel") || label.Key.EndsWith("lvLabel") || label.Key.EndsWith("npcMessageLabel"));
		// The medal step's animation counts the medal up, then lets a touch go on.
		Host.Act("call:SinglePlayResult.OnTouchScreenToNext");
		Host.Act("wait:60");
		Assert.Equal("4", Label("SinglePlayResult/root"));
		Host.Act("call:SinglePlayResult.OnTouchScreenToNext");
		Assert.Equal("4", Label("SinglePlayResult/root"));
		Host.Act("wait:60");
		var medals = Object.FindObjectOfType<SinglePlayResultMedals>().transform;
		Assert.Equal(new[] { true, false }, new[] { medals.Find("getEffects[0]").gameObject.activeSelf, medals.Find("getEffects[1]").gameObject.activeSelf });

		// The medal bonus: its item card, and a touch goes on once its animation has run.
		Host.Act("call:SinglePlayResult.OnTouchScreenToNext");
		Assert.Equal("Tour Cap", Label("MedalBonus/oneItemCard/name"));
		Assert.Equal("x2", Label("MedalBonus/oneItemCard/description"));
		Host.Act("call:SinglePlayResult.OnTouchScreenToNext");
		Assert.Equal("Tour Cap", Label("MedalBonus/oneItemCard/name"));
		Host.Act("wait:90");

		Host.Act("call:SinglePlayResult.OnTouchScreenToNext");
		Assert.DoesNotContain(Host.Labels(), label => label.Key.EndsWith("SinglePlayResult/root"));
		Assert.Equal("1", Label("holeNumLabel"));
		Assert.Equal("3", Label("parNumLabel"));
		Assert.Equal("(-1)", Label("scoreLabel"));
		Assert.Equal("120", Label("goldLabel"));
		Assert.Equal("15", Label("gachaPointsLabel"));

		// The reward item, its jewel shown a second later.
		Host.Act("call:SinglePlayResult.OnTouchScreenToNext");
		Assert.Equal("Tour Cap", Label("scoreBonusEffectUI/itemName"));
		Host.Act("wait:60");
		Assert.NotNull(Host.Find("jewelPlace/Jewel1(Clone)"));

		Host.Act("call:SinglePlayResult.OnTouchScreenToNext");
		Host.Act("wait:300");
		Assert.Equal("13", Label("lvLabel"));

		Assert.NotNull(GameObject.Find("touchToNextBannerUI"));
		Host.Act("call:SinglePlayResult.OnTouchScreenToNext");
		// The menu: no more steps, the caddie offers the next hole.
		Assert.Null(GameObject.Find("touchToNextBannerUI"));
		Assert.Equal("On to the next hole!", Label("npcMessageLabel"));

		Host.Act("call:dialogWithNpcUI.OnPressRetryButton");
		Assert.Contains("\"masterHoleCode\":101", Host.Server.Requests.Last(r => r.Path == "/holes/confirm").Json);

		// Again, the birdie now the best: no medal step, four steps to the menu.
		Host.Server.ClearRequests();
		SceneSelector.LoadSinglePlayResult();
		Engine.RunUntilIdle(600);
		for (int i = 0; i < 4; i++)
		{
			Host.Act("call:SinglePlayResult.OnTouchScreenToNext");
		}
		Host.Act("call:dialogWithNpcUI.OnPressNextHoleButton");
		Assert.Contains("\"masterHoleCode\":102", Host.Server.Requests.Single(r => r.Path == "/holes/confirm").Json);
	}

	[Fact]
	public void TheHoleSetStartInfoShowsBestScorePlayPointsAndMedals()
	{
		LogIn(20);
		Answer("holes/confirm", "{\"characterHoleInfo\":{\"characterId\":2,\"masterHoleCode\":102,\"strokeRecord\":3,\"playPointsRecord\":1200}}");
		Answer("holes/start", "{\"started\":true,\"sessionKey\":\"s1\"}");
		// Play on the hole's detail confirms it and opens the golf course, which shows the start info until the first shot.
		CharacterHoleInfo.ConfirmHole(MasterDataManager.Instance.Get<HoleTable>().Get(102));
		Engine.RunUntilIdle(600);
		Assert.Equal("GolfCourse", Application.loadedLevelName);
		var ui = Object.FindObjectOfType<SinglePlayHoleSetStartInfoUI>();

		Assert.Equal("1200", Label("bestPlayPointLabel"));
		Assert.Equal("Score Birdie", ui.transform.Find("bestScoreSprite").GetComponent<UISprite>().spriteName);
		Assert.True(ui.transform.Find("medal1/medalSprite").GetComponent<UISprite>().enabled);
		Assert.False(ui.transform.Find("medal2/medalSprite").GetComponent<UISprite>().enabled);
	}
}
