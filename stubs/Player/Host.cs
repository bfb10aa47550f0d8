// The start (DESIGN.md): does the Unity player's part for the Player and the tests: starts the game server stand-in on a
// data folder, points the engine stand-in at the game's resources and a PlayerPrefs folder, registers the scene table,
// loads scenes, acts as the player's touches, and describes what the game shows and sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Player
{
	public class Host : IDisposable
	{
		// Each scene that SceneSelector loads, with the first commit's root class of that scene, by name.
		public static readonly Dictionary<string, string[]> SceneRoots = new Dictionary<string, string[]> {
			{ "Title", new[] { "TitleController" } },
			{ "MainMenu", new[] { "MainMenuHUD" } },
			{ "Error", new[] { "ErrorController" } },
		};

		public GameServer.Server Server { get; private set; }

		public Host(string dataDir)
		{
			Server = new GameServer.Server(dataDir);
			Server.Start();
			Engine.Reset();
			Engine.ProjectRoot = FindSource();
			Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "eagle-player-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Engine.PersistentDataPath);
			// The game's settings name the server on 127.0.0.1:8080: point them at this server's port.
			var urls = UrlManager.Instance.textDictionary;
			foreach (var key in urls.Keys.ToList())
			{
				urls[key] = urls[key].Replace("http://127.0.0.1:8080", Server.BaseUrl);
			}
			var game = typeof(Eagle.SharedObjectManager).Assembly;
			Engine.Scenes.Clear();
			foreach (var scene in SceneRoots)
			{
				// A scene whose root class is not in the build yet opens empty.
				Engine.Scenes[scene.Key] = scene.Value.Select(name => game.GetType(name)).Where(t => t != null).ToArray();
			}
		}

		/// <summary>The folder src/ of this checkout, where the game's resources lie.</summary>
		public static string FindSource()
		{
			for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
			{
				if (File.Exists(Path.Combine(dir.FullName, "src", "Eagle.csproj")))
				{
					return Path.Combine(dir.FullName, "src");
				}
			}
			throw new DirectoryNotFoundException("src/Eagle.csproj not found above " + AppContext.BaseDirectory);
		}

		public void LoadScene(string name)
		{
			Application.LoadLevel(name);
			Engine.RunUntilIdle(600);
		}

		/// <summary>Runs one action: click:NAME, press:NAME, type:NAME=TEXT, call:NAME.Method[=arg], wait:N, scene:NAME.</summary>
		public void Act(string action)
		{
			int colon = action.IndexOf(':');
			string verb = colon < 0 ? action : action.Substring(0, colon);
			string arg = colon < 0 ? string.Empty : action.Substring(colon + 1);
			switch (verb)
			{
			case "click":
				UICamera.Click(Find(arg));
				break;
			case "press":
				UICamera.Press(Find(arg));
				break;
			case "type":
				int eq = arg.IndexOf('=');
				Find(arg.Substring(0, eq)).GetComponent<UIInput>().value = arg.Substring(eq + 1);
				break;
			case "call":
				int dot = arg.LastIndexOf('.');
				string method = arg.Substring(dot + 1);
				string value = null;
				int set = method.IndexOf('=');
				if (set >= 0)
				{
					value = method.Substring(set + 1);
					method = method.Substring(0, set);
				}
				var target = Find(arg.Substring(0, dot));
				if (value == null)
				{
					target.SendMessage(method);
				}
				else
				{
					target.SendMessage(method, value);
				}
				break;
			case "wait":
				for (int i = int.Parse(arg); i > 0; i--)
				{
					Engine.Step();
				}
				return;
			case "scene":
				Application.LoadLevel(arg);
				break;
			default:
				throw new ArgumentException("unknown action " + action);
			}
			Engine.RunUntilIdle(600);
		}

		/// <summary>The active GameObject whose name or path ends with name.</summary>
		public GameObject Find(string name)
		{
			var found = Engine.RootObjects().SelectMany(Tree).FirstOrDefault(go => go.activeInHierarchy
				&& (go.name == name || PathOf(go).EndsWith("/" + name)));
			if (found == null)
			{
				throw new ArgumentException("no active object " + name);
			}
			return found;
		}

		private static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform)
			{
				foreach (var go in Tree(child.gameObject))
				{
					yield return go;
				}
			}
		}

		private static string PathOf(GameObject go)
		{
			var parent = go.transform.parent;
			return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
		}

		/// <summary>The active labels, with their paths, by which a person reads the screen.</summary>
		public IEnumerable<KeyValuePair<string, string>> Labels()
		{
			return Engine.RootObjects().SelectMany(Tree).Where(go => go.activeInHierarchy)
				.SelectMany(go => go.GetComponents<UILabel>()).Where(l => l.enabled)
				.Select(l => new KeyValuePair<string, string>(PathOf(l.gameObject), l.text));
		}

		public string Describe()
		{
			var text = new StringBuilder();
			text.AppendLine("scene: " + Application.loadedLevelName);
			foreach (var label in Labels())
			{
				text.AppendLine("  label " + label.Key + ": " + label.Value);
			}
			foreach (var request in Server.Requests)
			{
				text.AppendLine("  request " + request);
			}
			Server.ClearRequests();
			return text.ToString();
		}

		public void Dispose()
		{
			Engine.Reset();
			Server.Dispose();
		}
	}
}
