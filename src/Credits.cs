/*
 * Shows a scrolling credits window built from a series of localized textures, with one button
 * beneath it. Start and OnEnable both load the textures in DefineContent before DefineContainers
 * lays out rectangles from their sizes, so content must come first. Each OnGUI call re-centres the
 * rectangles for the current screen, then draws the window, advances the scroll offset and handles
 * the button. Subclasses override these virtual steps; by default the button disables this
 * component and enables Init.
 */
using UnityEngine;

public class Credits : MonoBehaviour
{
	[SerializeField] protected GUISkin windowSkin;
	
	const int windowWidth = 640;
	const int windowHeight = 480;
	
	Rect windowRect;
	
	protected string titleText;
	
	/// <summary>
	/// Count of credit textures; index i loads CreditsText_ with a two-digit one-based suffix, so i
	/// = 0 gives CreditsText_01 and i = 9 gives CreditsText_10.
	/// </summary>
	[SerializeField] int nCredtis;
	
	Texture2D[] creditsText;
	Rect[] creditsTextRect;
	
	Rect creditContainerRect;
	Rect creditContentRect;
	
	Vector2 scrollPosition;
	
	const int scrollSpeed = 20;

	protected Rect actionRect;
	protected string actionText;

	void Start ()
	{		
		DefineContent ();
		DefineContainers ();
		scrollPosition = new Vector2 (0, 0);
	}
	
	void OnEnable ()
	{		
		DefineContent ();
		DefineContainers ();
		scrollPosition = new Vector2 (0, 0);
	}
	
	protected virtual void DefineContent ()
	{
		titleText = MultiLangManager.get ("Credits");
		actionText = MultiLangManager.get ("Back");
		
		creditsText = new Texture2D [nCredtis];
		
		for (int i = 0; i < nCredtis; ++i) {
			creditsText [i] = Resources.Load ("GUI/Menu/" + MultiLangManager.Lang + "/CreditsText_" + (i + 1).ToString ("00")) as Texture2D;
		}
	}
	
	protected virtual void DefineContainers ()
	{		
		// The window is centred horizontally, and vertically it is centred together with the
		// margin and button below it, so both fit as one block.
		windowRect = new Rect ((Screen.width - windowWidth) / 2, (Screen.height - windowHeight - MenuGUI.verticalMargin - MenuGUI.buttonHeight) / 2, windowWidth, windowHeight);
		
		float ypos = 0.0f;
		creditsTextRect = new Rect [creditsText.Length];
		// Textures stack top to bottom with no gap, and ypos ends as the total content height:
		// heights 300 and 200 give rects at y = 0 and y = 300 and content 500 tall.
		for (int i = 0; i < creditsTextRect.Length; ++i) {
			creditsTextRect [i] = new Rect ((Screen.width - creditsText [i].width) / 2, ypos, creditsText [i].width, creditsText [i].height);
			ypos += creditsText [i].height;
		}

		creditContentRect = new Rect (windowRect.x, 0, windowRect.width, ypos);
		// The viewport sits inside the skin's top and bottom padding, so the scrolling text stays
		// below the window title.
		creditContainerRect = new Rect (windowRect.x, windowRect.y + windowSkin.window.padding.top, creditContentRect.width, windowRect.height - windowSkin.window.padding.top - windowSkin.window.padding.bottom);
		
		actionRect = new Rect ((Screen.width - MenuGUI.buttonWidth) / 2, windowRect.yMax + MenuGUI.verticalMargin, MenuGUI.buttonWidth, MenuGUI.buttonHeight);
	}
	
	protected virtual void UpdateContainers ()
	{
		// Only positions are recomputed here, so the sizes set in DefineContainers persist.
		windowRect.x = (Screen.width - windowWidth) / 2;
		windowRect.y = (Screen.height - windowHeight - MenuGUI.verticalMargin - MenuGUI.buttonHeight) / 2;
		
		for (int i = 0; i < creditsTextRect.Length; ++i) {
			creditsTextRect [i].x = (Screen.width - creditsText [i].width) / 2;
		}
		
		creditContentRect.x = windowRect.x;
		creditContainerRect.x = windowRect.x;
		creditContainerRect.y = windowRect.y + windowSkin.window.padding.top;
			
		actionRect.x = (Screen.width - MenuGUI.buttonWidth) / 2;
		actionRect.y = windowRect.yMax + MenuGUI.verticalMargin;
	}

	void OnGUI ()
	{		
		UpdateContainers ();
		Draw ();
	}
	
	protected virtual void Draw ()
	{
		GUI.Box (windowRect, titleText, windowSkin.window);
		
		GUI.BeginScrollView (creditContainerRect, scrollPosition, creditContentRect, GUIStyle.none, GUIStyle.none);
		for (int i = 0; i < creditsTextRect.Length; ++i) {
			GUI.Label (creditsTextRect [i], creditsText [i]);
		}
		// The offset grows on every OnGUI call and wraps to the top once the content's end passes
		// the viewport's bottom: content 500 tall in a 400 viewport wraps past y = 100. Content
		// shorter than the viewport makes the limit negative, so it resets every call and never
		// scrolls.
		scrollPosition.y += Time.deltaTime * scrollSpeed;
		if (scrollPosition.y > creditContentRect.height - creditContainerRect.height) {
			scrollPosition.y = 0;
		}
		GUI.EndScrollView ();
		
		if (GUI.Button (actionRect, actionText, MenuGUI.Skin.button)) {
			audio.PlayOneShot (MenuGUI.beep);
			ActionButton ();
		}
	}
	
	protected virtual void ActionButton ()
	{
		// This component is disabled first, then Init is enabled, and Init's OnEnable rebuilds the
		// main menu.
		enabled = false;
		GetComponent<Init> ().enabled = true;
	}
}
