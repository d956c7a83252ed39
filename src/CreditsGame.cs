/*
 * Credits shown after the game is finished: each load of content mutes the background music, plays
 * an applause clip and raises a congratulations popup over the scrolling credits. The popup's
 * Continue button hides it and stops the audio source, and Update turns the background music back
 * on whenever that source is silent. The bottom button opens StadisticsGame instead of the main
 * menu.
 */
using UnityEngine;

public class CreditsGame : Credits 
{	
	[SerializeField] AudioClip applause;
	
	const int congratulationWindowWidth = 475;
	const int congratulationWindowHeight = 245;
	
	bool congratulations;
	Rect congratulationsRect;
	string congratulationsTitle;
	string congratulationsText;
	string acceptText;
	
	protected override void DefineContent ()
	{		
		base.DefineContent();

		// DefineContent runs from both Start and OnEnable, so every showing repeats the applause
		// and the popup.
		GetComponent<BackgroundMusic>().enabled = false;
		audio.PlayOneShot(applause);
		congratulations = true;

		actionText = MultiLangManager.get ("Exit");
		congratulationsTitle = MultiLangManager.get ("GameSucceded");
		congratulationsText = MultiLangManager.get ("GameSucceded Extended");
		acceptText = MultiLangManager.get ("Continue");
	}
	
	protected override void DefineContainers ()
	{
		base.DefineContainers();

		congratulationsRect = new Rect ((Screen.width - congratulationWindowWidth) / 2, (Screen.height - congratulationWindowHeight) / 2, congratulationWindowWidth, congratulationWindowHeight);
	}
	
	protected override void UpdateContainers ()
	{
		congratulationsRect.x = (Screen.width - congratulationWindowWidth) / 2;
		congratulationsRect.y = (Screen.height - congratulationWindowHeight) / 2;
		
		// Every base rectangle, sizes included, is rebuilt by base.DefineContainers each call;
		// congratulationsRect only has its position moved.
		base.DefineContainers();
	}

	protected override void Draw ()
	{
		// The popup is drawn after the base window so it appears on top, while the credits keep
		// scrolling underneath.
		base.Draw ();
		if (congratulations) {
			GUILayout.BeginArea (congratulationsRect, congratulationsTitle, windowSkin.window);
			GUILayout.BeginVertical ();
			GUILayout.Label (congratulationsText, windowSkin.label);
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			if (GUILayout.Button (acceptText, windowSkin.button)) {
				congratulations = false;
				audio.Stop ();
			}
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();
			GUILayout.EndVertical ();
			GUILayout.EndArea ();
		}	
	}
	
	void Update ()
	{
		// Polled each frame: once the source is silent, after the applause ends or Continue stops
		// it, background music is re-enabled.
		if (!audio.isPlaying) {
			GetComponent<BackgroundMusic>().enabled = true;
		}
	}

	protected override void ActionButton ()
	{
		GetComponent<StadisticsGame> ().enabled = true;
		enabled = false;
	}
}
