using UnityEngine;

/// <summary>
/// At random intervals, spawns a random prefab from objects as a child and plays one random clip on
/// it.
/// </summary>
public class TransportGeneration : MonoBehaviour {


	[SerializeField] private string description;
	[SerializeField] private GameObject[] objects;
	private float initialTime;
	private float timeDif;
	[SerializeField] private float generationPeriod;
	[SerializeField] private float periodVariation;
	
	// Use this for initialization
	void Start () {
		initialTime = Time.time;
	}

	// Update is called once per frame
	void Update () {

			// timeDif is 0 until SetParams sets it, so without SetParams the first vehicle appears
			// on the frame after Start.
			if(Time.time-initialTime>timeDif && objects!=null)
			{
			//Elegimos objeto aleatorio de la lista objects
			int randObject = Random.Range(0,objects.Length);
			//Creamos el objeto a partir de la instanciacion
			GameObject vehicle = Instantiate(objects[randObject]) as GameObject;
			vehicle.transform.localScale = this.transform.localScale;
			vehicle.transform.parent = this.transform;
			//Calculamos animaciones aleatorias
			AnimationOptions(vehicle);
			//Actualizamos los valores de la generacion del vehiculo
			initialTime = Time.time;
			// The next delay is uniform between generationPeriod and generationPeriod +
			// periodVariation.
			timeDif = generationPeriod + Random.Range(0.0f,periodVariation);
			}


	}

	//Calculo de animaciones cogidas del gameobject aleatorio y se le aplica una animacion cualquiera
	void AnimationOptions(GameObject vehicle){
		
		// Clips can only be reached by enumeration, so the loop plays the clip whose position
		// matches the random index.
		int randAnim = Random.Range(0,vehicle.animation.GetClipCount());
		
		int i=0;
		foreach (AnimationState state in vehicle.animation) {
			if(randAnim==i){
				vehicle.animation.Play(state.name);
			}
			i++;
		}
	}

	public void SetParams(GameObject[] objects, float generationPeriod, float periodVariation) {
		this.objects = objects;
		this.generationPeriod = generationPeriod;
		this.periodVariation = periodVariation;
		this.timeDif = 1.5f;
	}
}
