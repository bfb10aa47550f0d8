// Stand-in for UnityEngine.Application (Unity engine): scene loading through Engine's scene table, the loaded scene's name, OpenURL.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get { return Engine.loadedLevel; } }

		// Loads at the end of the current frame (or at the start of the next Engine.Step when called between frames).
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void OpenURL(string url)
		{
			Engine.OpenedUrls.Add(url);
			Console.Out.WriteLine("OpenURL: " + url);
		}
	}
}
