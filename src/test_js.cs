/*
 * Registers itself as the static instance on Awake, then on Start calls test_cs's instance.
 */
using UnityEngine;
using System;

[Serializable]
public class test_js : MonoBehaviour {
	[NonSerialized]
	public static test_js instance;
    public virtual  void Awake (){
		instance = this;
	}
    public virtual  void Start (){
		test_cs.instance.call_cs ();
	}
	public virtual  void call_js (){
		print ("JS Calling");
	}
}
