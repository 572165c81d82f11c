/*
 * Draws a crosshair texture at the mouse pointer, but only while Fire1 was pressed this frame;
 * Update sets the flag each frame and OnGUI reads it.
 */
using UnityEngine;
using System;

[Serializable]
public class Mouse : MonoBehaviour {

	public Texture2D crosshairTexture;
	public bool isshow;
    public virtual  void Start (){
	}
    public virtual  void OnGUI (){
		if (isshow) {
			Vector2 mp;
			mp = Event.current.mousePosition;
			GUI.DrawTexture (new Rect (mp.x-crosshairTexture.width/2, mp.y-crosshairTexture.height/2, crosshairTexture.width/2, crosshairTexture.height/2), crosshairTexture);
		}
	}
    public virtual  void Update (){
		if (Input.GetButtonDown ("Fire1")) {
			isshow = true;
		}else{
			isshow = false;
		}
	}
}
