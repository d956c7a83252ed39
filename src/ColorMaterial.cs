/*
 * Gives the material at the configured index a random color, with each channel between 0 and 1.
 */
using UnityEngine;

public class ColorMaterial : MonoBehaviour {
	[SerializeField]
	private int value;
	
	void Start (){	
		renderer.materials[value].SetColor("_Color", new Color(Random.Range(0f, 255f)/ 255f, Random.Range(0f, 255f)/ 255f, Random.Range(0f, 255f)/ 255f));
	}
}
