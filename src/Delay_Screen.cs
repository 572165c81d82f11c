/*
 * Counts seconds from Awake, which also resets time scale to 1, then loads scene 1 after 6.5
 * seconds.
 */
using UnityEngine;
using System;

[Serializable]
public class Delay_Screen : MonoBehaviour {
    [NonSerialized]
    public static float timer;

    public virtual  void Awake (){
		timer = 0;
		Time.timeScale = 1;
	}
    public virtual  void Start (){
	}
    public virtual  void Update (){
		timer += Time.deltaTime;
		if (timer > 6.5f) {
			Application.LoadLevel(1);
		}
	}
}
