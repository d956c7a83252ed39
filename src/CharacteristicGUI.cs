/*
 * Draws one characteristic's panel: a tick or cross showing whether it is balanced, a fill bar for
 * its current value, a border, and a marker at the balance point. Start builds the rectangles once
 * from the panel texture. Each OnGUI then only updates the fill width from the characteristic's
 * value before drawing.
 */
using UnityEngine;

[RequireComponent(typeof(Characteristic))]
public class CharacteristicGUI : MonoBehaviour {
	private const int verticalPadding = 54;
	private const int horizontalPadding = 5;
	private const int height = 21;
	private const int width = 117;
	private const int checkerYpos = 24;

	[SerializeField]
	private Characteristic characteristic;
	[SerializeField]
	private int pos;
	private Texture2D characteristicTexture;
	private Rect panelRect;
	private Rect characteristicRect;

	[SerializeField]
	private Texture2D tick;
	[SerializeField]
	private Texture2D cross;
	private Rect checkerRect;
	
	[SerializeField]
	private Texture2D balanceSign;
	private Rect balanceSignRect;
	
	[SerializeField]
	private Texture2D valueSignOn, borderOn;
	[SerializeField]
	private Texture2D valueSignOff, borderOff;
	private Rect valueSignRect;

	
	void Start () {
		string imagePath = "GUI/Game/" + MultiLangManager.Lang +"/"+ gameObject.name;
		characteristicTexture = (Texture2D) Resources.Load(imagePath);
		DefineContainers();
	}
	
	void DefineContainers (){
		// Panels sit on the side opposite the area tiles, at the right edge normally and at the
		// left when Inverse is set, and stack by pos.
		panelRect = new Rect(GUIManager.Inverse ? GUIManager.horizontalMargin : Screen.width - characteristicTexture.width - GUIManager.horizontalMargin, GUIManager.verticalMargin + pos * (characteristicTexture.height + GUIManager.verticalMargin), 
						characteristicTexture.width, characteristicTexture.height);
						
		checkerRect = new Rect(panelRect.x + (panelRect.width - tick.width)/2, panelRect.y + checkerYpos, tick.width, tick.height);	
		characteristicRect = new Rect(panelRect.x + horizontalPadding, panelRect.y + verticalPadding, width, height);
		
		// The fill sits one pixel inside the border and has zero width until UpdateContainers sets
		// it.
		valueSignRect = new Rect(characteristicRect.x + 1, characteristicRect.y + 1, 0, 19);
		
		// Panels other than pos 0 read the scale reversed, using 1 minus the fraction. For
		// example, 0.3 puts the marker at 81.9 pixels across the 117-pixel bar.
		float percentage = width * (pos == 0 ? characteristic.BalancedPercentage : 1 - characteristic.BalancedPercentage);
		balanceSignRect = new Rect(characteristicRect.x + percentage - (balanceSign.width/2), characteristicRect.y, balanceSign.width, balanceSign.height);
	}
	
	void UpdateContainers (){
		valueSignRect.width = width * (pos == 0 ? characteristic.Val : 1 - characteristic.Val);
	}
	
	void OnGUI () {
		UpdateContainers();
		GUI.DrawTexture(panelRect,characteristicTexture);
		
		GUI.DrawTexture(checkerRect , characteristic.Balanced ? tick : cross);

		GUI.DrawTexture(valueSignRect,characteristic.Balanced ? valueSignOn  : valueSignOff);
		
		// The border is drawn after the fill so it frames it, and the balance marker is drawn last
		// so it sits on top.
		GUI.DrawTexture(characteristicRect , characteristic.Balanced ? borderOn  : borderOff);
		
		GUI.DrawTexture(balanceSignRect , balanceSign);
		
	}
}
