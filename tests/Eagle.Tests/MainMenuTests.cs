using System.Linq;
using Eagle;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class MainMenuTests : GameFixture
{
	private static readonly string LoginBonusDays = string.Join(",", Enumerable.Range(1, 14).Select(day =>
		"{\"code\":" + day + ",\"male_master_item_code\":9001,\"female_master_item_code\":9001,\"amount\":" + day * 10 + "}"));

	private static readonly string Master = "{\"$type\":\"MasterDataAsset\"," +
		"\"levelDataList\":[{\"code\":12,\"level\":12,\"experience\":2000},{\"code\":13,\"level\":13,\"experience\":2500}]," +
		"\"itemDataList\":[{\"code\":9001,\"itemType\":2,\"name\":\"Gold Pack\",\"iconPath\":\"gold_pack\",\"rarity\":1}]," +
		"\"holeDataList\":[{\"code\":101,\"par\":3}]," +
		"\"loginbBonusDataList\":[" + LoginBonusDays + "]," +
		"\"informationBannerDataList\":[{\"code\":1,\"bannerType\":0,\"imageName\":\"banner_gacha\",\"sceneName\":\"Gacha\"}," +
		"{\"code\":2,\"bannerType\":1,\"imageName\":\"banner_trade\",\"sceneName\":\"TradeShop\"}]," +
		"\"eventDataList\":[{\"code\":1,\"event_announce_at\":\"2026-01-01 00:00:00\",\"event_start_at\":\"2026-01-02 00:00:00\"," +
		"\"event_end_at\":\"2099-01-01 00:00:00\",\"event_expire_at\":\"2099-01-02 00:00:00\",\"event_start_banner\":\"banner_cup\"}]," +
		"\"npcWindowDataList\":[" +
		"{\"code\":1,\"atlasName\":\"NPC\",\"positionType\":\"Bottom\",\"componentType1\":\"RawText\",\"componentValue1\":\"First line\",\"componentType2\":\"OkButton\"}," +
		"{\"code\":2,\"atlasName\":\"NPC\",\"positionType\":\"Bottom\",\"componentType1\":\"RawText\",\"componentValue1\":\"Last line\",\"componentType2\":\"OkButton\"}]," +
		"\"scenarioDataList\":[{\"code\":1,\"name\":\"LoginBonus_01\",\"window_type\":\"NPCWindow\",\"value\":\"1\"}," +
		"{\"code\":2,\"name\":\"LoginBonus_01\",\"window_type\":\"NPCWindow\",\"value\":\"2\"}]}";

	private static readonly string Equipment = string.Join(",", new[] { "head", "upperBody", "lowerBody", "hands", "feet", "club", "accessory", "hair", "face" }
		.Select((point, i) => "\"" + point + "\":{\"attachPoint\":" + new[] { 1, 2, 3, 4, 5, 6, 7, 11, 12 }[i] + ",\"subCharacterItems\":[" + string.Join(",", Enumerable.Repeat("null", 10)) + "]}"));

	private void LogIn(bool loginBonus, int tutorialStep = 1000)
	{
		AnswerLogin(Master);
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":" + tutorialStep + ",\"gold\":12000,\"cp\":50}," +
			"\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"gender\":1,\"level\":12,\"maxStamina\":30,\"stamina\":30," +
			"\"staminaRestoredAt\":\"2026-12-10 09:00:00\",\"presentItemCount\":2},\"characterEquipmentInfo\":{\"characterId\":2," + Equipment + "}}");
		Answer("features/enabled", loginBonus ? "{\"features\":[{\"key\":\"LoginBonus\"}]}" : "{\"features\":[]}");
		Answer("holes/unlocked", "{\"unlockedHoles\":[{\"characterId\":2,\"masterHoleCode\":101,\"strokeRecord\":3}]}");
		Answer("login_bonus/get", "{\"itemInfo\":{\"code\":9001,\"amount\":30},\"totalLoginDays\":3}");
		Answer("users/flags", "{\"userFlags\":[]}");
		// A new launch of the game: it has not shown today's login bonus nor the notice yet, nor loaded the unlocked holes.
		SharedObjectManager.Unregister(LoginBonus.SharedKeylastLoginDate);
		SharedObjectManager.Unregister(MainMenuController.SharedKeyNoticeShown);
		SharedObjectManager.Unregister(Hole.sharedKeyUnlockHoleList);
		StartAt("MainMenu");
	}

	[Fact]
	public void TheMainMenuShowsTheHeaderThePresentCountAndTheBannersOfTheCurrentEvents()
	{
		LogIn(false);

		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("12", Label("Header UI(Clone)/levelLabel"));
		Assert.Equal("12000", Label("Header UI(Clone)/goldLabel"));
		Assert.Equal("50", Label("Header UI(Clone)/cpLabel"));
		Assert.Equal("30/30", Label("Header UI(Clone)/staminaLabel"));
		Assert.Equal("2", Label("MainMenuHUD/presentItemCountLabel"));
		// The character stands on the avatar stage with its balloon.
		Assert.Equal("Golfer", Object.FindObjectsOfType<MainMenuAvatar>().Single().CharacterInfo.Name);
		Assert.Single(Object.FindObjectsOfType<MainMenuBalloon>());
		Assert.Equal(new[] { "/assets/Images/Banners/banner_cup", "/assets/Images/Banners/banner_gacha" },
			Sent().Where(path => path.StartsWith("/assets/Images/Banners/")).OrderBy(path => path, System.StringComparer.Ordinal));
	}

	[Fact]
	public void AtTutorialStep500TheMenuStartsTheCompositionTutorialOnItsButtons()
	{
		LogIn(false, 500);

		var fsm = TutorialManager.Instance.Fsm;
		Assert.Equal("CompositionPlayMakerController(Clone)", fsm.name);
		Assert.Same(Host.Find("MainMenuHUD/compositionButton"), fsm.FsmVariables.GetFsmGameObject("compositionButton").Value);
		Assert.Equal("Golfer", fsm.FsmVariables.GetFsmString("CharacterName").Value);
		Assert.Equal(new[] { "TUTORIAL START" }, fsm.Fsm.SentEvents);
	}

	[Fact]
	public void MenuAndSubMenuButtonsLoadTheirScenesAndTheHomeButtonReturns()
	{
		LogIn(false);

		Host.Act("call:MainMenuHUD.LoadGacha");
		Assert.Equal("Gacha", Application.loadedLevelName);

		// A banner jumps to its scene and reports the tap.
		Host.LoadScene("MainMenu");
		Host.Act("click:bannerContentPrefab(Clone)");
		Assert.Equal("Event", Application.loadedLevelName);
		Assert.Contains("event/Banner/Event/banner_cup/0", GoogleAnalytics.Instance.Hits);

		Host.LoadScene("MainMenu");
		Host.Act("call:Header UI(Clone).OnClickSubMenuButton");
		Host.Act("click:Present Box");
		Assert.Equal("PresentBox", Application.loadedLevelName);

		// The header's back button asks the scene's root to go back.
		Host.Act("call:headerPrefab(Clone).OnPressReturnButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);

		// The course select opens on the unlocked holes that the menu loaded.
		Host.Act("call:Header UI(Clone).OnClickSubMenuButton");
		Host.Act("click:Single Play");
		Assert.Equal("CourseSelect", Application.loadedLevelName);
		Assert.Single(Sent(), "/holes/unlocked");

		// News opens its web page over the menu, CP Charge the shop's CP products, and Trial its map once hole 101 is cleared.
		Host.LoadScene("MainMenu");
		Host.Act("call:Header UI(Clone).OnClickSubMenuButton");
		Host.Act("click:News");
		Assert.Contains(Host.Labels(), l => l.Key.Contains("/noticeWebPanelPrefab(Clone)/"));
		Host.Act("call:Header UI(Clone).OnClickSubMenuButton");
		Host.Act("click:CP Charge");
		Assert.Contains("/billing/list", Sent());
		Host.LoadScene("MainMenu");
		Host.Act("call:Header UI(Clone).OnClickSubMenuButton");
		Host.Act("click:Trial");
		Assert.Equal("Trial", Application.loadedLevelName);
	}

	[Fact]
	public void TheLoginBonusLaysOutTheFourteenDaysWithTheReceivedOnesStamped()
	{
		LogIn(true);
		Assert.Contains("/login_bonus/get", Sent());

		// The first login bonus comes after its scenario: two NPC lines in order, each closed by its OK button.
		Assert.Equal("First line", Label("1Text(Clone)"));
		Host.Act("click:0Button Set1(Clone)");
		Assert.Equal("Last line", Label("1Text(Clone)"));
		Host.Act("click:0Button Set1(Clone)");
		Assert.DoesNotContain(Host.Labels(), label => label.Key.Contains("NPCWindow"));

		var cards = Object.FindObjectsOfType<DayRewardCard>();
		Assert.Equal(Enumerable.Range(1, 14).Select(day => (day * 10).ToString()), cards.Select(card => card.transform.Find("amountLabel").GetComponent<UILabel>().text));
		// Received days and today are stamped: their icons turn gray.
		Assert.Equal(new[] { true, true, true, false }, cards.Take(4).Select(card => card.transform.Find("itemIcon").GetComponent<UITexture>().shader != null));
		Assert.Equal("3", Label("MainMenuHUD/presentItemCountLabel"));

		Host.Act("call:Login Bonus HUD(Clone).OnClose");
		Assert.Contains("news.html", WebViewManager.Instance.uniWebView.url);
	}

	[Fact]
	public void TheNoticeOpensTheNewsPageAndThePagesMessagesReachTheirHandlers()
	{
		LogIn(false);

		var view = WebViewManager.Instance.uniWebView;
		Assert.Equal(Host.Server.BaseUrl + "/assets/web/news.html", view.url);
		Answer("users/apply_app_reward", "{}");
		view.ReceiveMessage("uniwebview://InviteAppStore?id=7");
		Engine.RunUntilIdle(600);
		Assert.Contains(Host.Server.Requests, r => r.Path == "/users/apply_app_reward" && r.Json.Contains("7"));

		view.ReceiveMessage("uniwebview://LoadTitle");
		Engine.RunUntilIdle(600);
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void AnNpcWindowShowsItsLinesAndItsOkButtonAnswersYesThenCloses()
	{
		LogIn(false);
		var answers = new System.Collections.Generic.List<string>();

		var window = CommonNPCWindow.Open(2);
		window.OnYes += () => answers.Add("yes");
		window.OnClose += () => answers.Add("close");
		Engine.RunUntilIdle(600);
		Assert.Equal("Last line", Label("1Text(Clone)"));

		Host.Act("click:0Button Set1(Clone)");
		Assert.Equal(new[] { "yes", "close" }, answers);
		Assert.DoesNotContain(Host.Labels(), label => label.Key.Contains("NPCWindow"));
	}
}
