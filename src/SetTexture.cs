/*
 * Picks one of textures at random in Start; the int range excludes textures.Length, so the index
 * stays in bounds.
 */
using UnityEngine;

public class SetTexture : MonoBehaviour {

	[SerializeField] private Texture2D[] textures;

	// Use this for initialization
	void Start () {

		renderer.material.SetTexture("_MainTex", textures[Random.Range(0,textures.Length)]);

	}
}
