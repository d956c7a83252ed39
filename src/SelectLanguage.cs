/*
 * Shows one flag button per language in the top right corner; clicking one sets Game.Lang to that
 * flag's index.
 */
using UnityEngine;

public class SelectLanguage : MonoBehaviour {

	[SerializeField]Texture2D[] flagTexture;

	GUIStyle[] flagStyle;
	Rect[] flagRect;

	void Start()
	{
		DefineContent();
		DefineContainers();
	}

	void DefineContent()
	{
		// Textures come in triples of normal, hover and active images; textures past the last full
		// triple are ignored.
		flagStyle = new GUIStyle[flagTexture.Length/3];
		for(int i=0;i<flagStyle.Length;i++)
		{
			flagStyle[i] = new GUIStyle();
			flagStyle[i].normal.background = flagTexture[i*3];
			flagStyle[i].hover.background = flagTexture[i*3+1];
			flagStyle[i].active.background = flagTexture[i*3+2];
		}
	}

	void DefineContainers()
	{
		flagRect = new Rect[flagStyle.Length];
		for(int i=0;i<flagRect.Length;i++)
		{
			// Flags run right to left, spaced by the first texture's width plus margin; flag 0
			// ends margin pixels from the edge.
			flagRect[i] = new Rect(Screen.width-(i+1)*(MenuGUI.horizontalMargin+flagTexture[0].width),MenuGUI.verticalMargin,flagTexture[0].width,flagTexture[0].height);
		}
	}

	void OnGUI()
	{
		DefineContainers();

		for(int i=0;i<flagRect.Length;i++)
		{
			if (GUI.Button(flagRect[i],string.Empty,flagStyle[i]))
			{
				Game.Lang = i;
			}
		}
	}

}
