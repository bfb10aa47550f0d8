using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class CodeInputTests : GameFixture
{
	private void LogIn(string scene)
	{
		AnswerLogin("{\"$type\":\"MasterDataAsset\",\"levelDataList\":[{\"code\":1,\"level\":1},{\"code\":2,\"level\":2,\"experience\":100}]}");
		AnswerTexts("CODE_INPUT_TITLE_INVITE", "Invite Code", "CODE_INPUT_TITLE_SERIAL", "Serial Code",
			"CODE_INPUT_TITLE_PASS", "Watch Word", "CODE_INPUT_SUCCESS", "Sent to your present box.");
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":1000}," +
			"\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"level\":1,\"staminaRestoredAt\":\"2099-01-01 00:00:00\",\"presentItemCount\":2}}");
		Answer("features/enabled", "{\"features\":[{\"key\":\"SerialCodeOfAndroid\"},{\"key\":\"InviteCodeOfAndroid\"}]}");
		StartAt(scene);
	}

	[Fact]
	public void EachSubMenuEntryOpensItsModeAndASentCodeBringsTheResultAndThePresentCount()
	{
		LogIn("MainMenu");
		Answer("codes/passcode", "{\"success\":true,\"allPresentCount\":5}");

		foreach (var entry in new[] { "Serial Code:Serial Code", "Invite Code:Invite Code", "Watch Word Code:Watch Word" })
		{
			Host.LoadScene("MainMenu");
			Host.Act("call:Header UI(Clone).OnClickSubMenuButton");
			Host.Act("click:" + entry.Split(':')[0]);
			Assert.Equal(entry.Split(':')[1], Label("CodeInputHUD/titleLabel"));
		}

		Host.Act("type:codeInput=SPRING");
		Host.Act("click:sendButton");
		Assert.Equal("{\"characterId\":2,\"passCode\":\"SPRING\"}", Host.Server.Requests.Single(r => r.Path == "/codes/passcode").Json);
		Assert.Equal("Sent to your present box.", Label("Yes No Dialog UI(Clone)/message"));

		Host.Act("call:Header UI(Clone).OnPressReturnButton");
		Assert.Equal("5", Label("MainMenuHUD/presentItemCountLabel"));
	}

	[Fact]
	public void ARefusedCodeShowsTheServersError()
	{
		Answer("codes/serial", "{\"rpcError\":{\"errorType\":\"RETENTION\",\"code\":410,\"message\":\"This code has expired.\"}}");
		CodeInputHUD.Mode = CodeType.SERIAL;
		LogIn("CodeInput");

		Host.Act("type:codeInput=OLD-1");
		Host.Act("click:sendButton");
		Assert.Equal("This code has expired.", Label("Yes No Dialog UI(Clone)/message"));
		Assert.Equal("CodeInput", Application.loadedLevelName);
	}
}
