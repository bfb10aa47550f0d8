// Stand-in for UnityEngine.Debug (Unity engine): the console log; errors and exceptions go to standard error.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { Console.Out.WriteLine(message); }

		public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + message); }

		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }

		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
	}
}
