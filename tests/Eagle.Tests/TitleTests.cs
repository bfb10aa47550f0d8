using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class TitleTests : GameFixture
{
	[Fact]
	public void TheTitleLogsInAndTappingStartOpensTheMainMenu()
	{
		AnswerLogin();
		Host.LoadScene("Title");

		Assert.Equal(new[] { "/sessions/checkversion", "/assets/AssetVersions", "/login/login", "/assets/TextData", "/assets/MasterData",
			"/assets/PlayerParamMaster", "/features/enabled", "/sns/gamelogin" }, Sent().Take(8));
		Assert.Equal("t1", WebAPIManager.GetInstance().WebAPI.Interface.SessionToken);
		Assert.Equal("Golfer", WebAPIManager.GetInstance().CharacterInfo.Name);

		Host.Server.ClearRequests();
		Host.Act("call:TitleController.OnGameStart");
		Host.Act("call:noticeWebPanelPrefab(Clone).OnApprove");

		Assert.Equal(new[] { "/sessions/gamestart", "/sessions/checkversion" }, Sent());
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AFailedLoginShowsTheErrorAndOffersToLogInAgain()
	{
		AnswerLogin();
		Answer("login/login", "{\"rpcError\":{\"errorType\":\"RETENTION\",\"code\":401,\"message\":\"Login failed\"}}");
		Host.LoadScene("Title");

		Assert.Contains(Host.Labels(), label => label.Value == "Login failed");
		Assert.Single(Sent(), "/login/login");
		Assert.DoesNotContain("/sns/gamelogin", Sent());

		var dialog = Object.FindObjectOfType<YesNoDialogPanel>();
		Host.Act("call:" + dialog.name + ".OnYesClick");

		Assert.Equal(2, Sent().Count(path => path == "/login/login"));
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void AFailedDownloadDuringTheLoginOffersToRetryOrToGoBackToTheTitle()
	{
		AnswerLogin();
		string assets = Path.Combine(Data, "assets");
		AnswerTexts("ERROR_TIMEOUT", "Could not reach the server.", "ERROR_RETRY", "Retry", "ERROR_GIVEUP", "Back to title");
		File.Move(Path.Combine(assets, "AssetVersions"), Path.Combine(Data, "AssetVersions"));
		File.Move(Path.Combine(assets, "MasterData"), Path.Combine(Data, "MasterData"));
		Host.LoadScene("Title");

		// The asset versions are missing: the login stops at them, before the texts, with the retry dialog.
		Assert.Equal(new[] { "/sessions/checkversion", "/assets/AssetVersions" }, Sent());
		Assert.Contains(Host.Labels(), label => label.Key.EndsWith("Yes No Dialog UI(Clone)/rightWideYesButton"));

		// Retrying logs in again, up to the missing master data.
		File.Move(Path.Combine(Data, "AssetVersions"), Path.Combine(assets, "AssetVersions"));
		Host.Server.ClearRequests();
		Host.Act("call:Yes No Dialog UI(Clone).OnYesClick");
		Assert.Equal(new[] { "/sessions/checkversion", "/assets/AssetVersions", "/login/login", "/assets/TextData", "/assets/MasterData" }, Sent());
		Assert.Equal(new[] { "Retry", "Back to title", "Could not reach the server." },
			new[] { "rightWideYesButton", "leftWideNoButton", "message" }.Select(name => Label("Yes No Dialog UI(Clone)/" + name)));

		// Back on the title, the login runs once more and ends.
		File.Move(Path.Combine(Data, "MasterData"), Path.Combine(assets, "MasterData"));
		Host.Server.ClearRequests();
		Host.Act("call:Yes No Dialog UI(Clone).OnNoClick");
		Assert.Equal(new[] { "/sessions/checkversion", "/assets/AssetVersions", "/login/login", "/assets/TextData", "/assets/MasterData",
			"/assets/PlayerParamMaster", "/features/enabled", "/sns/gamelogin" }, Sent().Take(8));
		Assert.DoesNotContain(Host.Labels(), label => label.Key.Contains("Yes No Dialog UI"));
	}

	[Fact]
	public void AFailedSnsLoginOrAGoogleAccountWithoutACharacterYetLeavesTheLoginDone()
	{
		AnswerLogin();
		Answer("sns/gamelogin", "{\"rpcError\":{\"errorType\":\"RETENTION\",\"code\":500,\"message\":\"SNS down\"}}");
		string errors = ErrorsDuring(() =>
		{
			Host.LoadScene("Title");
			Assert.Equal("/sns/gamelogin", Sent().Last());

			// The device's account is linked to Google, and the user has not made a character yet.
			Answer("sns/gamelogin", "{\"loginId\":\"g12345\"}");
			Answer("login/login", "{\"token\":\"t2\",\"userInfo\":{\"id\":1,\"tutorialStep\":0}}");
			Host.Server.ClearRequests();
			Host.LoadScene("Title");
		});
		Assert.DoesNotContain("Exception", errors);
		Assert.Contains(Host.Server.Requests, r => r.Path == "/login/login" && r.Json.Contains("_12345"));
		Assert.Equal("t2", WebAPIManager.GetInstance().WebAPI.Interface.SessionToken);
	}
}
