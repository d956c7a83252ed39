/*
 * Lists one button per level below the section header; levels above the user's highest reached
 * level show as labels with a restricted background. Without a camera device or capture mode, an
 * error popup replaces the list and its Continue button returns to the main menu. Level 0 opens
 * the in-game manual, any other level goes straight to loading. It overrides Section's body
 * methods and places buttons from its top coordinate.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[RequireComponent(typeof(AudioSource))]

public class LevelSelection : Section
{	
	string[] levelText;
	Rect[] levelButtons;
	const int windowWidth = 500;
	const int windowHeight = 240;
	
	[SerializeField] Texture2D avilableLevelTexture;
	[SerializeField] Texture2D restrictedLevelTexture;
	bool availableCamera;
	bool compatibleMode;
	[SerializeField] GUISkin popupSkin;
	Rect windowRect;
	string errorTitle;
	string errorDescription;
	
	protected override void DefineBodyContent ()
	{			
		Debug.Log ("Camera " + VideoCapture.Device + " Mode: "+ VideoCapture.Mode);
		// A value of -1 means no device or mode; a mode counts only when a device exists, so
		// compatibleMode implies availableCamera.
		availableCamera = VideoCapture.Device != -1;
		compatibleMode = availableCamera && VideoCapture.Mode != -1;
		
		levelText = new string [Game.NumLevels];
		for (int i = 0; i < levelText.Length; ++i) {
			levelText [i] = MultiLangManager.get ("Level") + " " + (i + 1);
		}
		// The popup names the first thing missing: no camera, otherwise no compatible mode.
		errorTitle = MultiLangManager.get (availableCamera?"No Mode Title":"No Camera Title");
		errorDescription = MultiLangManager.get (availableCamera?"No Mode Description":"No Camera Description");
	}
	
	protected override void DefineBodyContainers ()
	{
		levelButtons = new Rect [Game.NumLevels];
		for (int i = 0; i < levelButtons.Length; ++i) {
			// Buttons stack down from top one margin apart: with top 100, margin 10 and height 50,
			// i = 2 sits at y = 100 + 10 + 2 * 60 = 230.
			levelButtons [i] = new Rect ((Screen.width - MenuGUI.buttonWidth) / 2, top + MenuGUI.verticalMargin + i * (MenuGUI.verticalMargin + MenuGUI.buttonHeight), MenuGUI.buttonWidth, MenuGUI.buttonHeight);
		}
		windowRect = new Rect ((Screen.width - windowWidth) / 2, (Screen.height - windowHeight) / 2, windowWidth, windowHeight);
	}
	
	protected override void UpdateBodyContainers ()
	{
		for (int i = 0; i < levelButtons.Length; ++i) {
			levelButtons [i].x = (Screen.width - MenuGUI.buttonWidth) / 2;
			levelButtons [i].y = top + MenuGUI.verticalMargin + i * (MenuGUI.verticalMargin + MenuGUI.buttonHeight);
		}
		windowRect.x = (Screen.width - windowWidth) / 2;
		windowRect.y = (Screen.height - windowHeight) / 2;
	}
	
	protected override void DrawBody ()
	{
		// Because compatibleMode already needs a camera, this holds exactly when compatibleMode is
		// false.
		if (!availableCamera || !compatibleMode) {
			GUILayout.BeginArea (windowRect, errorTitle, popupSkin.window);
			GUILayout.BeginVertical ();
			GUILayout.Label (errorDescription, popupSkin.label);
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			if (GUILayout.Button (MultiLangManager.get ("Continue"), popupSkin.button)) {
				enabled = false;
				GetComponent<Init> ().enabled = true;
			}
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();
			GUILayout.EndVertical ();
			GUILayout.EndArea ();
		} else {
			for (int i = 0; i < levelButtons.Length; ++i) {
				// maxLevel is inclusive: levels 0 through maxLevel are playable.
				if (i <= Game.User.maxLevel) {
					// The click also checks the live VideoCapture.Device rather than only the
					// cached flag.
					if (GUI.Button (levelButtons [i], levelText [i], MenuGUI.Skin.button) && VideoCapture.Device != -1) {
						Game.levelSelected = i;
						// Level 0 opens ManualGame, whose final Play button then enables
						// LoadLevel.
						if (i == 0) {
							GetComponent<ManualGame> ().enabled = true;
						} else {
							GetComponent<LoadLevel> ().enabled = true;
						}
						enabled = false;
				}
			}else{
				// The shared skin's background is swapped for this one label, then set to
				// avilableLevelTexture, so every later button drawn with MenuGUI.Skin uses that
				// texture.
				MenuGUI.Skin.button.normal.background = restrictedLevelTexture;
				GUI.Label(levelButtons[i],levelText[i], MenuGUI.Skin.button);
				MenuGUI.Skin.button.normal.background = avilableLevelTexture;
			}
		}
		}
	}
}
