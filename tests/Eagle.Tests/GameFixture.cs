using System;
using System.Collections;
using System.IO;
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
