using UnityEngine;

/// <summary>
/// A factor of its parent Area, with its actions. Action 0 is the situation before any action, so
/// MaxActions is one less than the number of slots. Showing the factor's card takes the next action.
/// </summary>
public class Factor : MonoBehaviour {
	[SerializeField]
	private Marker marker;
	private string[] messages;
	private int numActions;
	private bool markerSeen;
	
	public int MaxActions {
		get {
			return messages.Length - 1;
		}
	}
	
	public int NumActions {
		get {
			return numActions;
		}
	}
	
	public void createActions (int count){
		messages = new string[count];
		numActions = 0;
	}
	
	public void addAction (int n, float val, string title, string description){
		messages[n] = title + ": " + description;
	}
	
	public string getMessage (int k){
		return messages[k];
	}
	
	void Update (){
		bool seen = marker.isVisible;
		if (seen && !markerSeen && !Environment.succeed){
			TakeAction();
		}
		markerSeen = seen;
	}
	
	/// <summary>
	/// A card of an area that is not selected points the arrow at the space bar instead.
	/// </summary>
	void TakeAction (){
		if (!transform.parent.GetComponent<Area>().Selected){
			ChangeAreaGUI.warning = true;
		}
		else if (numActions < MaxActions){
			numActions++;
			Game.User.currentScore.actions++;
			MessagePanel.SetMessage(getMessage(numActions), true);
		}
		else {
			MessagePanel.SetMessage(MultiLangManager.get("No Actions Left"), false);
		}
	}
}
