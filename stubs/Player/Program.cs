// The start (DESIGN.md): dotnet run --project stubs/Player -- [--data DIR] [SCENE] [ACTION ...]
using System;
using System.Collections.Generic;
using System.IO;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var rest = new List<string>(args);
			string data = Path.Combine(Path.GetDirectoryName(Host.FindSource()), "stubs", "GameServer", "data");
			int at = rest.IndexOf("--data");
			if (at >= 0)
			{
				data = Path.GetFullPath(rest[at + 1]);
				rest.RemoveRange(at, 2);
			}
			string scene = "Title";
			if (rest.Count > 0 && !rest[0].Contains(":"))
			{
				scene = rest[0];
				rest.RemoveAt(0);
			}
			using (var host = new Host(data))
			{
				Console.WriteLine("game server at " + host.Server.BaseUrl + ", data " + data);
				host.LoadScene(scene);
				Console.Write(host.Describe());
				foreach (var action in rest)
				{
					Console.WriteLine("> " + action);
					host.Act(action);
					Console.Write(host.Describe());
				}
			}
			return 0;
		}
	}
}
