using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

[Collection("engine")]
public class OptionTests : GameFixture
{
	public OptionTests()
	{
		AnswerLogin();
		AnswerTexts("CLEAR_DATA_DIALOG_CONFIRM", "Delete all saved data?", "CLEAR_CACHE_DIALOG_RESULT", "The cache was cleared.",
			"GOOGLE_ACTIVATE_MESSAGE", "Your account is linked to Google.", "GOOGLE_ACTIVATE_ERROR", "Could not link your account to Google.");
		GooglePlayGames.PlayGamesPlatform.SignInUserId = "g-user";
	}

	[Fact]
	public void TheBgmSliderStoresItsVolumeAndTheSoundManagerPlaysAtIt()
	{
		StartAt("Option");

		Host.Find("BGM Volume/slider").GetComponent<UISlider>().value = 0.25f;
		Host.Act("call:BGM Volume.OnSliderChange=0.25");
		Host.Find("SE Volume/slider").GetComponent<UISlider>().value = 0.5f;
		Host.Act("call:SE Volume.OnSliderChange=0.5");

		Assert.Equal(0.25f, PlayerPrefsManager.GetFloat(PlayerPrefsManager.AppKey.BGMVolue));
		Assert.Equal(0.5f, PlayerPrefsManager.GetFloat(PlayerPrefsManager.AppKey.SEVolume));
		Assert.Equal(0.25f, SoundManager.Instance.BGMVolume);
		Sounds.SE.ReplayBattleEnemyAdvent.Play();
		Assert.Equal(0.5f, Sounds.SE.ReplayBattleEnemyAdvent.Volume);
	}

	[Fact]
	public void ALongPressAndYesDeletesAllDataAndReturnsToTheTitleAShortPressDoesNothing()
	{
		StartAt("Option");
		PlayerPrefs.SetString("kept", "1");

		Host.Act("press:DataClearButton");
		Assert.Null(UnityEngine.Object.FindObjectOfType<YesNoDialogPanel>());

		Host.Act("call:DataClearButton.OnPress=true");
		Host.Act("wait:60");
		Host.Act("call:DataClearButton.OnPress=false");
		Assert.Equal("Delete all saved data?", Label("Yes No Dialog UI(Clone)/message"));
		Host.Server.ClearRequests();
		Host.Act("call:Yes No Dialog UI(Clone).OnYesClick");

		Assert.Equal("", PlayerPrefs.GetString("kept"));
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void ALongPressAndYesClearsTheCacheAndReloadsTheMasterData()
	{
		StartAt("Option");
		Host.Server.ClearRequests();

		Host.Act("call:CacheClearButton.OnPress=true");
		Host.Act("wait:60");
		Host.Act("call:CacheClearButton.OnPress=false");
		Host.Act("call:Yes No Dialog UI(Clone).OnYesClick");

		Assert.Contains("/assets/MasterData", Sent());
		Assert.Contains(Host.Labels(), l => l.Value == "The cache was cleared.");
		Assert.Equal("Option", Application.loadedLevelName);
	}

	[Fact]
	public void TheGoogleButtonSignsInAndPostsSnsActivateAFailedSignInPostsNothing()
	{
		Answer("sns/activate", "{\"status\":\"1\"}");
		StartAt("Activation");
		// The holes the menu found unlocked (the activation reports their courses).
		Eagle.SharedObjectManager.Register(Hole.sharedKeyUnlockHoleList, new System.Collections.Generic.List<Solleren.Eagle.Network.CharacterHoleInfo>());

		Host.Act("click:GoogleActivate");

		Assert.Contains(Host.Server.Requests, r => r.Path == "/sns/activate" && r.Json.Contains("g-user"));
		Assert.Equal("Your account is linked to Google.", Label("Yes No Dialog UI(Clone)/message"));
		Assert.Equal("true", PlayerPrefsManager.GetString(PlayerPrefsManager.AppKey.SnsRedirect));

		Host.Server.ClearRequests();
		Host.Act("call:Yes No Dialog UI(Clone).OnYesClick");
		Assert.Contains("/login/login", Sent());

		GooglePlayGames.PlayGamesPlatform.SignInUserId = "";
		Host.LoadScene("Activation");
		Host.Server.ClearRequests();
		Host.Act("click:GoogleActivate");

		Assert.DoesNotContain("/sns/activate", Sent());
		Assert.Equal("Could not link your account to Google.", Label("Yes No Dialog UI(Clone)/message"));
	}

	[Fact]
	public void TheFacebookButtonLogsInAndPostsSnsActivate()
	{
		Answer("sns/activate", "{\"status\":\"2\"}");
		FB.SignInUserId = "f-user";
		AnswerTexts("FACEBOOK_ACTIVATE_USED_ID", "This Facebook account is already linked to another player.");
		StartAt("Activation");

		Host.Act("click:FacebookLoginActivationButton");

		Assert.Contains(Host.Server.Requests, r => r.Path == "/sns/activate" && r.Json.Contains("f-user"));
		Assert.Equal("This Facebook account is already linked to another player.", Label("Yes No Dialog UI(Clone)/message"));
		Assert.False(FB.IsLoggedIn);
	}

	[Fact]
	public void TheWelsazaPageOpensAndItsLoginMessageStoresTheLoginAndReloadsTheTitle()
	{
		StartAt("Option");

		Host.Act("call:WelsazaLogin.OnShowWelsazaWeb");
		var view = UnityEngine.Object.FindObjectsOfType<UniWebView>().Single(v => v.url != null);
		Assert.Equal(Host.Server.BaseUrl + "/assets/web/welsaza_login.html?app=eagle", view.url);

		view.ReceiveMessage("uniwebview://Login?login_id=abc&provider=welsaza");

		Assert.Equal("welsaza/abc", PlayerPrefsManager.GetString(PlayerPrefsManager.AppKey.LoginId));
		Host.Act("wait:1");
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void TheAchievementsButtonOpensGooglePlayAchievements()
	{
		StartAt("Option");
		int shown = GooglePlayGames.PlayGamesPlatform.AchievementsShown;

		Host.Act("click:ShowAchievementsButton");

		Assert.Equal(shown + 1, GooglePlayGames.PlayGamesPlatform.AchievementsShown);
	}

	[Fact]
	public void TheContactPanelChecksTheTextAndOpensASignedMailtoLink()
	{
		Answer("guild/get", "{\"guildInfo\":{\"id\":5,\"name\":\"Owls\"}}");
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"loginId\":\"device/x\",\"selectedCharacterId\":2,\"tutorialStep\":700}," +
			"\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"guildId\":5}}");
		StartAt("MainMenu");
		new GameObject("2D UI Camera").AddComponent<Camera>().cullingMask = 1 << LayerMask.NameToLayer("2D UI");

		ContactHUDManager.ShowPanel();
		Engine.RunUntilIdle(600);
		Assert.Contains(Host.Server.Requests, r => r.Path == "/guild/get" && r.Json.Contains("\"guildId\":5"));
		var hud = UnityEngine.Object.FindObjectOfType<ContactHUD>();
		Engine.OpenedUrls.Clear();

		ContactHUDManager.SetContextType("Bug");
		ContactHUDManager.SetContextText("   ");
		Assert.Equal(0, ContactHUDManager.OpenMailView());
		Assert.Empty(Engine.OpenedUrls);

		ContactHUDManager.SetContextText("The ball fell through the green");
		Assert.Equal(1, ContactHUDManager.OpenMailView());

		string url = Engine.OpenedUrls.Single();
		Assert.StartsWith("mailto:", url);
		string body = Uri.UnescapeDataString(url.Substring(url.IndexOf("body=") + 5).Replace("+", " "));
		Assert.Contains("Golfer", body);
		Assert.Contains("Owls", body);
		Assert.Contains("The ball fell through the green", body);
		using (var hmac = new System.Security.Cryptography.HMACSHA1(System.Text.Encoding.UTF8.GetBytes("YOUR_SIGNATURE_KEY")))
		{
			string signature = string.Concat(hmac.ComputeHash(System.Text.Encoding.UTF8.GetBytes("2_device/x")).Select(b => b.ToString("x2")));
			Assert.Contains("2(" + signature.Substring(0, 16) + ")", body);
		}
		Assert.NotNull(hud);
	}

	[Fact]
	public void TheTitleSchedulesTheDailyNotifications()
	{
		UTNotifications.Manager.Instance.Scheduled.Clear();
		Host.LoadScene("Title");

		var scheduled = UTNotifications.Manager.Instance.Scheduled.OrderBy(n => n.id).ToList();
		Assert.Equal(new[] { 1, 2, 3, 4 }, scheduled.Select(n => n.id));
		Assert.Equal(new[] { 3, 7, 15, 30 }, scheduled.Select(n => (int)Math.Round((n.triggerAt - DateTime.Now).TotalDays)));
	}

	[Fact]
	public void TheTutorialSavesStepsKeepsUserFlagsAndLoadsTheStepsController()
	{
		Answer("tutorial/save", "{}");
		Answer("users/flags", "{\"userFlags\":[{\"key\":\"seen\",\"value\":\"0\"}]}");
		Answer("users/set_flag", "{\"userFlags\":[{\"key\":\"seen\",\"value\":\"1\"}]}");
		StartAt("MainMenu");
		WebAPIManager.GetInstance().UserInfo.TutorialStep = 500;
		Host.Server.ClearRequests();

		TutorialManager.Instance.SetUp(TutorialStepID.Composition);
		bool saved = false;
		TutorialManager.Instance.SaveTutorialStep(TutorialStepID.Composition, () => saved = true);
		Engine.RunUntilIdle(600);

		Assert.Equal("CompositionPlayMakerController(Clone)", TutorialManager.Instance.Fsm.name);
		Assert.True(saved);
		Assert.Contains(Host.Server.Requests, r => r.Path == "/tutorial/save" && r.Json.Contains("600"));

		// A state of the controller enters: PlayMaker calls the action's OnEnter.
		var action = new HutongGames.PlayMaker.Actions.SetUserFlag { key = "seen", value = "1" };
		action.OnEnter();
		Engine.RunUntilIdle(600);

		Assert.Contains(Host.Server.Requests, r => r.Path == "/users/set_flag" && r.Json.Contains("\"seen\""));
		Assert.True(action.Finished);
		var flags = (System.Collections.Generic.List<Solleren.Eagle.Network.UserFlagInfo>)Eagle.SharedObjectManager.Get("UserFlags");
		Assert.Equal("1", flags.Single(f => f.Key == "seen").Value);
	}

	[Fact]
	public void TheDebugToolsSwitchTheApiEndpointAndShowFpsRamAndMemoryStatus()
	{
		StartAt("MainMenu");
		// What the title's LoadDebugUi puts up in a debug build (EAGLE_DEBUG).
		var selector = ((GameObject)Object.Instantiate(Resources.Load("UIs/Shareds/Debug/Anchor - Debug"))).GetComponent<DebugAPISelector>();
		selector.manager = WebAPIManager.GetInstance();
		Host.Act("wait:40");

		var popup = selector.transform.Find("apiEndpointsPopup").GetComponent<UIPopupList>();
		Assert.Equal(new[] { "local", "staging" }, popup.items);
		var before = WebAPIManager.GetInstance().WebAPI.Interface;
		popup.value = "staging";
		selector.OnAPIEndpointChanged();
		Assert.NotSame(before, WebAPIManager.GetInstance().WebAPI.Interface);
		Assert.Equal(Host.Server.BaseUrl + "/v1", WebAPIManager.GetInstance().WebAPI.Interface.BaseUrl);

		Assert.Equal("FPS : 60.00", Label("Anchor - Debug(Clone)/FPSLabel"));
		Assert.Matches(@"^RAM : \d+\.\d\d MB$", Label("Anchor - Debug(Clone)/RAMLabel"));
		// A touch held on the status button shows the memory in use.
		Host.Act("call:DebugStatus.OnPress=true");
		Assert.StartsWith("TextureMemory: ", Label("DebugStatus/statusLabel"));
	}

	[Fact]
	public void TheTitlesGoogleAndFacebookLoginButtonsPostSnsLogin()
	{
		Answer("sns/login", "{\"status\":\"1\"}");
		AnswerTexts("GOOGLE_LOGIN_MESSAGE", "Signed in with Google.", "FACEBOOK_LOGIN_MESSAGE", "Signed in with Facebook.");
		FB.SignInUserId = "f-user";
		Host.LoadScene("Title");
		Host.Server.ClearRequests();

		Host.Act("click:GoogleLoginButton");

		Assert.Contains(Host.Server.Requests, r => r.Path == "/sns/login" && r.Json.Contains("g-user"));
		Assert.Equal("Signed in with Google.", Label("Yes No Dialog UI(Clone)/message"));
		Host.Act("call:Yes No Dialog UI(Clone).OnYesClick");
		Assert.Contains("/login/login", Sent());

		Host.LoadScene("Title");
		Host.Server.ClearRequests();
		Host.Act("click:FacebookLoginButton");

		Assert.Contains(Host.Server.Requests, r => r.Path == "/sns/login" && r.Json.Contains("f-user"));
		Assert.Equal("Signed in with Facebook.", Label("Yes No Dialog UI(Clone)/message"));
	}
}
