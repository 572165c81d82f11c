/*
 * Each frame eases local yaw toward angles[turn], keeping pitch at 350 and roll zero.
 */
using UnityEngine;

[System.Serializable]
public class Camera_center : MonoBehaviour 
{
	public int[] angles;
	void Update () 
	{
		var f1 = transform.localEulerAngles.y;
		transform.localEulerAngles = Vector3.Lerp(new Vector3(350, f1, 0), new Vector3(350, angles[Game_Control.turn], 0), Time.deltaTime*2);
	}
}
