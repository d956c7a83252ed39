/*
 * Swaps the renderer's main texture when key 1, 2, 3 or 4 is released, choosing dark, normal,
 * clear or toxic smoke, and logs the choice. Other keys, and key presses, are ignored.
 */
using UnityEngine;

public class SmokeSettings : MonoBehaviour {
	
	public Texture2D darkSmoke;
	public Texture2D normalSmoke;
	public Texture2D clearSmoke;
	public Texture2D toxicSmoke;
	
	void  OnGUI (){
		if (Event.current.type == EventType.KeyUp) {
			if(Event.current.keyCode == KeyCode.Alpha1) {
				print ("Dark Smoke");
				renderer.material.mainTexture = darkSmoke;
			};
			if(Event.current.keyCode == KeyCode.Alpha2) {
				print ("Normal Smoke");
				renderer.material.mainTexture = normalSmoke;
			};
			if(Event.current.keyCode == KeyCode.Alpha3) {
				print ("Clear Smoke");
				renderer.material.mainTexture = clearSmoke;
			};
			if(Event.current.keyCode == KeyCode.Alpha4) {
				print ("Toxic Smoke");
				renderer.material.mainTexture = toxicSmoke;
			};
			
		}
	}
}
