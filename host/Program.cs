// The start of BAKU-ROBO on the engine stand-in: loads Title, then runs the input lines
// (from the file named on the command line, else from standard input), one frame or more each.
using System;
using System.IO;

namespace BakuRobo.Host
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
			GameHost.Start();
			string line;
			while ((line = input.ReadLine()) != null) GameHost.Line(line);
			GameHost.Stop();
		}
	}
}
