/*
 * Scrolls the renderer's main texture along (xMov, yMov) at rate scrollSpeed; e.g. speed 0.5 and
 * xMov 1 give offset (2, 0) at 4 seconds.
 */
using UnityEngine;

[RequireComponent(typeof(Material))]
public class TextureScroller : MonoBehaviour {

	[SerializeField]
	private float scrollSpeed;
	[SerializeField]
	private float xMov;
	[SerializeField]
	private float yMov = 0.0F;
	
	// Update is called once per frame
	void Update () {
		vertidosMovement();
	}
	void vertidosMovement(){

		float offset = Time.time * scrollSpeed;
		renderer.material.mainTextureOffset = new Vector2(xMov, yMov) * offset;
	}

	public void setScrollSpeed(float speed){
		scrollSpeed = speed;
	}

}
