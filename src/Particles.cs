/*
 * Destroys its own game object four seconds after Start; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Particles : MonoBehaviour 
{
	void Start () 
	{
		Destroy(this.gameObject, 4);
	}
	
	void Update () 
	{
	}
}
