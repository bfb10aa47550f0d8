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
}
