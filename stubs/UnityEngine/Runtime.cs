// Stand-in for the Unity engine: the player's runtime (Application, Screen, Time, Input, PlayerPrefs,
// QualitySettings, Debug) and, on the host side, Player, which loads the scenes that example/ registers,
// runs frames as Unity does and feeds them the player's input.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, LinuxPlayer }

	public class AsyncOperation { }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>The folder named by GAME_DATA_PATH, or a per-user folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = System.Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "marker-card-game");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) { Player.Request(name, false); }
		public static AsyncOperation LoadLevelAsync(string name) { Player.Request(name, true); return new AsyncOperation(); }
		public static void Quit() { Player.running = false; }
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen = true;
		/// <summary>The modes of a virtual display.</summary>
		public static Resolution[] resolutions = {
			new Resolution { width = 800, height = 600 }, new Resolution { width = 1024, height = 768 },
			new Resolution { width = 1280, height = 720 }, new Resolution { width = 1280, height = 1024 },
			new Resolution { width = 1920, height = 1080 } };

		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return Player.FrameTime; } }
	}

	public static class Input
	{
		internal static float mouseX, mouseY, wheel;
		internal static bool down, up;

		public static float GetAxis(string axis)
		{
			return axis == "Mouse X" ? mouseX : axis == "Mouse Y" ? mouseY : axis == "Mouse ScrollWheel" ? wheel : 0;
		}
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	/// <summary>Kept in a file in Application.persistentDataPath, written at each change.</summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (path == file) return values;
				file = path;
				values = new Dictionary<string, int>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						int eq = line.LastIndexOf('=');
						values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
					}
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return Values.TryGetValue(key, out v) ? v : defaultValue; }

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	/// <summary>
	/// Host side: plays Unity's part. Scenes are built by the functions registered by name; a frame runs
	/// Start, Update, LateUpdate and one OnGUI pass, and the player's input acts on the controls recorded
	/// in the previous frame.
	/// </summary>
	public static class Player
	{
		public const float FrameTime = 0.02f;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<GameObject> roots = new List<GameObject>();
		static bool building;
		static string requested;
		static bool requestedAsync;
		static int requestFrame, frame;
		static List<Control> recording = new List<Control>();
		static readonly Dictionary<string, int> seen = new Dictionary<string, int>();
		static string pressed, typed, hovered;
		static int pressedAt, hoveredAt;
		static Event key;

		public static bool running = true;
		public static string scene { get; private set; }
		/// <summary>The controls of the last frame, in draw order.</summary>
		public static List<Control> controls { get; private set; } = new List<Control>();
		public static readonly List<Exception> faults = new List<Exception>();

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		public static void Load(string name)
		{
			foreach (Behaviour b in Behaviours()) if (b.awake) b.Send("OnDestroy");
			roots = new List<GameObject>();
			Resources.UnloadUnused();
			requested = null;
			scene = name;
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (GameObject go in Objects()) Wake(go);
		}

		/// <summary>Makes a scene object an asset (a prefab): out of the scene, never woken.</summary>
		public static void MakeAsset(GameObject go) { roots.Remove(go); }

		/// <summary>The first component of the scene of this type (and name), active or not.</summary>
		public static T Find<T>(string name = null) where T : Component
		{
			foreach (GameObject go in Objects()) { T c = go.GetComponent<T>(); if (c != null && (name == null || go.name == name)) return c; }
			return null;
		}

		public static void Frame()
		{
			frame++;
			Time.time += FrameTime;
			List<Behaviour> all = Behaviours();
			foreach (Behaviour b in all) if (b.live && !b.started) { b.started = true; b.Send("Start"); }
			foreach (Behaviour b in all) if (b.live && b.started) b.Send("Update");
			foreach (Behaviour b in all) if (b.live && b.started) b.Send("LateUpdate");
			recording = new List<Control>();
			seen.Clear();
			GUI.tooltip = "";
			Event.current = key ?? new Event();
			foreach (Behaviour b in all) if (b.live && b.started) b.Send("OnGUI");
			controls = recording;
			Event.current = new Event();
			key = null;
			pressed = typed = null;
			Input.mouseX = Input.mouseY = Input.wheel = 0;
			Input.down = Input.up = false;
			if (requested != null && (!requestedAsync || frame > requestFrame + 1))
				Load(requested);
		}

		public static void Wait(float seconds)
		{
			for (float t = 0; t < seconds && running; t += FrameTime) Frame();
		}

		/// <summary>The index of the control whose text, or else whose name or tooltip, is target: a number is an index.</summary>
		public static int Find(string target)
		{
			int i;
			if (int.TryParse(target, out i)) return i >= 0 && i < controls.Count ? i : -1;
			i = controls.FindIndex(c => c.text == target);
			return i >= 0 ? i : controls.FindIndex(c => c.name == target || c.tooltip == target);
		}

		static int Occurrence(int index)
		{
			int n = 0;
			for (int i = 0; i < index; i++) if (controls[i].Key == controls[index].Key) n++;
			return n;
		}

		/// <summary>Moves the mouse over a control of the last frame and presses it; with text, types it there.</summary>
		public static bool Click(string target, string text = null)
		{
			if (!Hover(target)) return false;
			pressed = hovered;
			pressedAt = hoveredAt;
			typed = text;
			Frame();
			return true;
		}

		public static bool Hover(string target)
		{
			int i = Find(target);
			if (i < 0) return false;
			hovered = controls[i].Key;
			hoveredAt = Occurrence(i);
			return true;
		}

		public static void Key(KeyCode code)
		{
			key = new Event { type = EventType.KeyUp, keyCode = code };
			Frame();
		}

		public static void Drag(float dx, float dy)
		{
			Input.down = true;
			Input.mouseX = dx;
			Input.mouseY = dy;
			Frame();
			Input.up = true;
			Frame();
		}

		public static void Scroll(float delta)
		{
			Input.wheel = delta;
			Frame();
		}

		internal static bool Record(Control c)
		{
			int n;
			seen.TryGetValue(c.Key, out n);
			seen[c.Key] = n + 1;
			recording.Add(c);
			if (c.tooltip != null && c.Key == hovered && n == hoveredAt) GUI.tooltip = c.tooltip;
			return c.Key == pressed && n == pressedAt;
		}

		internal static string Typed(bool hit, string text) { return hit && typed != null ? typed : text; }

		internal static void Request(string name, bool async)
		{
			requested = name;
			requestedAsync = async;
			requestFrame = frame;
		}

		internal static void Fault(Exception e)
		{
			faults.Add(e);
			Console.Error.WriteLine(e);
		}

		internal static void AddRoot(GameObject go) { roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

		internal static void Appear(GameObject go)
		{
			roots.Add(go);
			foreach (Transform t in Tree(go.transform, new List<Transform>())) Wake(t.gameObject);
		}

		/// <summary>Awake, then OnEnable, for each component of an active scene object not yet woken.</summary>
		internal static void Wake(GameObject go)
		{
			if (building || !go.active || !InScene(go)) return;
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null || b.awake) continue;
				b.awake = true;
				b.Send("Awake");
				Refresh(b);
			}
		}

		static bool InScene(GameObject go)
		{
			Transform t = go.transform;
			while (t.parent != null) t = t.parent;
			return roots.Contains(t.gameObject);
		}

		/// <summary>OnEnable or OnDisable when a component's awake, enabled and active state changes.</summary>
		internal static void Refresh(Behaviour b)
		{
			if (b == null) return;
			bool live = b.awake && b.enabled && b.gameObject.active;
			if (live == b.live) return;
			b.live = live;
			b.Send(live ? "OnEnable" : "OnDisable");
		}

		static List<Transform> Tree(Transform t, List<Transform> list)
		{
			list.Add(t);
			foreach (Transform child in t.children) Tree(child, list);
			return list;
		}

		static List<GameObject> Objects()
		{
			List<Transform> list = new List<Transform>();
			foreach (GameObject root in roots) Tree(root.transform, list);
			return list.ConvertAll(t => t.gameObject);
		}

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in Objects()) foreach (Component c in go.components) if (c is Behaviour) list.Add((Behaviour)c);
			return list;
		}
	}
}
