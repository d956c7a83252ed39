// The start: plays Unity's player. Registers the scenes, loads "Menu" and runs the console player:
// after each command it prints the controls of the last frame, numbered, one a line.
// The start option --no-ar turns AR off (camera orbit mode).
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.AR = Array.IndexOf(args, "--no-ar") < 0;
		Scenes.Register();
		Player.Load("Menu");
		Player.Frame();
		Player.Frame();
		Print();
		string line;
		while (Player.running && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "") continue;
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			if (command == "quit") break;
			if (!Run(command, rest))
			{
				Console.WriteLine("? " + line + "  (click N|TEXT, type N|NAME TEXT, hover N|TEXT, key KEYCODE, drag DX DY, scroll D, wait SECONDS, show MARKER, hide MARKER, quit)");
				continue;
			}
			if (command != "wait" && Player.running) Player.Frame();
			Print();
		}
	}

	static bool Run(string command, string rest)
	{
		string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float a, b;
		KeyCode key;
		switch (command)
		{
			case "click": return Player.Click(rest);
			case "hover": if (!Player.Hover(rest)) return false; Player.Frame(); return true;
			case "type":
				// The target is the longest run of words that names a control; the rest is the text.
				for (int k = words.Length; k > 0; k--)
					if (Player.Find(string.Join(" ", words, 0, k)) >= 0)
						return Player.Click(string.Join(" ", words, 0, k), string.Join(" ", words, k, words.Length - k));
				return false;
			case "key": if (!Enum.TryParse(rest, true, out key)) return false; Player.Key(key); return true;
			case "drag":
				if (words.Length != 2 || !float.TryParse(words[0], out a) || !float.TryParse(words[1], out b)) return false;
				Player.Drag(a, b);
				return true;
			case "scroll": if (!float.TryParse(rest, out a)) return false; Player.Scroll(a); return true;
			case "wait": if (!float.TryParse(rest, out a)) return false; Player.Wait(a); return true;
			case "show": Marker.Show(rest); Player.Frame(); return true;
			case "hide": Marker.Hide(rest); Player.Frame(); return true;
		}
		return false;
	}

	static void Print()
	{
		if (!Player.running) return;
		Console.WriteLine("== " + Player.scene + " ==");
		for (int i = 0; i < Player.controls.Count; i++) Console.WriteLine(i + ": " + Player.controls[i]);
	}
}
