using UnityEngine;

public class ElectricWires : MonoBehaviour {
	
	public Color auxColor;
	private float offset;
	private float scrollSpeed=0.2f;
	private float rangoMov;
	private bool growing;

	// Use this for initialization
	void Start () {

		auxColor = this.transform.renderer.material.color;
		growing=false;
		rangoMov=0.005f;
	}
	
	// Update is called once per frame
	void Update () {
		//Movimiento de la textura de cables electricos
		offset = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset,0));
		// Z scale ping-pongs between about 0.75 and 1 in 0.005 steps per frame: about 50 frames
		// each way, so the pulse rate follows the frame rate. X and Y are forced to 1.
		if(growing){
		    if(this.transform.localScale.z>1)
			   growing=false;
		    this.transform.localScale = new Vector3(1,1,this.transform.localScale.z+rangoMov);
		}else{
			if(this.transform.localScale.z<0.75f)
				growing=true;
			this.transform.localScale = new Vector3(1,1,this.transform.localScale.z-rangoMov);
			
		}
	}
}
