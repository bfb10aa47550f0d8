using System;
using System.Collections;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Player;
using UnityEngine;

/// <summary>A test's game: the Player's host on a data folder of the test's own, and a way to run a coroutine.</summary>
public class GameFixture : IDisposable
{
	public readonly string Data = Path.Combine(Path.GetTempPath(), "eagle-test-" + Guid.NewGuid().ToString("N"));
	public readonly Host Host;

	public GameFixture()
	{
		Directory.CreateDirectory(Data);
		Host = new Host(Data);
	}

	/// <summary>Writes the server's answer to an API path (e.g. "sessions/checkversion").</summary>
	public void Answer(string apiPath, string json)
	{
		string file = Path.Combine(Data, apiPath + ".json");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllText(file, json);
	}

	/// <summary>The server's answers for the title's login; masterData is the master data asset's JSON.</summary>
	public void AnswerLogin(string masterData = "{\"$type\":\"MasterDataAsset\"}")
	{
		Answer("sessions/checkversion", "{\"apiUrl\":\"{BASE_URL}\",\"assetUrl\":\"{BASE_URL}/assets\"}");
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":700},\"characterInfo\":{\"id\":2,\"name\":\"Golfer\"}}");
		Answer("sns/gamelogin", "{\"loginId\":\"0\"}");
		Answer("features/enabled", "{\"features\":[]}");
		Answer("sessions/gamestart", "{}");
		Answer("assets/AssetVersions", "{\"$type\":\"AssetVersions\",\"versions\":[]}");
		Answer("assets/MasterData", masterData);
		Answer("assets/PlayerParamMaster", "{\"$type\":\"PlayerParamMasterAsset\",\"powerParamList\":[{\"level\":1}],\"spinParamList\":[{\"level\":1}],\"stabilityParamList\":[{\"level\":1}],\"skillParamList\":[{\"level\":1}]}");
		foreach (var asset in Directory.GetFiles(Path.Combine(Data, "assets")))
		{
			File.Move(asset, Path.ChangeExtension(asset, null));
		}
		AnswerTexts();
	}

	/// <summary>The text data the login downloads (after AnswerLogin): the error dialog's title and the given texts, as key, text, key, text ...</summary>
	public void AnswerTexts(params string[] keysAndTexts)
	{
		var list = new JArray(new JObject { { "key", "ERROR_DIALOG_TITLE" }, { "value", "Error" } });
		for (int i = 0; i < keysAndTexts.Length; i += 2)
		{
			list.Add(new JObject { { "key", keysAndTexts[i] }, { "value", keysAndTexts[i + 1] } });
		}
		File.WriteAllText(Path.Combine(Data, "assets", "TextData"), new JObject { { "$type", "TextDataAsset" }, { "textDataList", list } }.ToString());
	}

	/// <summary>Logs in on the title, as the player does, then opens a scene.</summary>
	public void StartAt(string scene)
	{
		Host.LoadScene("Title");
		Host.Server.ClearRequests();
		Host.LoadScene(scene);
	}

	/// <summary>The paths the game posted or fetched, in order.</summary>
	protected string[] Sent()
	{
		return Host.Server.Requests.Select(r => r.Path).ToArray();
	}

	/// <summary>The text of the first active label whose path ends with pathEnd.</summary>
	protected string Label(string pathEnd)
	{
		return Host.Labels().First(label => label.Key.EndsWith(pathEnd)).Value;
	}

	/// <summary>What the game wrote to the standard error (its logged exceptions) while act ran.</summary>
	protected static string ErrorsDuring(Action act)
	{
		var errors = new StringWriter();
		var standardError = Console.Error;
		Console.SetError(errors);
		try
		{
			act();
		}
		finally
		{
			Console.SetError(standardError);
		}
		return errors.ToString();
	}

	public void Run(IEnumerator routine)
	{
		new GameObject("runner").AddComponent<Runner>().StartCoroutine(routine);
		Engine.RunUntilIdle(600);
	}

	public void Dispose()
	{
		Host.Dispose();
		Directory.Delete(Data, true);
	}

	private class Runner : MonoBehaviour
	{
	}
}
