/*
 * Holds game-wide static settings and the user list, reading saved values from PlayerPrefs when
 * the type is first used. Setters clamp values to valid ranges. Volume and Lang write back to
 * PlayerPrefs at once, but Quality and Resolution do not. Resolutions, Quality and Users are
 * loaded lazily on first read.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class Game {
	private static int _resolution = PlayerPrefs.GetInt("Resolution");

	private static Resolution[] _resolutions = null;
	private static int _quality = -1;
	/// <summary>
	/// Any stored value of 1 or more counts as windowed.
	/// </summary>
	public static bool windowed = Mathf.Clamp01(PlayerPrefs.GetInt("windowed"))==1;
	private static int _volume = PlayerPrefs.GetInt("Volume", 10);
	private static int _lang = PlayerPrefs.GetInt("lang");
	/// <summary>
	/// The starting value is the highest level, MaxLevel.
	/// </summary>
	private static int _levelSelected = 3;
	
	private static List<User> _users = null;
	public static int selectedUser = -1;
	private const int MinWidth = 1024;
	private const int MinHeight = 768;
	
	public const int MaxLevel = 3;
	public const int NumLevels = 4;
	
	public static int Resolution {
		get {
			// The index is clamped again on read because the saved value may exceed the
			// resolutions available on this screen.
			_resolution = Mathf.Clamp(_resolution, 0, Resolutions.Length - 1);
			return _resolution; 
		}
		set {
			_resolution = Mathf.Clamp(value, 0, Resolutions.Length - 1);
		}
	}
	
	public static Resolution[] Resolutions {
		get {
			if (_resolutions == null) {
				List<Resolution> tmpResolutions = new List<Resolution>();
				for (int i = 0; i < Screen.resolutions.Length; i++) {
					// In the Windows editor every resolution is kept; elsewhere only those at
					// least 1024 by 768 are.
					if (Application.platform == RuntimePlatform.WindowsEditor ||
						Screen.resolutions[i].width >= MinWidth && 
						Screen.resolutions[i].height >= MinHeight) {
						tmpResolutions.Add(Screen.resolutions[i]);
					}
				}
				_resolutions = tmpResolutions.ToArray();
			}
			return _resolutions;
		}
	}
	
	public static int Quality {
		get {
			if (_quality == -1) {
				// The first read loads the saved level, defaulting to 3, through the setter so it
				// is also applied to QualitySettings.
				Quality = PlayerPrefs.GetInt("Quality", 3);
			}
			return _quality;
		}
		set {
			_quality = Mathf.Clamp(value, 0, 5);
	    	switch (_quality){
	    	    case 0: 
				QualitySettings.currentLevel = QualityLevel.Fastest; break;
	    	    case 1: 
				QualitySettings.currentLevel = QualityLevel.Fast; break;
	    	    case 2: 
				QualitySettings.currentLevel = QualityLevel.Simple; break;
	    	    case 3: 
				QualitySettings.currentLevel = QualityLevel.Good;break;
	    	    case 4: 
				QualitySettings.currentLevel = QualityLevel.Beautiful;break;
	    	    case 5: 
				QualitySettings.currentLevel = QualityLevel.Fantastic;break;
	    	}
	    }
	}
	
	public static int Volume {
		get {
			return _volume;
		}
		set {
			_volume = Mathf.Clamp(value, 0, 10);
			PlayerPrefs.SetInt("Volume", _volume);
		}
	}
	
	public static int Lang {
		get {
			return _lang;
		}
		set {
			_lang = value;
			PlayerPrefs.SetInt("lang", _lang);	
		}
	}
	
	public static int levelSelected {
		get {
			return _levelSelected;
		}
		set {
			_levelSelected = Mathf.Clamp(value, 0, MaxLevel);
		}
	}
	
	public static List<User> Users	{
		get { 
			if (_users == null){
				_users = UserCollection.Load();
			}
			return _users;
		}
	}
	
	public static User User	{
		get {
			// An out-of-range index, including the initial -1, falls back to the first user, or to
			// null if no users exist.
			if (selectedUser < 0 || selectedUser >= Users.Count)
				return Users.Count > 0 ? Users[0] : null;
		
			return Users[selectedUser];
		}
	}
}
