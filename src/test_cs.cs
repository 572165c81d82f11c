using UnityEngine;
using System;

[Serializable]
public class test_cs : MonoBehaviour {
	[NonSerialized]
	public static test_cs instance;
    public virtual  void Awake (){
		instance = this;
	}
    /// <summary>
    /// Relies on test_js.instance being set by its own Awake before this Start runs.
    /// </summary>
    public virtual  void Start (){
		test_js.instance.call_js ();
	}
	public virtual  void call_cs (){
		print ("CS Calling");
	}
}
