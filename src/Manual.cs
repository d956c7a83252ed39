/*
 * Paged manual window whose localized pages may be still images or movies, with Previous, Next and
 * a bottom action button. Opening it hides MenuGUI and rewinds to page 0; closing it shows MenuGUI
 * again and stops a playing movie. While a movie page plays the paging buttons are hidden, and
 * turning onto a movie page restarts it with its sound through this object's AudioSource.
 * Subclasses can change the loaded content and the bottom button's behaviour.
 */
using UnityEngine;

public class Manual : MonoBehaviour 
{
	[SerializeField] GUISkin popupSkin;
	string windowTitle;
	Rect windowRect;
	
	/// <summary>
	/// Pages load as Manual0 through Manual followed by numPages - 1, zero-based.
	/// </summary>
	[SerializeField] protected int numPages;
	protected Texture[] image;
	protected int page;
	
	const int videoWidth = 640;
	const int videoHeight = 480;
	Rect manualRect;	
	
	Rect previousRect;
	string previousText;
	Rect nextRect;
	string nextText;

	protected Rect actionRect;
	protected string actionText;
	
	void Start () 
	{
		DefineContent ();
		DefineContainers ();
	}
	
	void OnEnable () 
	{
		DefineContent ();
		DefineContainers ();
		GetComponent<MenuGUI> ().enabled = false;
		// Each opening starts at the first page, after the page array has been reloaded. A first
		// page that is a movie starts from the beginning with its soundtrack, as a page change does.
		page = 0;
		// GetType matches exactly, so only a texture whose type is MovieTexture itself counts as a
		// movie.
		if (image [page].GetType () == typeof(MovieTexture)) {
			MovieTexture tempMovieTexture = image [page] as MovieTexture;
			audio.clip = tempMovieTexture.audioClip;
			tempMovieTexture.Stop ();
			tempMovieTexture.Play ();
			audio.Play ();
		}
	}
	
	void OnDisable ()
	{
		GetComponent<MenuGUI> ().enabled = true;
		// Closing the manual on a playing movie stops the movie and its soundtrack.
		if (image [page].GetType () == typeof(MovieTexture) && (image [page] as MovieTexture).isPlaying) {
			(image [page] as MovieTexture).Stop ();
			audio.Stop ();
		}
	}
	
	protected virtual void DefineContent ()
	{		
		// The title key is the runtime type name, so a subclass looks up its own title.
		windowTitle = MultiLangManager.get (GetType ().ToString ());
		
		image = new Texture [numPages];
		for (int i = 0; i < image.Length; ++i) {
			image [i] = Resources.Load ("GUI/Menu/" + MultiLangManager.Lang + "/Manual" + i) as Texture;
		}
		
		previousText = MultiLangManager.get ("Previous");
		nextText = MultiLangManager.get ("Next");
		actionText = MultiLangManager.get ("Back");
	}
	
	protected virtual void DefineContainers ()
	{		
		// The window fits the 640 by 480 page plus skin padding, and below the page one margin and
		// a row for Previous and Next.
		float windowW = videoWidth + popupSkin.window.padding.left + popupSkin.window.padding.right;
		float windowH = videoHeight + popupSkin.window.padding.top + popupSkin.window.padding.bottom + MenuGUI.verticalMargin + MenuGUI.buttonHeight;
		
		// Centred vertically together with the margin and action button beneath the window.
		windowRect = new Rect ((Screen.width - windowW) / 2, (Screen.height - windowH - MenuGUI.verticalMargin - MenuGUI.buttonHeight) / 2, windowW, windowH);

		manualRect = new Rect ((Screen.width - videoWidth) / 2, windowRect.y + popupSkin.window.padding.top, videoWidth, videoHeight);

		// Previous and Next sit on either side of the screen's centre line, each one horizontal
		// margin away from it.
		previousRect = new Rect (Screen.width / 2 - MenuGUI.horizontalMargin - MenuGUI.buttonWidth, manualRect.yMax + MenuGUI.verticalMargin, MenuGUI.buttonWidth, MenuGUI.buttonHeight);

		nextRect = new Rect (Screen.width / 2 + MenuGUI.horizontalMargin, manualRect.yMax + MenuGUI.verticalMargin, MenuGUI.buttonWidth, MenuGUI.buttonHeight);

		actionRect = new Rect ((Screen.width - MenuGUI.buttonWidth) / 2, windowRect.yMax + MenuGUI.verticalMargin, MenuGUI.buttonWidth, MenuGUI.buttonHeight);
	}
	
	protected virtual void UpdateContainers ()
	{		
		// Sizes stored in the rects are reused, so only positions follow the screen.
		windowRect.x = (Screen.width - windowRect.width) / 2;
		windowRect.y = (Screen.height - windowRect.height - MenuGUI.verticalMargin - MenuGUI.buttonHeight) / 2;
		
		manualRect.x = (Screen.width - manualRect.width) / 2;
		manualRect.y = windowRect.y + popupSkin.window.padding.top;

		previousRect.x = Screen.width / 2 - MenuGUI.horizontalMargin - MenuGUI.buttonWidth;
		previousRect.y = manualRect.yMax + MenuGUI.verticalMargin;
		
		nextRect.x = Screen.width / 2 + MenuGUI.horizontalMargin;
		nextRect.y = manualRect.yMax + MenuGUI.verticalMargin;
		
		actionRect.x = (Screen.width - MenuGUI.buttonWidth) / 2;
		actionRect.y = windowRect.yMax + MenuGUI.verticalMargin;
	}

	void OnGUI ()
	{		
		UpdateContainers ();
		GUI.Box (windowRect, windowTitle, popupSkin.window);
		GUI.DrawTexture (manualRect, image [page]);

		// The page shown before any click is kept so the old page's movie can be stopped after a
		// change.
		int tempPage = page;
		if (image [page].GetType () != typeof(MovieTexture) || !(image [page] as MovieTexture).isPlaying) {
			// The bound is tested before GUI.Button, so Previous isn't drawn on the first page and
			// Next isn't drawn on the last.
			if (page > 0 && GUI.Button (previousRect, previousText, MenuGUI.Skin.button)) {
				audio.PlayOneShot (MenuGUI.beep);
				page = (page > 0) ? page - 1 : page;
			}
		
			if (page < image.Length - 1 && GUI.Button (nextRect, nextText, MenuGUI.Skin.button)) {
				audio.PlayOneShot (MenuGUI.beep);
				page = (page < image.Length - 1) ? page + 1 : page;
			}
		}
		// On a page change the old movie is stopped, and a new movie page is rewound, bound to the
		// AudioSource and started with its sound.
		if (tempPage != page) {
			if (image [tempPage].GetType () == typeof(MovieTexture)) {
				MovieTexture tempMovieTexture = image [tempPage] as MovieTexture;
				tempMovieTexture.Stop ();
			}
			
			if (image [page].GetType () == typeof(MovieTexture)) {
				MovieTexture tempMovieTexture = image [page] as MovieTexture;
				audio.clip = tempMovieTexture.audioClip;
				tempMovieTexture.Stop ();
				tempMovieTexture.Play ();
				audio.Play ();
			}
		}
		
		// ActionButton is called from inside OnGUI, so overrides draw and handle their own button.
		ActionButton ();
	}
	
	protected virtual void ActionButton ()
	{
		if (GUI.Button (actionRect, actionText, MenuGUI.Skin.button)) {
			audio.PlayOneShot (MenuGUI.beep);
			// Disabling runs OnDisable, which shows MenuGUI and stops a playing movie, before Init
			// takes over.
			enabled = false;	
			GetComponent<Init> ().enabled = true;

		}
	}
}
