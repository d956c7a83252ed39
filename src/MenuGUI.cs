/*
 * Draws the localized game title and subtitle at the lower left and exposes shared menu values as
 * statics: skin, beep clip, button size and the title's top edge as bottom. Start and then every
 * Update copy the serialized skin and clip into the statics, which other menu components read.
 * OnGUI reloads the textures when the language changes and re-anchors both images to the screen
 * bottom when its height changes.
 */
using UnityEngine;

public class MenuGUI : MonoBehaviour
{	
	public const int verticalMargin = 10;
	public const int horizontalMargin = 15;
	
	const int leftPadding = 38;
	const int bottomPadding = 15;
	
	[SerializeField] GUISkin _menuSkin;
	public static GUISkin Skin;
	
	[SerializeField] AudioClip _beep;
	public static AudioClip beep;
	
	/// <summary>
	/// Button size comes from the skin's normal background texture and reads 0 until Skin has been
	/// set.
	/// </summary>
	public static int buttonWidth {
		get {
			return Skin != null ? Skin.button.normal.background.width : 0;
		}
	}
	
	public static int buttonHeight {
		get {
			return Skin != null ? Skin.button.normal.background.height : 0;
		}
	}
	
	Rect titleRect;
	Texture2D titleTexture;
	Rect subtitleRect;
	Texture2D subtitleTexture;
	public static float bottom;
	
	string lang;
	
	int screenHeight;
	
	void Update ()
	{
		variablePersistence ();
	}
	
	void variablePersistence ()
	{
		Skin = _menuSkin;
		beep = _beep;
		// bottom is the title's top edge, the limit Init centres its buttons above.
		bottom = titleRect.yMin;
	}
	
	void Start ()
	{
		variablePersistence ();
		DefineContent ();
		DefineContainers ();
	}
	
	void DefineContent ()
	{
		titleTexture = Resources.Load ("GUI/Menu/" + MultiLangManager.Lang + "/Game Title", typeof(Texture2D)) as Texture2D;
		
		subtitleTexture = Resources.Load ("GUI/Menu/" + MultiLangManager.Lang + "/Game Subtitle", typeof(Texture2D)) as Texture2D;
	}
	
	void UpdateContent ()
	{
		DefineContent ();

		// The subtitle is indented to twice the left padding plus half the title width: a 400-wide
		// title puts it at x = 76 + 200 = 276.
		subtitleRect.x = 2 * leftPadding + titleTexture.width / 2;
		subtitleRect.y = Screen.height - bottomPadding - subtitleTexture.height;
		subtitleRect.width = subtitleTexture.width;
		subtitleRect.height = subtitleTexture.height;

		// The title sits directly on top of the subtitle; its x stays at leftPadding.
		titleRect.y = subtitleRect.yMin - titleTexture.height;
		titleRect.width = titleTexture.width;
		titleRect.height = titleTexture.height;
	}
	
	void DefineContainers ()
	{		
		subtitleRect = new Rect (2 * leftPadding + titleTexture.width / 2, Screen.height - bottomPadding - subtitleTexture.height, subtitleTexture.width, subtitleTexture.height);
		
		titleRect = new Rect (leftPadding, subtitleRect.yMin - titleTexture.height, titleTexture.width, titleTexture.height);
	}
	
	void UpdateContainers ()
	{		
		subtitleRect.y = Screen.height - bottomPadding - subtitleTexture.height;
		titleRect.y = subtitleRect.yMin - titleTexture.height;
	}
	
	void OnGUI ()
	{
		// Comparing with the last language seen confines reloading to language changes.
		if (lang != MultiLangManager.Lang) {
			UpdateContent ();
			lang = MultiLangManager.Lang;
		}
		// Only height is tracked because both images are anchored to the bottom and their x
		// doesn't depend on the screen.
		if (screenHeight != Screen.height) {
			UpdateContainers ();
			screenHeight = Screen.height;
		}
		GUI.DrawTexture (titleRect, titleTexture);
		GUI.DrawTexture (subtitleRect, subtitleTexture);
	}
}
