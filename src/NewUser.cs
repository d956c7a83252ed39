/*
 * Collects a nickname, age and city for a new profile on a centered form, and checks the first two
 * on every repaint: the nickname must be non-empty and unused, and the age must be empty or a
 * positive integer. Field backgrounds and the info text switch to error feedback as the player
 * types. Save creates the User only when both checks pass, then hands over to level selection.
 */
using UnityEngine;

public class NewUser : Section
{
	
	private const int windowWidth = 800;
	private const int windowHeight = 450;

	[SerializeField] GUISkin formSkin;
	[SerializeField] Texture2D errorTexture;
	[SerializeField] Texture2D okTexture;
	
	Rect windowRect;
	string windowText;

	string[] userDataText;
	public string[] userData;

	bool firstFocus;

	string infoText;
	string saveText;

	protected override void OnEnable()
	{
		base.OnEnable();
		// Reset on every enable, so each visit starts with empty fields and puts focus on the
		// nickname.
		userData = new string[]{"","",""};
		firstFocus = true;
	}

	protected override void DefineBodyContent ()
	{
		windowText = MultiLangManager.get("New User Form");

		// Keys are translated in place, so their order must match userData: nickname, age, city.
		userDataText = new string[]{"Nickname","Age","City"};
		for (int i = 0; i < userDataText.Length; i++)
		{
			userDataText[i] = MultiLangManager.get(userDataText[i]);
		}

		infoText = MultiLangManager.get("New User Info");
		saveText = MultiLangManager.get("Save");
	}

	protected override void DefineBodyContainers ()
	{
		windowRect = new Rect((Screen.width-windowWidth)/2,(MenuGUI.bottom-windowHeight)/2,windowWidth,windowHeight);
	}

	protected override void UpdateBodyContainers ()
	{
		windowRect.x = (Screen.width-windowWidth)/2;
		windowRect.y = (MenuGUI.bottom-windowHeight)/2;
	}

	protected override void DrawBody ()
	{
		GUILayout.BeginArea(windowRect, windowText,formSkin.window);
		GUILayout.BeginVertical();

		// Stays -1 when the age field is empty, because no TryParse runs on it then; a failed
		// parse sets it to 0.
		int age = -1;

		for (int i = 0; i < userDataText.Length; i++)
		{
			GUILayout.BeginHorizontal();
			GUILayout.Space(55);
			GUILayout.Label(userDataText[i],formSkin.label);
			GUILayout.FlexibleSpace();

			// The nickname is flagged when empty or taken, and the age when non-empty and not a
			// positive integer, e.g. "0", "-3" or "abc"; the city is never flagged.
			if (i == 0 && (userData[i] == string.Empty || !AliasControl(userData[i]))
			    || i == 1 && userData[i] != string.Empty && (!int.TryParse(userData[i],out age) || age < 1))
			{
				// The shared skin is changed before each TextField call, so every field draws with
				// its own state.
				formSkin.textField.normal.background = errorTexture;
				formSkin.textField.hover.background = errorTexture;
				formSkin.textField.active.background = errorTexture;
				formSkin.textField.focused.background = errorTexture;
			}
			else
			{
				formSkin.textField.normal.background = okTexture;
				formSkin.textField.hover.background = okTexture;
				formSkin.textField.active.background = okTexture;
				formSkin.textField.focused.background = okTexture;
			}

			GUI.SetNextControlName("TextField "+i);
			userData[i] = GUILayout.TextField(userData[i],formSkin.textField);
			
			GUILayout.Space(55);
			GUILayout.EndHorizontal();
		}
		
		GUILayout.FlexibleSpace();

		if (firstFocus)
		{
		    GUI.FocusControl ("TextField 0");
			firstFocus = false;
		}

		// Rebuilt on each repaint, so messages vanish as soon as the input is corrected.
		infoText = MultiLangManager.get("New User Info");
		if (!AliasControl(userData[0]))
		{
			infoText = infoText + "\n"+ MultiLangManager.get("Duplicate User Error");
		}
		if (userData[1] != string.Empty)
		{
			if (!int.TryParse(userData[1],out age) || age < 1)
			{
				infoText = infoText + "\n"+ MultiLangManager.get("Icorrect Age");
			}
		}

		GUILayout.Label(infoText, formSkin.label);
		GUILayout.FlexibleSpace();

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();

		// The profile is made only when the nickname is non-empty and unused and the age is empty
		// or parses above zero; with an empty age the User gets -1.
		if (GUILayout.Button(saveText, MenuGUI.Skin.button) && userData[0] != string.Empty && AliasControl(userData[0]))
		{
			if (userData[1] == string.Empty || (int.TryParse(userData[1],out age) && age > 0))
			{
				audio.PlayOneShot(MenuGUI.beep);

				new User(userData[0],
				         age,
				         userData[2]);

				Game.selectedUser = Game.Users.Count-1;
				GetComponent<LevelSelection>().enabled = true;
				enabled = false;
			}
		}

		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	protected override void BackButtonAction ()
	{
		GetComponent<UserProfiles>().enabled = true;
	}

	/// <summary>
	/// True when no existing profile's nickname equals value exactly, case included.
	/// </summary>
	bool AliasControl(string value)
	{
		foreach(User user in Game.Users)
		{
			if (user.nickname.Equals(value))
			{
				return false;
			}
		}
		return true;
	}
}
