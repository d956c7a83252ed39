/*
 * Tints legacy particles by height, between a base color and a highlight color. Both colors
 * brighten in steps, every five seconds and on key 1, and wrap back to black once the highlight's
 * red reaches 1; key 2 darkens them.
 */
using UnityEngine;

internal class VolumetricCloudEdited : MonoBehaviour
{
   Color CloudColor = Color.black;
   Color CloudHighlight = Color.black;
   float CloudAlt;
   const float offset = 0.2f;

   const float CloudHeight = 60.0f;

   float changeTime;

   [SerializeField] private float variationColorCloud;
   [SerializeField] private float variationColorHigh;



   private void Start()
   {
      CloudAlt = transform.position.y - 30;
 
   }

   private void LateUpdate()
   {
      Particle[] particles = particleEmitter.particles;
 
      for (int i = 0; i < particles.Length; ++i)
      {
         // Gives t = 0 at 18 units below the start height and t = 1 at 42 units above it;
         // Color.Lerp clamps outside that range, and a particle at the start height gets t = 0.3.
         float altitude = (particles[i].position.y - CloudAlt) / CloudHeight - offset;
 
         particles[i].color = Color.Lerp(CloudColor, CloudHighlight, altitude);
      }
 
      // Particles are structs copied out of the emitter, so the new colors apply only once the
      // array is assigned back.
      particleEmitter.particles = particles;
 
   }

   void Update(){

		// changeTime starts at 0, so the first step happens once it drops below zero, on the
		// second frame.
		if(changeTime<0){
			CloudColor.r+=variationColorCloud;
			CloudColor.g+=variationColorCloud;
			CloudColor.b+=variationColorCloud;
			
			CloudHighlight.r+=variationColorHigh;
			CloudHighlight.g+=variationColorHigh;
			CloudHighlight.b+=variationColorHigh;

			if(CloudHighlight.r >=1){
				CloudColor.r=0;
				CloudColor.g=0;
				CloudColor.b=0;
				
				CloudHighlight.r=0;
				CloudHighlight.g=0;
				CloudHighlight.b=0;
			}

			changeTime=5;
		}else{
			changeTime-=Time.deltaTime;
		}
	}

   void OnGUI ()
	{
		if (Event.current.type == EventType.KeyUp) {
			if(Event.current.keyCode == KeyCode.Alpha1) {
				particleEmitter.minSize = 1;
				particleEmitter.maxSize = 2;
				
				CloudColor.r+=variationColorCloud;
				CloudColor.g+=variationColorCloud;
				CloudColor.b+=variationColorCloud;
				
				CloudHighlight.r+=variationColorHigh;
				CloudHighlight.g+=variationColorHigh;
				CloudHighlight.b+=variationColorHigh;
			}
			if(Event.current.keyCode == KeyCode.Alpha2) {
				
				CloudColor.r-=variationColorCloud;
				CloudColor.g-=variationColorCloud;
				CloudColor.b-=variationColorCloud;
				
				CloudHighlight.r-=variationColorHigh;
				CloudHighlight.g-=variationColorHigh;
				CloudHighlight.b-=variationColorHigh;				
			}



		}
	
	}
}
