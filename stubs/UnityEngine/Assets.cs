// Stand-in for the Unity engine: assets (textures, movies, text, audio clips) and Resources, which
// reads them from the Resources folder copied beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	/// <summary>Plays for its length in game time; a looping movie plays until stopped or paused.</summary>
	public class MovieTexture : Texture
	{
		readonly float length;
		float position, started;
		bool playing;
		public bool loop;
		public AudioClip audioClip { get; private set; }

		public MovieTexture(float length)
		{
			this.length = length;
			width = 640;
			height = 480;
			audioClip = new AudioClip("soundtrack", length);
		}

		public bool isPlaying
		{
			get
			{
				if (playing && !loop && Time.time - started >= length) Stop();
				return playing;
			}
		}

		public void Play()
		{
			if (isPlaying) return;
			started = Time.time - position;
			playing = true;
		}

		public void Pause()
		{
			if (isPlaying) position = Time.time - started;
			playing = false;
		}

		public void Stop()
		{
			playing = false;
			position = 0;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>A clip plays for its length in game time; one-shots play beside it.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float clipEnd = -1, shotsEnd = -1;

		public bool isPlaying
		{
			get { return loop && clipEnd >= 0 || Time.time < clipEnd || Time.time < shotsEnd; }
		}

		public void Play()
		{
			if (clip != null) clipEnd = Time.time + clip.length;
		}

		public void PlayOneShot(AudioClip shot)
		{
			if (shot != null) shotsEnd = Math.Max(shotsEnd, Time.time + shot.length);
		}

		public void Stop()
		{
			clipEnd = shotsEnd = -1;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>Assets loaded in one scene are let go when the next one loads, as Unity unloads unused assets.</summary>
		internal static void UnloadUnused() { loaded.Clear(); }

		public static Object Load(string path, Type type) { return Load(path); }

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".xml")) asset = new TextAsset { text = File.ReadAllText(file + ".xml") };
			else if (File.Exists(file + ".txt")) asset = new TextAsset { text = File.ReadAllText(file + ".txt") };
			else if (File.Exists(file + ".png"))
			{
				// A PNG's width and height are the big-endian words at bytes 16 and 20, in its IHDR chunk.
				byte[] head = new byte[24];
				using (FileStream fs = File.OpenRead(file + ".png")) fs.ReadExactly(head, 0, 24);
				asset = new Texture2D(BigEndian(head, 16), BigEndian(head, 20));
			}
			else if (File.Exists(file + ".movie"))
				asset = new MovieTexture(float.Parse(File.ReadAllText(file + ".movie"), System.Globalization.CultureInfo.InvariantCulture));
			else return null;
			asset.name = Path.GetFileName(path);
			loaded[path] = asset;
			return asset;
		}

		static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
	}
}
