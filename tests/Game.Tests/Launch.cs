using System;
using System.IO;
using BakuRobo.Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BakuRobo.Tests
{
	/// <summary>Starts the host as a fresh launch on a save file of the test's own.</summary>
	static class Launch
	{
		/// <summary>
		/// The save file of the latest At call; it stays the same across Restart.
		/// </summary>
		public static string Prefs;

		/// <summary>A first launch, or one on save data with these keys (int or string values).</summary>
		public static void Fresh(params (string key, object value)[] saved) => At("Title", saved);

		/// <summary>A launch that starts at the scene (the host's --scene), as a build starts at its first scene; each launch rewrites the run's one save file.</summary>
		public static void At(string scene, params (string key, object value)[] saved)
		{
			// The file is named by process id, so every test in this run writes the same file;
			// this is why parallel runs are turned off for the assembly.
			Prefs = Path.Combine(Path.GetTempPath(), "bakurobo-test-" + Environment.ProcessId + ".json");
			Environment.SetEnvironmentVariable("BAKUROBO_PREFS", Prefs);
			var data = new System.Collections.Generic.Dictionary<string, object>();
			// A later pair with the same key replaces an earlier one, so callers can override
			// defaults by putting their keys last.
			foreach (var (key, value) in saved) data[key] = value;
			File.WriteAllText(Prefs, System.Text.Json.JsonSerializer.Serialize(data));
			GameHost.Start(scene);
		}

		/// <summary>Quits and launches again on the same save file.</summary>
		public static void Restart()
		{
			// The save file is not rewritten, so whatever the previous launch saved carries into
			// the next one.
			GameHost.Stop();
			GameHost.Start();
		}

		public static void Lines(params string[] lines)
		{
			foreach (string l in lines) GameHost.Line(l);
		}

		/// <summary>Runs the lines and gives back what the program printed meanwhile.</summary>
		public static string Logged(params string[] lines)
		{
			var log = new StringWriter();
			// Console.Out is restored in finally, so a failing line does not leave later output
			// captured.
			TextWriter console = Console.Out;
			Console.SetOut(log);
			try { Lines(lines); }
			finally { Console.SetOut(console); }
			return log.ToString();
		}

		/// <summary>The text the label at the path shows.</summary>
		public static string Label(string path) => ((UILabel)GameObject.Find(path).GetComponent(typeof(UILabel))).text;
	}
}
