/*
 * Plays random clips from the list one after another. Looping is off, so when a clip ends a new
 * one is picked, possibly the same.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour {
	[SerializeField]
	private AudioClip[] backgrounMusic;
	
	void Start (){
		audio.loop = false;
		PlayMusic();
	}
	
	void Update (){
		if (!audio.isPlaying){
			PlayMusic();
		}
	}
	
	private void PlayMusic(){
		audio.clip = backgrounMusic[Random.Range(0, backgrounMusic.Length)];
		audio.Play();
	}
}
