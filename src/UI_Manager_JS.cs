/*
 * Switches between the game-play, pause and result panels in response to button and game calls.
 * The first instance to wake is kept across scene loads as the static instance; any later copy
 * destroys its own object.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class UI_Manager_JS : MonoBehaviour {

	public GameObject gamePlayPanel;
	public GameObject pausePanel;
	public GameObject completePanel;
	public Text completeTxt;
	[NonSerialized]
	public static UI_Manager_JS instance;
	public  virtual void Awake(){
		if(instance != null && instance != this)
		{
			Destroy(gameObject);
		}
		else{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	public virtual  void pauseBtnClick_gamePlay (){
		pausePanel.SetActive (true);
		gamePlayPanel.SetActive (false);
	}
	public virtual  void completeFunctionCall(bool isWin){
		gamePlayPanel.SetActive (false);
		completePanel.SetActive (true);
		// The flag picks which side's win text is shown.
		if (isWin == true) {
			completeTxt.text = "Red's Win !";
			completeTxt.color = Color.green;
		} else {
			completeTxt.text = "Green's Win !";
			completeTxt.color = Color.green;
		}
	}

	public virtual  void gamePlay_hide (){
		gamePlayPanel.SetActive (false);
	}
}
