/*
 * Clicking the space bar button or releasing the Space key moves the area selection to the next
 * area in the list, wrapping from the last to the first. While the static warning flag is set, an
 * arrow also slides down toward that button.
 */
using UnityEngine;

public class ChangeAreaGUI: MonoBehaviour{
	private const int yPos = 31;
	private const float displacementSpeed = 30;
	internal static bool warning = false;
	
	[SerializeField]
	private Area[] area;
	[SerializeField]
	private Texture2D arrowTexture;
	
	private Rect arrowRect;
	private float initialArrowYpos;
	private GUIStyle spaceStyle;
	private Rect spaceRect;
	
	
	void Start (){
		spaceStyle = new GUIStyle();
		string spaceBarPath = "GUI/Game/" +  MultiLangManager.Lang + "/Space Bar ";
		spaceStyle.normal.background = Resources.Load(spaceBarPath + "Normal") as Texture2D;
		spaceStyle.hover.background = Resources.Load(spaceBarPath +  "Hover") as Texture2D;
		spaceStyle.active.background = Resources.Load(spaceBarPath +  "Active") as Texture2D;
		
		
		spaceRect = new Rect(GUIManager.Inverse ? Screen.width - GUIManager.horizontalMargin - spaceStyle.normal.background.width : GUIManager.horizontalMargin,Screen.height - 60 - yPos, spaceStyle.active.background.width, spaceStyle.active.background.height);

		// The arrow starts 30 pixels above touching the button, so at 30 pixels per second each
		// slide lasts one second before it resets.
		initialArrowYpos = spaceRect.y - arrowTexture.height - displacementSpeed;
		arrowRect = new Rect((GUIManager.Inverse ? Screen.width - GUIManager.border : 0) + (GUIManager.border - arrowTexture.width)/2 , initialArrowYpos, arrowTexture.width, arrowTexture.height);
	}
	
	void Update (){
		arrowRect.y+= Time.deltaTime * displacementSpeed;
		if (arrowRect.yMax >= spaceRect.yMin){
			arrowRect.y = initialArrowYpos;
		}	
	}
	
	void OnGUI (){
		if (warning){
			GUI.DrawTexture(arrowRect, arrowTexture);
		}
		
		if (GUI.Button(spaceRect, string.Empty, spaceStyle) || (Event.current.type == EventType.KeyUp && Event.current.keyCode == KeyCode.Space)){
			bool moved = false;
			int i = 0;
			while (!moved){
				// With 3 areas and area 2 selected, the selection passes to area 0.
				if (area[i].Selected){
					area[i].Selected = false;	
					i = (i+1)%area.Length;
					area[i].Selected = true;
					moved = true;
				}
				i+= 1%area.Length;
			}
		}
	}
}
