/*
 * Shows a scrollable panel that lists each area's factors, with their names and action messages,
 * and then every active side effect. Start collects the child AreaGUI, Factor and SideEffect
 * components once and fills a grid indexed by area position and factor slot. OnGUI recomputes the
 * panel rectangle every frame and draws from that grid.
 */
using UnityEngine;

public class ActionsSummaryPanel : MonoBehaviour {
	[SerializeField]
	private GUISkin skin;
	private Factor[,] factors;
	private SideEffect[] sideEffects;
	
	//panel de las acciones
	private Rect summaryPanel;
	
	private Vector2 scrollViewVector;
	private string title;
	
	void Start (){

		title = MultiLangManager.get("ActionSummary");
		scrollViewVector = Vector2.zero;
	
		//cojemos las acciones
		AreaGUI[] areas = GetComponentsInChildren<AreaGUI>();
		// Each area goes at the index given by its pos, so pos values must cover 0 to the area
		// count minus one; an index that no area matches stays null.
		AreaGUI[] areasOrdered = new AreaGUI[areas.Length];
		for (int i = 0; i < areasOrdered.Length; i++){
			for (int j = 0; j < areas.Length; j++){
				if (areas[j].pos == i){
					areasOrdered[i] = areas[j];	
				}
			}
		}
			
		
		// The column count is total factors divided by area count, using integer division. For
		// example, 9 factors under 3 areas give 3 columns, so each area is taken to hold the same
		// number of factors.
		factors = new Factor[areasOrdered.Length, GetComponentsInChildren<Factor>().Length / areasOrdered.Length];
		for (int i = 0; i < areasOrdered.Length; i++){
			Factor[] fs = areasOrdered[i].factors;
			for (int j = 0; j < fs.Length; j++){
				factors[i,j] = fs[j];
			}	
		}
		
		//cojemos los efectos secundarios
		sideEffects = GetComponentsInChildren<SideEffect>();
		
		DefineContainers();
	}
	

//-------helper's method-----------------
	void DefineContainers()	{	
		// Width leaves out the border and horizontal margin on both sides plus the scroll view's
		// left and right overflow. OnGUI calls this every frame, so the panel follows changes in
		// screen size.
		float areasSummaryWidth = Screen.width - GUIManager.border - GUIManager.horizontalMargin - (skin.scrollView.overflow.left + skin.scrollView.overflow.right) - GUIManager.horizontalMargin - GUIManager.border;
		float areasSummaryHeight = Screen.height + skin.scrollView.contentOffset.y - 2 * GUIManager.verticalMargin - skin.scrollView.overflow.top - skin.scrollView.overflow.bottom;
		summaryPanel = new Rect(GUIManager.border + GUIManager.horizontalMargin, -skin.scrollView.contentOffset.y + GUIManager.verticalMargin + skin.scrollView.overflow.top, areasSummaryWidth, areasSummaryHeight);	
	}
	

	void OnGUI (){
		DefineContainers();
						
		//creamos el panel con su scrollview para ver las acciones y los efectos secundarios
		GUILayout.BeginArea(summaryPanel, title, skin.scrollView);
		scrollViewVector = GUILayout.BeginScrollView(scrollViewVector, skin.horizontalScrollbar, skin.verticalScrollbar);
		GUILayout.BeginVertical();
		//mostramos la info de las acciones
		for (int i = 0; i < factors.GetLength(0); i++){
			for (int j = 0; j < factors.GetLength(1); j++){
				GUILayout.Label(MultiLangManager.get(factors[i,j].name), skin.customStyles[i]);
				string msg = string.Empty;
				// A factor with no actions shows message 0. Otherwise it shows messages 1 to
				// NumActions, so 2 actions give messages 1 and 2.
				if (factors[i,j].NumActions==0)	{
					msg += factors[i,j].getMessage(0) + "\n";
				}
				for (int k = 1; k <= factors[i,j].NumActions; k++)	{
					msg += factors[i,j].getMessage(k) + "\n";
				}
				// Removes the newline added after the last message.
				msg = msg.Substring(0, msg.Length - 1);
				// Description styles come after the per-area title styles: with 3 areas, the row
				// at index 1 uses customStyles[4].
				GUILayout.Label(msg, skin.customStyles[i%GetComponentsInChildren<Area>().Length + GetComponentsInChildren<Area>().Length]);
			}	
		}
		
		//efectos secundarios
		GUILayout.Label(MultiLangManager.get("Side Effects"), skin.customStyles[6]);
		//---rellenamos la info de toos los efectos secundarios---
		for (int i = 0; i < sideEffects.Length; i++){
			// Only side effects that are currently active are listed.
			if (sideEffects[i].isActive){
				GUILayout.Label(sideEffects[i].title + "\n" + sideEffects[i].description, skin.customStyles[7]);	
			}
		}
	
		GUILayout.EndVertical(); 
		GUILayout.EndScrollView();
		GUILayout.EndArea(); 	
	}
}
