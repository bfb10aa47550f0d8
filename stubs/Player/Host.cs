// The start (DESIGN.md): does the Unity player's part for the Player and the tests: starts the game server stand-in on a
// data folder, points the engine stand-in at the game's resources and a PlayerPrefs folder, registers the scene table,
// loads scenes, acts as the player's touches, and describes what the game shows and sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Player
{
	public class Host : IDisposable
	{
		// Each scene that SceneSelector loads, with the first commit's root class of that scene, by name.
		public static readonly Dictionary<string, string[]> SceneRoots = new Dictionary<string, string[]> {
			{ "Title", new[] { "TitleController", "GoogleLoginButton", "FacebookLoginButton" } },
			{ "MainMenu", new[] { "MainMenuHUD", "CarouselBanner" } },
			{ "Error", new[] { "ErrorController" } },
			{ "GolfCourse", new[] { "GolfCourseController" } },
			{ "Gacha", new[] { "GachaHUD" } },
			{ "GachaResult", new[] { "GachaPerformanceController", "GachaResultHUD" } },
			{ "PresentBox", new[] { "PresentBoxHUD" } },
			{ "CourseSelect", new[] { "CourseSelectHUD" } },
			{ "HoleSelect", new[] { "HoleSelectHUD" } },
			{ "SinglePlayResult", new[] { "SinglePlayResultController" } },
			{ "LockerRoom", new string[0] },
			{ "VisualLockerRoom", new[] { "VisualLockerHUD" } },
			{ "Closet", new string[0] },
			{ "TradeShop", new[] { "TradeShopHUD" } },
			{ "Guild", new string[0] },
			{ "TeamEvent", new[] { "TeamEventHUD" } },
			{ "Trial", new string[0] },
			{ "TrialEvent", new string[0] },
			{ "Event", new[] { "EventHUDRoot", "EventHUD" } },
			{ "Nightmare", new[] { "NightmareHUD" } },
			{ "NightmareBreak", new[] { "NightmareHUD" } },
			{ "ReplayHoleSetSelect", new string[0] },
			{ "ReplayBattleMatching", new[] { "ReplayBattleMatchingHUD" } },
			{ "ReplayBattleSeason2", new string[0] },
			{ "Option", new[] { "OptionHUD", "CacheClearButton", "DataClearButton", "ShowAchievementsButton", "WelsazaMenu", "WelsazaLogin" } },
			{ "Activation", new[] { "ActivationController", "GoogleActivate", "FacebookLoginActivationButton" } },
			{ "CodeInput", new string[0] },
			{ "Composition", new[] { "Composition2ItemLoader" } },
			{ "Ranking", new[] { "RankingHUD" } },
			{ "RankingDetails", new string[0] },
		};

		// What a scene holds besides its roots' serialized fields, as "PARENT_PATH<RESOURCE": the Resources prefab (a JSON
		// {"$type": ...}) instantiated under the scene object at PARENT_PATH, e.g. the gacha machines placed in GachaHUD's grid;
		// a list field of the parent's components that holds such components (as BoxGachaDetail's rarityList) lists it, and a field
		// of the prefab that its filling gave a child of its own takes the component of that type above, as the scene's reference.
		public static readonly Dictionary<string, string[]> SceneContent = new Dictionary<string, string[]> {
			{ "Gacha", new[] { "GachaHUD/gachaPanel<Scenes/Gacha/GachaGrid", "GachaHUD/gachaPanel/GachaGrid<Scenes/Gacha/NormalGacha@35,0",
				"GachaHUD/gachaPanel/GachaGrid<Scenes/Gacha/RareGacha@235,0", "GachaHUD/gachaPanel/GachaGrid<Scenes/Gacha/BoxGacha@435,0", "BoxGacha<Scenes/Gacha/BoxRarity5", "BoxGacha<Scenes/Gacha/BoxRarity3",
				"BoxGacha/boxGachaDetail<Scenes/Gacha/BoxSeries5", "BoxGacha/boxGachaDetail<Scenes/Gacha/BoxSeries3",
				"BoxGacha/boxGachaDetail<Scenes/Gacha/BoxGachaResetButton" } },
			{ "CourseSelect", new[] { "CourseSelectHUD<Scenes/CourseSelect/Course1", "CourseSelectHUD/Course1<Scenes/CourseSelect/HoleLockButton",
				"CourseSelectHUD<Scenes/CourseSelect/Course2", "CourseSelectHUD/Course2<Scenes/CourseSelect/HoleLockButton" } },
			{ "HoleSelect", new[] { "HoleSelectHUD/normalHoleRoot<Scenes/HoleSelect/HoleIconRoot",
				"HoleSelectHUD/normalHoleRoot/HoleIconRoot<Scenes/HoleSelect/Hole1", "HoleSelectHUD/normalHoleRoot/HoleIconRoot/Hole1<Scenes/CourseSelect/HoleLockButton",
				"HoleSelectHUD/normalHoleRoot/HoleIconRoot<Scenes/HoleSelect/Hole2", "HoleSelectHUD/normalHoleRoot/HoleIconRoot/Hole2<Scenes/CourseSelect/HoleLockButton", "HoleSelectHUD<Scenes/HoleSelect/ComboTimeBanner",
				"HoleSelectHUD/hardHoleRoot<Scenes/HoleSelect/HoleIconRoot", "HoleSelectHUD/hardHoleRoot/HoleIconRoot<Scenes/HoleSelect/Hole1",
				"HoleSelectHUD/hardHoleRoot/HoleIconRoot/Hole1<Scenes/CourseSelect/HoleLockButton", "HoleSelectHUD/hardHoleRoot/HoleIconRoot<Scenes/HoleSelect/Hole2",
				"HoleSelectHUD/hardHoleRoot/HoleIconRoot/Hole2<Scenes/CourseSelect/HoleLockButton", "HoleSelectHUD/hardHoleRoot/HoleIconRoot<Scenes/HoleSelect/HardHole1",
				"HoleSelectHUD/hardHoleRoot/HoleIconRoot/HardHole1<Scenes/CourseSelect/HoleLockButton" } },
			{ "SinglePlayResult", new[] { "^<Scenes/SinglePlayResult/SinglePlayResult" } },
			{ "Ranking", new[] { "RankingHUD/camera2D<Scenes/Ranking/RankingTop" } },
			{ "RankingDetails", new[] { "<Scenes/RankingDetails/RankingDetailsHUD" } },
			{ "Guild", new[] { "<Scenes/Guild/TeamHUD" } },
			{ "Trial", new[] { "<Scenes/Trial/TrialHUD", "TrialHUD/mapDraggablePanel<Scenes/Trial/Stage1>TrialHUD", "TrialHUD/mapDraggablePanel<Scenes/Trial/Stage2>TrialHUD",
				"TrialHUD/mapDraggablePanel<Scenes/Trial/Stage3>TrialHUD", "TrialHUD/holeDetailDialog<Scenes/Trial/RankingLabel1",
				"TrialHUD/holeDetailDialog<Scenes/Trial/RankingLabel2" } },
			{ "TrialEvent", new[] { "<Scenes/TrialEvent/TrialHUD", "TrialHUD/mapDraggablePanel<Scenes/Trial/Stage1>TrialHUD",
				"TrialHUD/mapDraggablePanel<Scenes/Trial/Stage2>TrialHUD", "TrialHUD/mapDraggablePanel<Scenes/Trial/Stage3>TrialHUD",
				"TrialHUD/holeDetailDialog<Scenes/Trial/RankingLabel1", "TrialHUD/holeDetailDialog<Scenes/Trial/RankingLabel2" } },
			{ "Title", new[] { "TitleController/versionLabel<Scenes/Title/VersionLabel", "<Scenes/Title/UI Root (2D)" } },
			{ "LockerRoom", new[] { "<Scenes/LockerRoom/NewLockerHUD", "NewLockerHUD/mainMenuPanel<Scenes/LockerRoom/HEAD" } },
			{ "Closet", new[] { "<Scenes/Closet/ClosetHUD" } },
			{ "VisualLockerRoom", new[] { "VisualLockerHUD<Scenes/LockerRoom/HEAD" } },
			{ "MainMenu", new[] { "^<Scenes/MainMenu/MainMenuController", "^MainMenuController/avatarList/avatarLocatorRoot<Scenes/MainMenu/Avatar Locator 1",
				"^MainMenuController/avatarList/avatarLocatorRoot<Scenes/MainMenu/Avatar Locator 2", "MainMenuHUD/encountButton<Scenes/MainMenu/EncountButton" } },
			{ "TeamEvent", new[] { "TeamEventHUD<Scenes/TeamEvent/UI Camera", "TeamEventHUD/UI Camera<Scenes/TeamEvent/TeamEventMemberRanking",
				"TeamEventHUD<Scenes/TeamEvent/PpReward", "TeamEventHUD<Scenes/TeamEvent/TepReward" } },
			{ "Nightmare", new[] { "NightmareHUD/topRoot<Scenes/Nightmare/Stage1Button", "NightmareHUD/topRoot<Scenes/Nightmare/Stage2Button" } },
			{ "Option", new[] { "OptionHUD<UIs/BaseUIs/LoadSceneBaseUIs", "<Scenes/Option/BGM Volume", "BGM Volume<Scenes/Option/Volume Level", "BGM Volume<Scenes/Option/Volume Level",
				"BGM Volume<Scenes/Option/Volume Level", "<Scenes/Option/SE Volume", "SE Volume<Scenes/Option/Volume Level",
				"SE Volume<Scenes/Option/Volume Level", "SE Volume<Scenes/Option/Volume Level" } },
			{ "ReplayBattleMatching", new[] { "^<Scenes/ReplayBattleMatching/Avatar", "^Avatar<Scenes/ReplayBattleMatching/Player",
				"^Avatar<Scenes/ReplayBattleMatching/Enemy", "^Avatar/Player<Scenes/ReplayBattleMatching/Avatar Model",
				"^Avatar/Enemy<Scenes/ReplayBattleMatching/Avatar Model" } },
			{ "CodeInput", new[] { "<Scenes/CodeInput/CodeInputHUD" } },
			{ "ReplayBattleSeason2", new[] { "<Scenes/ReplayBattleSeason2/ReplayBattleMatchingSeason2HUD" } },
			{ "Composition", new[] { "^<Scenes/Composition/Composition2HUD" } },
			{ "Activation", new[] { "ActivationController<UIs/BaseUIs/LoadSceneBaseUIs" } },
			{ "ReplayHoleSetSelect", new[] { "<Scenes/ReplayHoleSetSelect/ReplayHoleSetSelectHUD(Clone)" } },
			{ "GolfCourse", new[] { "<Scenes/GolfCourse/WindDisplay" } },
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
			// The game's settings (urls_dev.txt, the debug API endpoints) name the server on 127.0.0.1:8080: point them at this server's port.
			Engine.TextReplacements["http://127.0.0.1:8080"] = Server.BaseUrl;
			var game = typeof(Eagle.SharedObjectManager).Assembly;
			Engine.Scenes.Clear();
			foreach (var scene in SceneRoots)
			{
				// A scene whose root class is not in the build yet opens empty.
				// A root named "X(Clone)" is the instance of the prefab X that the scene holds: class X, named so.
				// Content marked "^" is placed before the roots wake (the roots' Awake looks for it): EarlyContentBuilder is built first.
				string[] placed;
				bool early = SceneContent.TryGetValue(scene.Key, out placed) && placed.Any(entry => entry.StartsWith("^"));
				Engine.Scenes[scene.Key] = (early ? new[] { typeof(EarlyContentBuilder) } : new Type[0])
					.Concat(scene.Value.Select(name => game.GetType(name.Replace("(Clone)", "")))).Where(t => t != null)
					.Concat(SceneContent.ContainsKey(scene.Key) || scene.Value.Any(name => name.EndsWith("(Clone)"))
						? new[] { typeof(ContentBuilder) } : new Type[0]).ToArray();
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
			// !ACTION acts and runs one frame only, as a quick touch does (a gauge that moves in Update goes on).
			bool quick = action.StartsWith("!");
			action = quick ? action.Substring(1) : action;
			int colon = action.IndexOf(':');
			string verb = colon < 0 ? action : action.Substring(0, colon);
			string arg = colon < 0 ? string.Empty : action.Substring(colon + 1);
			switch (verb)
			{
			case "click":
				UICamera.Click(Find(arg));
				break;
			case "press":
				int held = arg.IndexOf('=');
				if (held < 0)
				{
					UICamera.Press(Find(arg));
					break;
				}
				// press:NAME=FRAMES holds the touch for that many frames (a long press).
				var pressed = Find(arg.Substring(0, held));
				UICamera.currentTouch = new UICamera.MouseOrTouch { current = pressed, pressed = pressed };
				pressed.SendMessage("OnPress", true);
				Act("wait:" + arg.Substring(held + 1));
				pressed.SendMessage("OnPress", false);
				break;
			case "type":
				int eq = arg.IndexOf('=');
				Find(arg.Substring(0, eq)).GetComponent<UIInput>().value = arg.Substring(eq + 1);
				break;
			case "call":
				int set = arg.IndexOf('=');
				int dot = (set < 0 ? arg : arg.Substring(0, set)).LastIndexOf('.');
				string method = (set < 0 ? arg : arg.Substring(0, set)).Substring(dot + 1);
				string value = set < 0 ? null : arg.Substring(set + 1);
				var target = Find(arg.Substring(0, dot));
				if (value == null)
				{
					target.SendMessage(method);
				}
				else
				{
					// The argument as the receiver takes it (a bool, a number ...), as the editor's event would pass it.
					var parameter = target.GetComponents<MonoBehaviour>().SelectMany(c => c.GetType().GetMethods(
						BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)).Where(m => m.Name == method)
						.Select(m => m.GetParameters()).FirstOrDefault(ps => ps.Length == 1);
					target.SendMessage(method, parameter == null || parameter[0].ParameterType == typeof(string) ? value
						: parameter[0].ParameterType == typeof(GameObject) ? Find(value)
						: Convert.ChangeType(value, parameter[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture));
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
			if (quick)
			{
				Engine.Step();
				return;
			}
			Engine.RunUntilIdle(600);
		}

		/// <summary>The active GameObject whose name or path ends with name; NAME#N is the N-th of them (a list's row).</summary>
		public GameObject Find(string name)
		{
			int nth, hash = name.LastIndexOf('#');
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth) && nth > 0) name = name.Substring(0, hash);
			else nth = 1;
			var found = Engine.RootObjects().SelectMany(Tree).Where(go => go.activeInHierarchy
				&& (go.name == name || PathOf(go) == name || PathOf(go).EndsWith("/" + name))).Skip(nth - 1).FirstOrDefault();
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

		// Built last in a scene: places the scene's content (SceneContent) before the roots start, then goes.
		private class ContentBuilder : MonoBehaviour
		{
			protected virtual bool Early { get { return false; } }

			private void Awake()
			{
				// Every object of the scene is there before any of them wakes.
				Engine.Suspend();
				try
				{
					foreach (string root in SceneRoots[Application.loadedLevelName].Where(name => name.EndsWith("(Clone)") && !Early))
					{
						GameObject.Find(root.Replace("(Clone)", "")).name = root;
					}
					string[] content;
					foreach (string entry in (SceneContent.TryGetValue(Application.loadedLevelName, out content) ? content : new string[0])
						.Where(entry => entry.StartsWith("^") == Early))
					{
						string[] part = entry.TrimStart('^').Split('<');
						// RESOURCE>OWNER_PATH: the lists of the object at OWNER_PATH take it, not the parent's (as TrialHUD's stages in its scroll view).
						string[] listedBy = part[1].Split('>');
						// RESOURCE@X,Y: placed at that local position, as the scene's layout held it.
						string[] at = listedBy[0].Split('@');
						var prefab = (GameObject)Resources.Load(at[0].Replace("(Clone)", ""));
						var go = (GameObject)UnityEngine.Object.Instantiate(prefab);
						// RESOURCE(Clone): an instance that the scene made at run time keeps Instantiate's name.
						if (!at[0].EndsWith("(Clone)")) go.name = prefab.name;
						// An empty PARENT_PATH: the prefab is a root of the scene.
						// A parent that a root hid on waking (a button shown later) is found from that root.
						if (part[0].Length > 0) go.transform.parent = GameObject.Find(part[0]) != null ? GameObject.Find(part[0]).transform
							: GameObject.Find(part[0].Split('/')[0]).transform.Find(part[0].Substring(part[0].IndexOf('/') + 1));
						if (at.Length > 1) go.transform.localPosition = new Vector3(float.Parse(at[1].Split(',')[0]), float.Parse(at[1].Split(',')[1]), 0f);
						foreach (var own in go.GetComponents<MonoBehaviour>())
						{
							foreach (var field in own.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
							{
								var filled = field.GetValue(own) as Component;
								if (filled == null || filled.transform.parent != go.transform || filled.name != field.Name) continue;
								for (var x = go.transform.parent; x != null; x = x.parent)
								{
									var scene = x.GetComponents<Component>().FirstOrDefault(c => field.FieldType.IsInstanceOfType(c));
									if (scene == null) continue;
									field.SetValue(own, scene);
									Destroy(filled.gameObject);
									break;
								}
							}
						}
						var listOwner = listedBy.Length > 1 ? GameObject.Find(listedBy[1]).transform : go.transform.parent;
						foreach (var owner in listOwner == null ? new MonoBehaviour[0] : listOwner.GetComponents<MonoBehaviour>())
						{
							foreach (var field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
							{
								var list = field.GetValue(owner) as System.Collections.IList;
								var held = list != null && field.FieldType.IsGenericType ? go.GetComponents<Component>()
									.FirstOrDefault(c => field.FieldType.GetGenericArguments()[0] == c.GetType()) : null;
								if (held != null)
								{
									list.Add(held);
								}
							}
						}
					}
				}
				finally
				{
					Engine.Resume();
				}
				Destroy(gameObject);
			}
		}

		// Built first in a scene: places the content marked "^" before the roots wake, then goes.
		private class EarlyContentBuilder : ContentBuilder
		{
			protected override bool Early { get { return true; } }
		}

		public void Dispose()
		{
			Engine.Reset();
			Server.Dispose();
		}
	}
}
