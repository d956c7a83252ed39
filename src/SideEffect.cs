using UnityEngine;

/// <summary>
/// A consequence of a factor's actions: active once that factor has taken the given number of
/// actions. Its texts are looked up by the object's name.
/// </summary>
public class SideEffect : MonoBehaviour {
	[SerializeField]
	private Factor factor;
	[SerializeField]
	private int action;
	
	public bool isActive {
		get {
			return factor.gameObject.active && factor.NumActions >= action;
		}
	}
	
	public string title {
		get {
			return MultiLangManager.get(name);
		}
	}
	
	public string description {
		get {
			return MultiLangManager.get(name + " Description");
		}
	}
}
