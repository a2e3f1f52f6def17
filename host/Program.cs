// The start of BAKU-ROBO on the engine stand-in: loads Title (or the scene named by --scene, as a build
// starts at its first scene), then runs the input lines (from the file named on the command line, else
// from standard input), one frame or more each.
using System;
using System.Collections.Generic;
using System.IO;

namespace BakuRobo.Host
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			var rest = new List<string>(args);
			string scene = "Title";
			int at = rest.IndexOf("--scene");
			if (at >= 0 && at + 1 < rest.Count) { scene = rest[at + 1]; rest.RemoveRange(at, 2); }
			TextReader input = rest.Count > 0 ? new StreamReader(rest[0]) : Console.In;
			GameHost.Start(scene);
			string line;
			while ((line = input.ReadLine()) != null) GameHost.Line(line);
			GameHost.Stop();
		}
	}
}
