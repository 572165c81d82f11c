/*
 * Keeps one persistent audio player for game sounds: the first instance to wake becomes the static
 * instance and survives scene loads, and any later copy destroys its own object. Each play method
 * fires its clip once at full volume on the shared source and does nothing when no source is
 * assigned.
 */
using UnityEngine;
using System;

[Serializable]
public class Sound_Manager_JS : MonoBehaviour {
	[NonSerialized]
	public static Sound_Manager_JS instance;
	public AudioClip winSound;
	public AudioClip loseSound;
	public AudioClip diceSound;
	public AudioClip gotiLostSound;
	public AudioClip gotiMoveSound;
	public AudioClip gotiNewSound; 
	public AudioSource audioSource;
	public  virtual void Awake(){
		if(instance != null && instance != this)
		{
			Destroy(gameObject);
		}
		else{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	public virtual  void play_winSound (){
		if (audioSource != null) {
			// PlayOneShot lets clips overlap instead of cutting off the sound already playing.
			audioSource.PlayOneShot (winSound, 1);
		}
	}

	public virtual  void play_loseSound (){
		if (audioSource != null) {
			audioSource.PlayOneShot (loseSound, 1);
		}
	}

	public virtual  void play_diceSound (){
		if (audioSource != null) {
			audioSource.PlayOneShot (diceSound, 1);
		}
	}

	public virtual  void play_gotiLostSound (){
		if (audioSource != null) {
			audioSource.PlayOneShot (gotiLostSound, 1);
		}
	}
	public virtual  void play_gotiMoveSound (){
		if (audioSource != null) {
			audioSource.PlayOneShot (gotiMoveSound, 1);
		}
	}

	public virtual  void play_gotiNewSound (){
		if (audioSource != null) {
			audioSource.PlayOneShot (gotiNewSound, 1);
		}
	}
}
