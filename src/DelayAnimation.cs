/*
 * Plays the animation at a random speed between 0.5 and 1.5 for each state and restarts it
 * whenever it stops, so it loops continuously. Disabling the component stops it.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Animation))]

public class DelayAnimation : MonoBehaviour {
	private bool initializing = false;

	void Start (){
		foreach (AnimationState myState in animation){
			myState.speed = Random.value + 0.5f;
		}
	}
	
	void Update (){
		if (!animation.isPlaying){
			animation.Play();
		}
		
		if (!animation.isPlaying && !initializing){
			initializing = true;
		}
	}
	
	/// <summary>
	/// Waits a random part of the clip length, then starts the animation with new random speeds,
	/// but only if it is not already playing.
	/// </summary>
	IEnumerator RandomStart (){
		float randomWait = Random.value * animation.clip.length;
		yield return new WaitForSeconds(randomWait);
		
		if (!animation.isPlaying){
			foreach (AnimationState myState in animation){
				myState.speed = Random.value + 0.5f;
			}
			animation.Play();
		}
	}
	
	void OnDisable (){
		initializing = false;	
		animation.Stop();
	}
}
