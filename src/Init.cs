/*
 * Main menu: a column of option buttons on the left quarter of the screen plus an exit button.
 * Start applies the saved resolution, windowed flag and volume and initializes localization before
 * building labels and layout. The option set depends on whether a user is selected, and each
 * option button enables the component named in the parallel optionMenu array, then disables this
 * one and SelectLanguage. OnGUI re-translates labels when the language changes and repositions the
 * buttons on every call.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Init : MonoBehaviour
{
	/// <summary>
	/// optionsText and optionMenu are parallel: index i holds a button's label and the name of the
	/// component type it enables.
	/// </summary>
	string[] optionsText;
	string[] optionMenu;
	Rect[] optionsRect;
	
	string exitText;
	Rect exitRect;

	string lang;

	void Start ()
	{
		Resolution resolution = Game.Resolutions [Game.Resolution];
		Screen.SetResolution (resolution.width, resolution.height, !Game.windowed);
		
		// Volume is scaled by one tenth, so a setting of 10 gives full listener volume and 5 gives
		// 0.5.
		AudioListener.volume = Game.Volume * (1.0f/10.0f);

		// Localization is initialized before DefineContent looks up any label.
		MultiLangManager.Initialize ();
		DefineContent ();
		DefineContainers ();
	}

	void OnEnable ()
	{
		// Returning to the menu re-enables the language selector and rebuilds the arrays, so a
		// change of selected user changes the button set.
		GetComponent<SelectLanguage> ().enabled = true;
		DefineContent ();
		DefineContainers ();
	}
	
	void DefineContent ()
	{		
		// With selectedUser at -1, four options show and Play opens UserProfiles; otherwise six
		// show and Play opens LevelSelection.
		if (Game.selectedUser == -1) {
			optionsText = new string [] { "Play", "Configuration", "Manual", "Credits" };
			optionMenu = new string [] { "UserProfiles", "Configuration", "Manual", "Credits" };
		} else {
			optionsText = new string [] { "Play", "Configuration", "UserProfiles", "Stadistics", "Manual", "Credits" };
			optionMenu = new string [] { "LevelSelection", "Configuration", "UserProfiles", "Stadistics", "Manual", "Credits" };
		}
		for (int i = 0; i < optionsText.Length; ++i) {
			// Keys are replaced by their translations in place, so afterwards optionsText holds no
			// keys.
			optionsText [i] = MultiLangManager.get (optionsText [i]);
		}
		exitText = MultiLangManager.get ("Exit");
	}

	void UpdateContent ()
	{
		// Keys are listed again because DefineContent overwrote them; each branch writes the
		// indexes of the array DefineContent built for the same selectedUser value.
		if (Game.selectedUser == -1) {
			optionsText[0] = MultiLangManager.get ("Play");
			optionsText[1] = MultiLangManager.get ("Configuration");
			optionsText[2] = MultiLangManager.get ("Manual");
			optionsText[3] = MultiLangManager.get ("Credits");
		} else {
			optionsText[0] = MultiLangManager.get ("Play");
			optionsText[1] = MultiLangManager.get ("Configuration");
			optionsText[2] = MultiLangManager.get ("UserProfiles");
			optionsText[3] = MultiLangManager.get ("Stadistics");
			optionsText[4] = MultiLangManager.get ("Manual");
			optionsText[5] = MultiLangManager.get ("Credits");
		}
		exitText = MultiLangManager.get ("Exit");
	}
	
	void DefineContainers ()
	{		
		optionsRect = new Rect [optionsText.Length];
		
		// The block is centred in the space above MenuGUI.bottom: 4 buttons 50 tall with margin 10
		// give height 230, so with bottom 500 the first button starts at y = 135.
		float height = optionsText.Length * MenuGUI.buttonHeight + (optionsText.Length - 1) * MenuGUI.verticalMargin;
		float ypos = (MenuGUI.bottom - height) / 2;
		// Buttons are centred on the line at one quarter of the screen width.
		float xpos = (Screen.width / 4) - (MenuGUI.buttonWidth / 2);
		
		for (int i = 0; i < optionsText.Length; ++i) {
			optionsRect [i] = new Rect (xpos, ypos + i * (MenuGUI.buttonHeight + MenuGUI.verticalMargin), MenuGUI.buttonWidth, MenuGUI.buttonHeight);
		}
		exitRect = new Rect (xpos, optionsRect [optionsRect.Length - 1].yMax + MenuGUI.verticalMargin, MenuGUI.buttonWidth, MenuGUI.buttonHeight);
	}
	
	void UpdateContainers ()
	{
		
		float height = optionsText.Length * MenuGUI.buttonHeight + (optionsText.Length - 1) * MenuGUI.verticalMargin;
		float ypos = (MenuGUI.bottom - height) / 2;
		float xpos = (Screen.width / 4) - (MenuGUI.buttonWidth / 2);
		
		for (int i = 0; i < optionsText.Length; ++i) {
			optionsRect [i].x = xpos;
			optionsRect [i].y = ypos + i * (MenuGUI.buttonHeight + MenuGUI.verticalMargin);
		}
		exitRect.x = xpos;
		exitRect.y = optionsRect [optionsRect.Length - 1].yMax + MenuGUI.verticalMargin;
	}
	
	void OnGUI ()
	{
		// Labels are re-translated only when the language differs from the one last seen.
		if(lang != MultiLangManager.Lang){
			UpdateContent ();
			lang = MultiLangManager.Lang;
		}
		UpdateContainers ();
		for (int i = 0; i < optionsText.Length; ++i) {
			if (GUI.Button (optionsRect [i], optionsText [i], MenuGUI.Skin.button)) {
				audio.PlayOneShot (MenuGUI.beep);
				(GetComponent (optionMenu [i]) as Behaviour).enabled = true;
				GetComponent<SelectLanguage> ().enabled = false;
				enabled = false;
			}
		}
		if (GUI.Button (exitRect, exitText, MenuGUI.Skin.button)) {
			audio.PlayOneShot (MenuGUI.beep);
			// Application.Quit has no effect in the editor.
			Application.Quit ();
		}
	}
}
