// The example: the host's part and no more. It registers the scenes and prefabs, loads START, steps
// frames at real-time pace with the fixed delta and prints the labels and buttons that the GUI drew
// whenever they change. It ends on Application.Quit, at EMPTY, or after the seconds given as its first
// argument (default 30). Its page is not Kongregate's (Application.absoluteURL is ""), so KongSiteLock
// sends it to EMPTY on the first frame: that is the expected run.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		float seconds = 30f;
		if (args.Length > 0 && !float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			Console.Error.WriteLine("usage: dotnet run --project example [seconds]");
			return 2;
		}
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Application.LoadLevel("START");
		Host.Paced = true;
		Stopwatch clock = Stopwatch.StartNew();
		List<string> shown = new List<string>();
		while (true)
		{
			string level = Application.loadedLevelName;
			Host.Step();
			List<string> drawn = Drawn();
			if (!Same(drawn, shown))
			{
				Console.WriteLine("-- " + level + ", " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s:");
				foreach (string line in drawn)
				{
					Console.WriteLine(line);
				}
				shown = drawn;
			}
			if (Host.QuitRequested)
			{
				Console.WriteLine("The game quit (Application.Quit).");
				return 0;
			}
			if (Application.loadedLevelName == "EMPTY")
			{
				Console.WriteLine("Loaded EMPTY: KongSiteLock allows only chat.kongregate.com, and this page is \"" + Application.absoluteURL + "\".");
				return 0;
			}
			if (clock.Elapsed.TotalSeconds >= seconds)
			{
				Console.WriteLine("Stopped after " + seconds.ToString(CultureInfo.InvariantCulture) + " s in " + Application.loadedLevelName + ".");
				return 0;
			}
		}
	}

	// The labels and buttons of the last frame, one line each ("Label: text"), without empty texts or repeats.
	static List<string> Drawn()
	{
		List<string> lines = new List<string>();
		foreach (Host.Item item in Host.Drawn)
		{
			string line = item.Kind + ": " + item.Text;
			if (!string.IsNullOrEmpty(item.Text) && !lines.Contains(line))
			{
				lines.Add(line);
			}
		}
		return lines;
	}

	static bool Same(List<string> a, List<string> b)
	{
		if (a.Count != b.Count)
		{
			return false;
		}
		for (int i = 0; i < a.Count; i++)
		{
			if (a[i] != b[i])
			{
				return false;
			}
		}
		return true;
	}
}
