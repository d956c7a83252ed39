/*
 * Shows the selected user's high scores as a table with one row per level: level, time, actions,
 * test and total. StadisticsGame reuses it on the results screen, adding a current-score panel
 * above the table, replacing Back with a return to the "Menu" scene and, below the highest level,
 * adding a Next Level button that loads the following level. Each panel's width is the label
 * style's fixed width plus margins, times the column count, so header and rows line up.
 */
using UnityEngine;

public class Stadistics : Section
{
	[SerializeField] protected GUISkin stadisticsSkin;

	protected Rect highscoreRect;
	protected string highscoreText;
	protected string[] header;

	protected override void DefineBodyContent ()
	{
		highscoreText = MultiLangManager.get("Highscore");

		header = new string[]{
			MultiLangManager.get("Level"),
			MultiLangManager.get("Time"),
			MultiLangManager.get("Actions"),
			MultiLangManager.get("Test"),
			MultiLangManager.get("Total")
		};
	}

	protected override void DefineBodyContainers ()
	{
		// Example: a fixed width of 100 and margins of 4 on each side give 5 × 108 = 540 pixels.
		float width = header.Length*(stadisticsSkin.label.margin.left+stadisticsSkin.label.fixedWidth+stadisticsSkin.label.margin.right);
		// Room for five label rows plus the window's top padding, placed just under the title.
		float height = 5*(stadisticsSkin.label.margin.top+stadisticsSkin.label.fixedHeight+stadisticsSkin.label.margin.bottom)+stadisticsSkin.window.padding.top;

		highscoreRect = new Rect((Screen.width-width)/2,top,width,height);
	}


	protected override void UpdateBodyContainers ()
	{
		float width = header.Length*(stadisticsSkin.label.margin.left+stadisticsSkin.label.fixedWidth+stadisticsSkin.label.margin.right);

		highscoreRect.x = (Screen.width-width)/2;
	}

	protected override void DrawBody ()
	{
		GUILayout.BeginArea(highscoreRect,highscoreText,stadisticsSkin.window);
		GUILayout.BeginVertical();

		GUILayout.BeginHorizontal();
		for(int i=0;i<header.Length;i++)
		{
			GUILayout.Label(header[i],stadisticsSkin.label);
		}
		GUILayout.EndHorizontal();

		// Levels without a stored score show "---" in every column; stored levels are zero-based
		// and shown one higher.
		for(int r=0;r<Game.NumLevels;r++)
		{
			GUILayout.BeginHorizontal();
			{
				// Colors are changed on the shared skin before each label: black for level and
				// total, white for the columns between.
				stadisticsSkin.label.normal.textColor = Color.black;
				GUILayout.Label(r < Game.User.highScores.Count?(Game.User.highScores[r].level+1).ToString():"---",stadisticsSkin.label);
				stadisticsSkin.label.normal.textColor = Color.white;
					
				string timeMsg = "---";
				if (r < Game.User.highScores.Count) 
				{
					// The time in seconds is truncated to an int before splitting; 125.7 gives
					// 125, shown as "02:05".
					int minutes = (int)Game.User.highScores[r].time/60;
					int seconds = (int)Game.User.highScores[r].time%60;
					timeMsg = string.Format ("{0:00}:{1:00}", minutes, seconds);
				}
				GUILayout.Label(timeMsg,stadisticsSkin.label);

				GUILayout.Label(r < Game.User.highScores.Count?Game.User.highScores[r].actions.ToString():"---",stadisticsSkin.label);
				GUILayout.Label(r < Game.User.highScores.Count?Game.User.highScores[r].test.ToString():"---",stadisticsSkin.label);
				
				stadisticsSkin.label.normal.textColor = Color.black;
				GUILayout.Label(r < Game.User.highScores.Count?Game.User.highScores[r].Total.ToString():"---",stadisticsSkin.label);
			}
			GUILayout.EndHorizontal();
		}

		GUILayout.EndVertical();
		GUILayout.EndArea();

	}
}

public class StadisticsGame : Stadistics{
	
	protected Rect currentScoreRect;
	protected string currentScoretext;
	protected string nextLevel;

	public Rect nextLevelRect;

	protected override void DefineBodyContent ()
	{
		base.DefineBodyContent();

		currentScoretext = MultiLangManager.get("Current Score");
		
		// Replaces the "Back" text that Section sets just before this hook runs.
		actionText = MultiLangManager.get("Main Menu");
		// A next level exists only below MaxLevel; its text, rectangle and button are used only then.
		if (Game.levelSelected < Game.MaxLevel)
		{
			nextLevel = MultiLangManager.get("Next Level");
		}

	}

	protected override void DefineBodyContainers ()
	{
		base.DefineBodyContainers();

		float width = header.Length*(stadisticsSkin.label.margin.left+stadisticsSkin.label.fixedWidth+stadisticsSkin.label.margin.right);
		// Two label rows: the header and the current score.
		float height = 2*(stadisticsSkin.label.margin.top+stadisticsSkin.label.fixedHeight+stadisticsSkin.label.margin.bottom)+stadisticsSkin.window.padding.top;
		currentScoreRect = new Rect((Screen.width-width)/2,top,width,height);

		// Must follow the base call, which placed the table at top; the table now starts under the
		// current score panel.
		highscoreRect.y = currentScoreRect.yMax;

		if (Game.levelSelected < Game.MaxLevel)
		{
			// With a next level, the back button moves left of center and Next Level sits to its
			// right, each 15 pixels from center.
			buttonRect.x = (Screen.width/2)-buttonRect.width-15;
			nextLevelRect = new Rect((Screen.width/2+15),buttonRect.y,buttonRect.width,buttonRect.height);
		}
	}
	
	protected override void UpdateBodyContainers ()
	{
		base.UpdateBodyContainers();

		float width = header.Length*(stadisticsSkin.label.margin.left+stadisticsSkin.label.fixedWidth+stadisticsSkin.label.margin.right);
		currentScoreRect.x = (Screen.width-width)/2;

		if (Game.levelSelected < Game.MaxLevel)
		{
			buttonRect.x = (Screen.width/2)-buttonRect.width-15;
			nextLevelRect.x = (Screen.width/2+15);
		}
	}

	protected override void DrawBody ()
	{
		GUILayout.BeginArea(currentScoreRect,currentScoretext,stadisticsSkin.window);
		GUILayout.BeginVertical();

		GUILayout.BeginHorizontal();
		for(int i=0;i<header.Length;i++)
		{
			GUILayout.Label(header[i],stadisticsSkin.label);
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		{
			stadisticsSkin.label.normal.textColor = Color.black;
			GUILayout.Label((Game.User.currentScore.level+1).ToString(),stadisticsSkin.label);
			stadisticsSkin.label.normal.textColor = Color.white;
			
			int minutes = (int)Game.User.currentScore.time/60;
			int seconds = (int)Game.User.currentScore.time%60;
			string timeMsg = string.Format("{0:00}:{1:00}",minutes,seconds);
			GUILayout.Label(timeMsg,stadisticsSkin.label);

			GUILayout.Label(Game.User.currentScore.actions.ToString(),stadisticsSkin.label);
			GUILayout.Label(Game.User.currentScore.test.ToString(),stadisticsSkin.label);
			
			stadisticsSkin.label.normal.textColor = Color.black;
			GUILayout.Label(Game.User.currentScore.Total.ToString(),stadisticsSkin.label);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.EndVertical();
		GUILayout.EndArea();

		// Then draws the high score table beneath; Section draws the back button after this method
		// returns.
		base.DrawBody();

		if (Game.levelSelected < Game.MaxLevel && GUI.Button(nextLevelRect,nextLevel,MenuGUI.Skin.button))
		{
			audio.PlayOneShot(MenuGUI.beep);
			// Advances the level and hands over to LoadLevel.
			Game.levelSelected++;
			GetComponent<LoadLevel>().enabled = true;
			enabled = false;
		}
	}
	
	protected override void BackButtonAction ()
	{
		// The back button here leaves for the "Menu" scene instead of enabling Init.
		Application.LoadLevel("Menu");
	}
}
