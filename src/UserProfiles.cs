/*
 * Lists saved profiles in a scroll view, each with a select button and a delete button, under a
 * New User button. Selecting a profile sets Game.selectedUser and opens level selection; delete
 * opens a Yes/No popup, and only Yes removes the profile and saves the list. Button rectangles are
 * built per layout from Game.Users.Count, and the field delete holds the index awaiting
 * confirmation, or -1 when there is none.
 */
using UnityEngine;

public class UserProfiles : Section {
	private const int horizontalMargin = 15;
	private const int scrollBarWidth = 16;
	private const int deleteWindowWidth = 400;
	private const int deleteWindowHeight = 180;
	
	Rect scrollViewRect;
	Rect viewRect;
	Vector2 scrollPosition;

	[SerializeField]GUIStyle scrollViewStyle;

	Rect[] userButtons;
	Rect[] deleteButtons;
	[SerializeField]GUIStyle deleteStyle;

	string newUserText;
	Rect newUserRect;

	[SerializeField]GUISkin popupSkin;
	string deleteText;
	Rect deleteWindowRect;
	
	int delete = -1;

	protected override void OnEnable()
	{
		base.OnEnable();
		if (userButtons != null && Game.Users.Count != userButtons.Length)
		{
			DefineBodyContainers();
		}
		// Each visit starts scrolled to the top with no pending deletion.
		scrollPosition = Vector2.zero;
		delete = -1;
	}

	protected override void DefineBodyContent ()
	{
		newUserText = MultiLangManager.get("New User");
		deleteText = MultiLangManager.get("DeleteQuestion");
	}
	
	protected override void DefineBodyContainers ()
	{
		newUserRect = new Rect((Screen.width-MenuGUI.buttonWidth)/2,top,MenuGUI.buttonWidth,MenuGUI.buttonHeight);

		// Inner width is margin, user button, margin, delete button, margin; the outer rect adds
		// room for the scroll bar.
		float scrollWidth = horizontalMargin+MenuGUI.buttonWidth+horizontalMargin+deleteStyle.fixedWidth+horizontalMargin;
		scrollViewRect = new Rect((Screen.width-MenuGUI.buttonWidth-30)/2,newUserRect.yMax+MenuGUI.verticalMargin,scrollWidth+scrollBarWidth,height-MenuGUI.buttonHeight-20);
		
		userButtons = new Rect[Game.Users.Count];
		deleteButtons = new Rect[Game.Users.Count];

		float buttonTop = MenuGUI.verticalMargin;
		// Buttons stack downward from verticalMargin, and each delete button is centered
		// vertically on its user button.
		for(int i=0;i<userButtons.Length;i++)
		{
			userButtons[i] = new Rect(horizontalMargin,buttonTop,MenuGUI.buttonWidth,MenuGUI.buttonHeight);
			deleteButtons[i] = new Rect(userButtons[i].xMax+horizontalMargin,
			                            buttonTop+(MenuGUI.buttonHeight-deleteStyle.fixedHeight)/2,deleteStyle.fixedWidth,deleteStyle.fixedHeight);
			buttonTop += MenuGUI.buttonHeight+MenuGUI.verticalMargin;
		}

		// The final buttonTop is the content height: with 3 users, buttonHeight 50 and margin 10
		// it is 10 + 3 × 60 = 190.
		viewRect = new Rect(0,0,scrollWidth,buttonTop);

		deleteWindowRect = new Rect((Screen.width-deleteWindowWidth)/2,(Screen.height-deleteWindowHeight)/2,
		                            deleteWindowWidth,deleteWindowHeight);
	}


	protected override void UpdateBodyContainers ()
	{
		newUserRect.x = (Screen.width-MenuGUI.buttonWidth)/2;
		scrollViewRect.x = (Screen.width-MenuGUI.buttonWidth-30)/2;
		deleteWindowRect.x= (Screen.width-deleteWindowWidth)/2;
		deleteWindowRect.y = (Screen.height-deleteWindowHeight)/2;
	}

	protected override void DrawBody()
	{

		if (GUI.Button(newUserRect,newUserText,MenuGUI.Skin.button))
		{
			audio.PlayOneShot(MenuGUI.beep);
			GetComponent<NewUser>().enabled = true;
			enabled = false;
		}

		// Sets the global skin's scroll view style before the list is drawn.
		GUI.skin.scrollView = scrollViewStyle;
		scrollPosition = GUI.BeginScrollView(scrollViewRect,scrollPosition,viewRect);

		for(int i=0;i<Game.Users.Count;i++)
		{
			if (GUI.Button(userButtons[i],Game.Users[i].nickname,MenuGUI.Skin.button))
			{
				audio.PlayOneShot(MenuGUI.beep);
				Game.selectedUser = i;
				GetComponent<LevelSelection>().enabled = true;
				enabled = false;
			}

			if (GUI.Button(deleteButtons[i],string.Empty,deleteStyle))
			{
				audio.PlayOneShot(MenuGUI.beep);
				// Only records the index; the popup below asks for confirmation.
				delete = i;
			}

		}

		GUI.EndScrollView();

		// Drawn after EndScrollView, so it uses screen coordinates and draws over the list.
		if (delete != -1)
		{
			GUILayout.BeginArea(deleteWindowRect,deleteText,popupSkin.window);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();

			if (GUILayout.Button(MultiLangManager.get("Yes"),popupSkin.button))
			{
				// Removes and saves, then clears the selection if the removed profile was the
				// selected one, or moves it up with its profile if that stood below.
				Game.Users.Remove(Game.Users[delete]);
				UserCollection.Save(Game.Users);
				if (Game.selectedUser == delete)
				{
					Game.selectedUser = -1;
				}
				else if (Game.selectedUser > delete)
				{
					Game.selectedUser--;
				}
				delete = -1;
			}

			GUILayout.FlexibleSpace();
			if (GUILayout.Button(MultiLangManager.get("No"),popupSkin.button))
			{
				// Cancels without changing the list.
				delete = -1;
			}
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		}
	}
}
