// Test helper: starts the player on a fresh data folder, as a new start of the program would, and
// drives it the way the console player does.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A test fails when a script threw in any frame, as Unity would have logged it.</summary>
public abstract class PlayTest : System.IDisposable
{
	protected PlayTest() { Player.faults.Clear(); }
	public void Dispose() { Assert.Empty(Player.faults); }
}

static class Play
{
	public const string TwoCameras = "Cam A:640x480,320x240;Cam B:1280x720";
	public static string Data;

	static Play() { Scenes.Register(); }

	public static string L(string id) { return MultiLangManager.get(id); }

	/// <summary>A new start of the program: statics as at launch, a new data folder unless one is given.</summary>
	public static void Start(string cameras = TwoCameras, string data = null)
	{
		Data = data ?? Directory.CreateTempSubdirectory().FullName;
		System.Environment.SetEnvironmentVariable("GAME_DATA_PATH", Data);
		Static(typeof(PlayerPrefs), "file", null);
		System.Environment.SetEnvironmentVariable("WEBCAMS", "none:");
		int reset = VideoCapture.Device;
		System.Environment.SetEnvironmentVariable("WEBCAMS", cameras);
		foreach (string field in new[] { "_users", "_resolutions" }) Static(typeof(Game), field, null);
		Static(typeof(Game), "_quality", -1);
		Static(typeof(Game), "_lang", PlayerPrefs.GetInt("lang"));
		Static(typeof(Game), "_volume", PlayerPrefs.GetInt("Volume", 10));
		Static(typeof(Game), "_resolution", PlayerPrefs.GetInt("Resolution"));
		Game.windowed = PlayerPrefs.GetInt("windowed") == 1;
		Game.selectedUser = -1;
		Game.levelSelected = 3;
		Scenes.AR = true;
		Player.running = true;
		Player.Load("Menu");
		Frames(2);
	}

	static void Static(System.Type type, string field, object value)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
	}

	/// <summary>The game scene at a level, for a new user who has that level open.</summary>
	public static User Level(int level)
	{
		Start();
		User user = new User("ana", 12, "Soria");
		user.maxLevel = level;
		Game.selectedUser = 0;
		Game.levelSelected = level;
		Player.Load("Game");
		Frames(2);
		return user;
	}

	public static void Frames(int n) { for (int i = 0; i < n; i++) Player.Frame(); }

	public static void Click(string target, string text = null)
	{
		Assert.True(Player.Click(target, text), "no control " + target + " in: " + string.Join(", ", Player.controls));
		Player.Frame();
	}

	/// <summary>Clicks the n-th control (from 0) with this text.</summary>
	public static void Click(string text, int n)
	{
		Click(Player.controls.Select((c, i) => (c, i)).Where(x => x.c.text == text || x.c.name == text).ElementAt(n).i.ToString());
	}

	public static void Key(KeyCode key) { Player.Key(key); Player.Frame(); }

	/// <summary>Holds a card in front of the camera, then takes it away.</summary>
	public static void Card(string card)
	{
		Marker.Show(card);
		Frames(2);
		Marker.Hide(card);
		Frames(2);
	}

	public static bool Shows(string textOrName)
	{
		return Player.controls.Any(c => c.text == textOrName || c.name == textOrName);
	}

	public static bool Shows(string kind, string textOrName)
	{
		return Player.controls.Any(c => c.kind == kind && (c.text == textOrName || c.name == textOrName));
	}

	public static List<string> Buttons()
	{
		return Player.controls.Where(c => c.kind == "Button" && !string.IsNullOrEmpty(c.text)).Select(c => c.text).ToList();
	}

	public static Factor Factor(string name) { return Player.Find<Factor>(name); }
	public static Characteristic Characteristic(string name) { return Player.Find<Characteristic>(name); }
}
