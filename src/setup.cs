using UnityEngine;
using System;

[Serializable]
public class setup : MonoBehaviour {
    public GUISkin ludoSkin;
    public Texture2D title;
    public Texture2D Select;
    public Texture2D Loading_image;


    [NonSerialized]
    public static int p1set;

    [NonSerialized]
    public static int p2set;

    [NonSerialized]
    public static int p3set;

    [NonSerialized]
    public static int p4set;
    public int gTurn;
    public AudioClip navSound;
    public Texture2D[] pstatus;
    public Texture2D back;
    public GameObject loading;
    public bool isloading;
    /// <summary>
    /// Survives scene loads, so its static p*set choices and loading overlay carry into the next
    /// scene.
    /// </summary>
    public virtual  void Awake (){
		DontDestroyOnLoad (this.gameObject);
	}
    public virtual  void Start (){
		Resources.UnloadUnusedAssets ();
	}
    public virtual  void Update (){
		// While loading, scene 3 is loaded once, as soon as gTurn is above zero.
		if (isloading) {
			loading.SetActive (true);
			if(gTurn > 0) {
				Application.LoadLevel (3);
				isloading = false;
			}
		}
	}
    public virtual  void OnGUI (){
		if (!isloading)
			GUI.skin = ludoSkin;
	}
    /// <summary>
    /// Level buttons 1, 2 and 3: the number is kept for Game_Control.Awake, and loading starts.
    /// </summary>
    public virtual  void levelBtnClick_menu (int no){
		PlayerPrefs.SetInt ("Level_btn_No", no);
		isloading = true;
	}
    /// <summary>
    /// Always returns 0 whatever the arguments.
    /// </summary>
    public virtual  int SelectPlayer (
        int a ,
         int b
    ){
		return 0;
	}
}
