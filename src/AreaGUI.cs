/*
 * Draws one clickable area tile with an action bar for each of its factors, and a click makes this
 * area the only selected one among its siblings. Start first trims the factor list for the level
 * and loads textures, then computes every rectangle once. After that, OnGUI only resizes the bars
 * from each factor's current action count. The background and mask textures are static, so all
 * instances share them.
 */
using UnityEngine;

[RequireComponent (typeof (Area))]
public class AreaGUI: MonoBehaviour{
	private const int firstAreaYpos = 120;
	private const int actionsXpos = 18;
	private const int actionsYpos = 42;
	private const int actionsWidth = 97;
	private const int actionsHeight = 5;
	private const int actionVerticalSeparation = 19;
	private static Texture2D blackBackgroundTexture = null, disableTexture;
	
	//si no lo pongo static no carga de la carpeta resources
	private static void loadCommonTextures (){
		if (blackBackgroundTexture == null){	
			blackBackgroundTexture = (Texture2D) Resources.Load("GUI/Game/panel-negro");	
		}
		
		if (disableTexture == null){
			disableTexture = (Texture2D) Resources.Load("GUI/Game/lat-izq-opacidad");		
		}
	}
	
	private Area area;
	[SerializeField]
	internal int pos;
	private Texture2D areaTexture;
	private Rect areaRect;
	
	[SerializeField]
	private Texture2D factorActionTexture;
	[SerializeField]
	private GUIStyle selectionStyle;
	
	private Rect blackBackgroundRect;
	private Rect disableMaskRect;
	public Factor[] factors;
	private Rect[] factorsRect;
	private int[] actionWidth;
	
	void Start (){
		DefineContent();
		DefineContainers();
	}
	
	void DefineContent (){
		loadCommonTextures();
		
		area = GetComponent<Area>();
		//guardamos la textura del area	en el idioma correspondiente
		string texturePath = "GUI/Game/" + MultiLangManager.Lang + "/" + name + " " + (Game.levelSelected < 3 ? Game.levelSelected : 2);
		areaTexture =(Texture2D) Resources.Load(texturePath);
		
		// On levels 0 and 1 only the first levelSelected + 2 factors are kept, for example 2 on
		// level 0. The rest are deactivated and dropped from the array.
		if (Game.levelSelected < 2){
			//guardamos el numero de factores en variable auxiliar
			Factor[] auxiliar = new Factor[Game.levelSelected+2];
			//guardamos los factores de la variable factors que deseemos en auxiliar
			for (int i = 0; i < auxiliar.Length; i++){
				auxiliar[i] = factors[i];
			}
			//desactivamos los factores sobrantes
			for (int i = auxiliar.Length; i < factors.Length; i++){
				factors[i].gameObject.SetActiveRecursively(false);
			}
			//guardamos en la variable factors lo que queremos de auxiliar
			factors = auxiliar;
		}
	}
		
	void DefineContainers (){	
		// Inverse mirrors the tile to the right edge. Tiles stack downward from y 120 by pos, each
		// step being one texture height plus the vertical margin.
		areaRect = new Rect(GUIManager.Inverse ? Screen.width - areaTexture.width - GUIManager.horizontalMargin : GUIManager.horizontalMargin, firstAreaYpos + pos * (GUIManager.verticalMargin + areaTexture.height), areaTexture.width, areaTexture.height);			
		disableMaskRect = new Rect(GUIManager.Inverse ? Screen.width - disableTexture.width : 0, areaRect.y, disableTexture.width, areaRect.height);
				
				
		// The background height covers all bars plus the gaps between them, with one gap fewer
		// than bars.
		blackBackgroundRect = new Rect(areaRect.x +actionsXpos, areaRect.y + actionsYpos, actionsWidth, factorActionTexture.height * factors.Length + actionVerticalSeparation * (factors.Length - 1));		
	
		factorsRect = new Rect[factors.Length];	
		actionWidth = new int[factors.Length];
		for (int i = 0; i < factors.Length; i++){
			factorsRect[i] = new Rect(areaRect.x +actionsXpos, areaRect.y + actionsYpos + i*(actionVerticalSeparation +  factorActionTexture.height), 0, actionsHeight);	
			// One action step is the tile width divided by MaxActions, minus one pixel, then
			// floored. For example, a 120-pixel tile with 4 actions gives 29.
			actionWidth[i] = Mathf.FloorToInt(areaRect.width / factors[i].MaxActions - 1);
		}
	}
	
	void OnGUI (){

		GUI.DrawTexture(blackBackgroundRect, blackBackgroundTexture);
		for (int i = 0; i < factors.Length; i++){
			// The bar grows with the factor's current action count each frame, starting from the
			// zero width set in DefineContainers.
			factorsRect[i].width = factors[i].NumActions * actionWidth[i];
			GUI.DrawTexture(factorsRect[i], factorActionTexture);
		}
	
		if (!area.Selected){
			if (GUI.Button(areaRect, areaTexture, selectionStyle)){
				// The tile to select is matched by name among all Area components under the same
				// parent.
				Area[] allareas = transform.parent.GetComponentsInChildren<Area>();
				for (int i = 0; i < allareas.Length; i++){
					if (allareas[i].name != area.name){
						allareas[i].Selected = false;	
					}
					else {
						allareas[i].Selected = true;
					}
				}
			}
			// Tiles that are not selected get the disable mask drawn over them.
			GUI.DrawTexture(disableMaskRect, disableTexture);
		}
		else{
			GUI.DrawTexture(areaRect, areaTexture);
		}
	}
}
