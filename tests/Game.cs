// Runs the start as a player does: the example program on its own PlayerPrefs file, fed typed lines.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

class Game
{
	/// <summary>
	/// Goes from the menu to Level1 by taps. "wait 2.1" runs about 105 frames of 0.02 s.
	/// </summary>
	public const string ToLevel1 = "tap Menu_Manager select_level_dialogue\ntap Menu_Manager level1_Button\ntap Menu_Manager load_level\nwait 2.1\n";

	public string Output;
	public Dictionary<string, string> Prefs;

	// prefs: saved PlayerPrefs, as `key=value` words.
	public static Game Play(string lines, string prefs = "")
	{
		string file = Path.GetTempFileName();
		// Each space-separated word becomes one key=value line, so values cannot hold spaces.
		File.WriteAllText(file, prefs.Replace(' ', '\n'));
		var start = new ProcessStartInfo("dotnet", "example.dll") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["PLAYERPREFS_FILE"] = file;
		using var process = Process.Start(start);
		process.StandardInput.Write(lines);
		// Closing input makes ReadLine give null, so the program ends and ReadToEnd returns.
		process.StandardInput.Close();
		var game = new Game { Output = process.StandardOutput.ReadToEnd() };
		process.WaitForExit();
		game.Prefs = File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
		File.Delete(file);
		return game;
	}

	// What each `show NAME` printed of that object, in order: its line and its components' lines.
	public List<string> Shown(string name)
	{
		var blocks = new List<string>();
		bool open = false;
		foreach (var line in Output.Split('\n'))
		{
			bool head = line.StartsWith(name + ": ");
			if (head)
				blocks.Add(line);
			else if (open && line.StartsWith("  "))
				blocks[^1] += "\n" + line;
			// A block runs on over the lines that start with two spaces right after its head line.
			open = head || (open && line.StartsWith("  "));
		}
		return blocks;
	}

	/// <summary>
	/// True only when the object is active in the hierarchy; being active under a hidden parent
	/// gives false.
	/// </summary>
	public bool Active(string name, int show = -1) => Block(name, show).StartsWith(name + ": active, position");

	public string Text(string name, int show = -1)
	{
		var block = Block(name, show);
		// 6 is the length of `text "`. The text runs to the last quote in the block.
		int at = block.IndexOf("text \"") + 6;
		return block.Substring(at, block.LastIndexOf('"') - at);
	}

	public string Block(string name, int show = -1)
	{
		var blocks = Shown(name);
		// A negative show counts from the end, so -1 is the last one.
		return blocks[show < 0 ? blocks.Count + show : show];
	}

	public int Count(string line) => Output.Split('\n').Count(l => l == line);
}
