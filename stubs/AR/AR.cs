// Stand-in for the AR/webcam plug-in. The webcams come from the WEBCAMS setting, each camera as
// "Name:640x480,320x240" and cameras separated by ';' (a camera with no mode: "Name:"). A Marker is
// seen while the player shows its card (Marker.Show / Marker.Hide, the console's show and hide).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class VideoCapture
{
	static string setting;
	static string[] names = new string[0];
	static string[][] modes = new string[0][];
	static int device = -1, mode = -1;

	static void Read()
	{
		string now = System.Environment.GetEnvironmentVariable("WEBCAMS") ?? "";
		if (now == setting) return;
		setting = now;
		List<string> n = new List<string>();
		List<string[]> m = new List<string[]>();
		foreach (string cam in now.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = cam.Split(':');
			n.Add(parts[0].Trim());
			m.Add(parts.Length > 1 ? parts[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : new string[0]);
		}
		names = n.ToArray();
		modes = m.ToArray();
		device = -1;
		Device = 0;
	}

	public static bool Initialized { get { Read(); return names.Length > 0; } }

	/// <summary>Kept within the cameras there are; a new device takes its first mode.</summary>
	public static int Device
	{
		get { Read(); return device; }
		set
		{
			Read();
			int d = names.Length == 0 ? -1 : Mathf.Clamp(value, 0, names.Length - 1);
			if (d == device) return;
			device = d;
			mode = d == -1 || modes[d].Length == 0 ? -1 : 0;
		}
	}

	public static int Mode
	{
		get { Read(); return mode; }
		set { Read(); if (device != -1 && modes[device].Length > 0) mode = Mathf.Clamp(value, 0, modes[device].Length - 1); }
	}

	public static string DeviceName { get { return Device == -1 ? "-" : names[device]; } }
	public static string ModeInfo { get { return Mode == -1 ? "-" : modes[device][mode].Trim(); } }
}

public class WebcamImage : MonoBehaviour
{
	public static bool flipH, flipV;
}

public class ARCamera3D : MonoBehaviour { }
public class ARCameraProjection : MonoBehaviour { }
public class ARTracker : MonoBehaviour { }

public static class ARTrackedCamera
{
	public static bool isVisible;
}

public class Marker : MonoBehaviour
{
	static readonly HashSet<string> shown = new HashSet<string>();

	public static void Show(string card) { shown.Add(card); }
	public static void Hide(string card) { shown.Remove(card); }

	/// <summary>A disabled marker is never seen.</summary>
	public bool isVisible { get { return enabled && gameObject.active && shown.Contains(name); } }
}
