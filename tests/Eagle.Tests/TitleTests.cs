using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class TitleTests : GameFixture
{
	private void AnswerLogin()
	{
		Answer("sessions/checkversion", "{\"apiUrl\":\"{BASE_URL}\",\"assetUrl\":\"{BASE_URL}/assets\"}");
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":700},\"characterInfo\":{\"id\":2,\"name\":\"Golfer\"}}");
		Answer("sns/gamelogin", "{\"loginId\":\"0\"}");
		Answer("features/enabled", "{\"features\":[]}");
		Answer("sessions/gamestart", "{}");
		Answer("assets/AssetVersions", "{\"$type\":\"AssetVersions\",\"versions\":[]}");
		Answer("assets/TextData", "{\"$type\":\"TextDataAsset\",\"textDataList\":[{\"key\":\"ERROR_DIALOG_TITLE\",\"value\":\"Error\"}]}");
		Answer("assets/MasterData", "{\"$type\":\"MasterDataAsset\"}");
		Answer("assets/PlayerParamMaster", "{\"$type\":\"PlayerParamMasterAsset\",\"powerParamList\":[{\"level\":1}],\"spinParamList\":[{\"level\":1}],\"stabilityParamList\":[{\"level\":1}],\"skillParamList\":[{\"level\":1}]}");
		foreach (var asset in Directory.GetFiles(Path.Combine(Data, "assets")))
		{
			File.Move(asset, Path.ChangeExtension(asset, null));
		}
	}

	private string[] Sent()
	{
		return Host.Server.Requests.Select(r => r.Path).ToArray();
	}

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
