/*
 * Base for menu screens: draws a centered title translated from the subclass's type name, a body
 * supplied by the subclass, and a bottom back button. The abstract hooks are called in a fixed
 * order, so content exists before layout.
 */
using UnityEngine;

public abstract class Section : MonoBehaviour
{
	string titleText;
	Rect titleRect;

	protected string actionText;
	protected Rect buttonRect;

	protected float top{
		get{
			return titleRect.yMax;
		}
	}
	protected float height{
		get{
			// Simplifies to buttonRect.yMin minus top, the space between title and back button;
			// e.g. a title bottom of 40 and a button top of 500 give 460.
			return Screen.height-top-(Screen.height-buttonRect.yMin);
		}
	}

	void Start()
	{
		DefineContent();
		DefineContainers();
	}

	protected virtual void OnEnable()
	{
		DefineContent();
		DefineContainers();
	}

	void DefineContent()
	{
		titleText = MultiLangManager.get(GetType().ToString());
		actionText = MultiLangManager.get("Back");

		DefineBodyContent();
	}

	void DefineContainers()
	{
		Vector2 textSize = MenuGUI.Skin.label.CalcSize(new GUIContent(titleText));
		titleRect = new Rect((Screen.width-textSize.x)/2,0,textSize.x,textSize.y);

		buttonRect = new Rect((Screen.width-MenuGUI.Skin.button.fixedWidth)/2,MenuGUI.bottom-MenuGUI.Skin.button.fixedHeight,
		                      MenuGUI.Skin.button.fixedWidth,MenuGUI.Skin.button.fixedHeight);

		DefineBodyContainers();
	}

	void UpdateContainers()
	{
		titleRect.x = (Screen.width-titleRect.width)/2;

		buttonRect.x = (Screen.width-MenuGUI.Skin.button.fixedWidth)/2;
		buttonRect.y = MenuGUI.bottom-MenuGUI.Skin.button.fixedHeight;

		UpdateBodyContainers();
	}

	void OnGUI()
	{

		// Recentered on each GUI call, so the screen follows window resizes.
		UpdateContainers();

		GUI.Label(titleRect,titleText,MenuGUI.Skin.label);

		DrawBody();

		// Drawn after the body; a click runs the subclass's action first and only then disables
		// this section.
		if (GUI.Button(buttonRect,actionText,MenuGUI.Skin.button))
		{
			audio.PlayOneShot(MenuGUI.beep);
			BackButtonAction();
			enabled = false;
		}

	}

	protected virtual void BackButtonAction()
	{
		GetComponent<Init>().enabled = true;
	}

	protected abstract void DefineBodyContent();
	protected abstract void DefineBodyContainers();
	protected abstract void UpdateBodyContainers();
	protected abstract void DrawBody();

}
