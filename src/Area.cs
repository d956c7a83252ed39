using UnityEngine;

/// <summary>
/// One of the level's areas. The scene selects exactly one; selecting an area takes the arrow away
/// from the space bar.
/// </summary>
public class Area : MonoBehaviour {
	[SerializeField]
	private bool selected;

	public bool Selected {
		get {
			return selected;
		}
		set {
			selected = value;
			if (selected){
				ChangeAreaGUI.warning = false;
			}
		}
	}
}
