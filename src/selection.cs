/*
 * Each frame moves this marker to the board corner of the player whose turn it is; any other turn
 * value leaves it in place.
 */
using UnityEngine;
using System;

[Serializable]
public class selection : MonoBehaviour {
    public virtual  void  Update (){
	switch(Game_Control.turn){
		case 1:
			transform.position = new Vector3 (27, 0.1f, 27);
			break;
		case 2:
			transform.position = new Vector3 (27, 0.1f, -27);
			break;
		case 3:
			transform.position = new Vector3 (-27, 0.1f, -27);
			break;
		case 4:
			transform.position = new Vector3 (-27, 0.1f, 27);
			break;
		}
	}
}
