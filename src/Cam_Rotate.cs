/*
 * Once Game_Control.winner is set, each frame the camera parents itself to the winner's entry in
 * transArray. It then turns toward that transform with damped slerp and moves forward while
 * farther than dist. It also spins that transform about its y axis.
 */
using UnityEngine;

[System.Serializable]
public class Cam_Rotate : MonoBehaviour {

	public Transform target;
	public float damping = 6f;
	public float dist;
	public Transform[] transArray;
	void Start () {
		target = null;
	}
	
	void LateUpdate () {

		if (Game_Control.winner != 0) {
			target = transArray[Game_Control.winner];
			transform.parent = transArray[Game_Control.winner];
		}

		if (Game_Control.winner != 0 && target != null) {
			Quaternion rotation = Quaternion.LookRotation (target.position - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * damping);
	
			float distance;
			distance = Vector3.Distance(transform.position, transArray[Game_Control.winner].position);
			if(distance > dist) transform.Translate(0, 0, 50*Time.deltaTime);
				// This Rotate is not governed by the distance check, so it runs every frame while
				// a winner exists.
				transArray[Game_Control.winner].Rotate(0, 20*Time.deltaTime, 0);
		}
	}

}
