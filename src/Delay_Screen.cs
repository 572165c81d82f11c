using UnityEngine;
using System;

[Serializable]
public class Delay_Screen : MonoBehaviour {
    [NonSerialized]
    public static float a;

    public virtual  void Awake (){
		a = 0;
		Time.timeScale = 1;
	}
    public virtual  void Start (){
	}
    /// <summary>
    /// Splash timer: after 6.5 seconds of scaled time scene 1 loads; Awake resets timeScale to 1 so
    /// a paused game cannot stall it.
    /// </summary>
    public virtual  void Update (){
		a += Time.deltaTime;
		if (a > 6.5f) {
			Application.LoadLevel(1);
		}
	}
}
