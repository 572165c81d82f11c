/*
 * Holds the shared game state in static fields: turn, gameMode, diceNo, throwNo, the field array f
 * and winner. Moving_Dice and Cpu_Control read and write these fields. Awake resets them and reads
 * the saved level to make seat 3 cpu, human or off, and it makes seat 1 human. Start spawns the
 * pieces, sets the throw count and enters dice mode. ChangeMode and ChangePlayer hand the dice on,
 * and CheckForWinner tests the home fields of seats 1 and 3.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Game_Control : MonoBehaviour 
{
	public int[] players;
	public GameObject p1o;
	public GameObject p3o;
	
	public GameObject pause;
	
	public GameObject particles;
	
	/// <summary>
	/// turn is a seat number from 1 to 4, used to index players.
	/// </summary>
	public static int turn;
	/// <summary>
	/// f holds, per board field index, the seat number stored there; Awake allocates 57 fields.
	/// </summary>
	public static int[] f;
	public static int gameMode = (int)Mode.start;
	
	public string[] p1base;
	public string[] p3base;
	
	public static int diceNo;
	/// <summary>
	/// Throws left in the current turn; Moving_Dice decrements it per roll.
	/// </summary>
	public static int throwNo;
	
	public static UnityScript.Lang.Array moveList;
	public static GameObject selection;
	
	/// <summary>
	/// Sized 5 so indices 1 to 4 match the base field numbers; index 0 is unused.
	/// </summary>
	public static int[] p1start = new int[5];
	public static int[] p3start = new int[5];
	
	public static Vector3 startPos;
	
	public static int cmove;
	
	[HideInInspector]
	public float counter;
	
	
	public GameObject[] p1pieces;
	public GameObject[] p3pieces;
	
	public Moving_Dice diceScript;
	public Cpu_Control cpuScript;
	
	public GUISkin ludoSkin;
	
	/// <summary>
	/// 0 means no winner yet; otherwise it holds the winning seat.
	/// </summary>
	public static int winner = 0;

	public AudioClip pieceSound;
	public AudioClip diceSound;
	public AudioClip winSound;
	
	public Texture2D Win_Dialog;
	
	public Texture2D lose_Dialog;
	public Texture2D Restart;
	public Texture2D Menu;

	public bool Showadd = true;
	public GameObject Admobe;
	public bool Correct;
	
	public GameObject[] OtherObject;
	public GameObject allParticle;
	public GameObject maincamera;
	public GameObject Win_Dialog1;
	public GameObject lose_Dialog1;
	
	public AudioSource audio;
	
	// Singleton instance of Game_Control
	public static Game_Control instance;
	
	/// <summary>
	/// Static fields keep their values across scene loads, so RestartButton's reload depends on
	/// this reset of turn, winner and f.
	/// </summary>
	void Awake(){
		instance = this;

		
		allParticle.SetActive(false);
		maincamera.SetActive(false);
		Win_Dialog1.SetActive(false);
		lose_Dialog1.SetActive(false);
		
		for (var i = 0; i < OtherObject.Length; i++) 
		{ 
			OtherObject[i].SetActive(true); 
		} 
		
		// GetInt returns 0 for a missing key, which matches no branch and leaves players[3] as set
		// in the inspector.
		var setLevel = PlayerPrefs.GetInt("Level_btn_No");
		if(setLevel == 1)
		{
			players[3] = (int)Player.cpu;
		}
		else if(setLevel == 2  )
		{
			players[3] = (int)Player.human;
		}
		else if(setLevel == 3  )
		{
			players[3] = (int)Player.off;
		}
		players[1] = (int)Player.human;
		turn = 1;
		
		winner = 0;
		
		f = new int[57];
	}
	
	void Start () 
	{
		Showadd = true;
		
		
		diceScript = GameObject.Find("dice").GetComponent<Moving_Dice>();
		cpuScript = GameObject.Find("CPU").GetComponent<Cpu_Control>();
		
		CreatePlayers();
		
		CheckThrowNo(turn);
		gameMode = (int)Mode.dice;
		
		
		cpuScript.isThrow = false;
		cpuScript.isSelect = false;
		
		GameObject setup = GameObject.Find("setup");
		Destroy(setup);
		
		winner = 0;
	}
	
	/// <summary>
	/// Base object names are read from p1base[1..4] and p3base[1..4], so each array needs at least
	/// five entries. Each spawned piece records its base index in baseField.
	/// </summary>
	public virtual void CreatePlayers () 
	{
		if(players[1] == (int)Player.human || players[1] == (int)Player.cpu)
		{
			p1pieces = new GameObject[4];
			for (var i = 1; i <= 4; i++) 
			{
				Vector3 pos;
				GameObject pp;
				pos = GameObject.Find(p1base[i]).transform.position;
				pp = (GameObject)Instantiate(p1o, pos, Quaternion.identity);
				p1start[i] = 1;
				p1pieces[i-1] = pp;
				pp.GetComponent<Token_Move>().baseField = i;
			}
		}
		if(players[3] == (int)Player.human || players[3] == (int)Player.cpu)
		{
			p3pieces = new GameObject[4];
			for (var i = 1; i <= 4; i++) 
			{
				Vector3 pos;
				GameObject pp;
				pos = GameObject.Find(p3base[i]).transform.position;
				pp = (GameObject)Instantiate(p3o, pos, Quaternion.identity);
				p3start[i] = 1;
				p3pieces[i-1] = pp;
				pp.GetComponent<Token_Move>().baseField = i;
			}
		}
	}
	
	public virtual void ChangeMode () 
	{
		// A six gives the same seat another throw with throwNo 1 instead of passing the turn.
		if(diceNo == 6)
		{
			gameMode = (int)Mode.dice;
			cpuScript.isThrow = false;
			cpuScript.isSelect = false;
			throwNo = 1;
		}
		else
		{
			ChangePlayer();
			gameMode = (int)Mode.dice;
			cpuScript.isThrow = false;
			cpuScript.isSelect = false;
		}
	}
	
	/// <summary>
	/// Tries seat offsets 1 to 4, wrapping past 4. Example: turn 3 with seat 4 off gives 4 first
	/// and then 5-4 = 1. If no other seat is active, offset 4 lands back on the current seat.
	/// </summary>
	public virtual void ChangePlayer () 
	{
		for (var i = 1; i < 5; i++)
		{
			int newTurn;
			newTurn = turn;
			newTurn += i;
			if(newTurn > 4) newTurn -= 4;
			if(players[newTurn] == (int)Player.human || players[newTurn] == (int)Player.cpu) 
			{
				turn = newTurn;
				CheckThrowNo(newTurn);
				break;
			}
		}
		gameMode = (int)Mode.dice;
		cpuScript.isThrow = false;
		cpuScript.isSelect = false;
	}
	
	/// <summary>
	/// Counts the seat's pieces in play by tag. No pieces in play gives three throws to bring one
	/// out, and any piece in play gives one.
	/// </summary>
	public virtual void CheckThrowNo (int player) 
	{
		int pMode;
		int inPlay = 0;
		string tag = null;
		switch(player)
		{
			case 1: tag = "P1"; break;
			case 3: tag = "P3"; break;
			
			default: break;
		}
		
		GameObject[] pieces;
		pieces = GameObject.FindGameObjectsWithTag(tag);
		
		foreach (GameObject p in pieces)
		{
			pMode = p.GetComponent<Token_Move>().pMode;
			if(pMode == (int)PieceMode.ingame)
			{
				inPlay++;
			}	
		}
		
		if(inPlay == 0) throwNo = 3;
		else throwNo = 1;
	}
	
	/// <summary>
	/// Loads scene 0 and destroys this object.
	/// </summary>
	public virtual void MainMenu () 
	{
		Application.LoadLevel(0);
		Destroy(this.gameObject);
	}
	
	public virtual void RestartButton () 
	{
		Application.LoadLevel (Application.loadedLevel);
	}
	
	/// <summary>
	/// Runs on every GUI event, so while a winner is set it keeps the dialogs, particles and other
	/// objects disabled. A win by seat 1 also hides pause.
	/// </summary>
	void OnGUI () 
	{
		GUI.skin = ludoSkin;
		if(winner != 0 && winner == 1)
		{
			allParticle.SetActive(false);
			Win_Dialog1.SetActive(false);
			lose_Dialog1.SetActive(false);
			for (var i = 0; i < OtherObject.Length; i++) 
			{ 
				OtherObject[i].SetActive(false); 
			} 
			pause.SetActive(false);
		}
		else if(winner != 0 && winner == 3)
		{
			allParticle.SetActive(false);
			Win_Dialog1.SetActive(false);
			lose_Dialog1.SetActive(false);
			for (var i = 0; i < OtherObject.Length; i++) 
			{ 
				OtherObject[i].SetActive(false); 
			} 
		}
	}
	/// <summary>
	/// Seat 1 wins when fields 53 to 56 all hold 1, and seat 3 when fields 25 to 28 all hold 3.
	/// When neither holds, winner is reset to 0.
	/// </summary>
	public virtual void CheckForWinner () 
	{
		int w = 0;
		int l = 0;
		int check;
		int w1;
		w1 = 53;
		for (var i = 0; i < 4; i++)
		{
			check = w1 + i;
			if(f[check] == 1)
			{
				w++;
			}	
		}
		if(w == 4)
		{
			winner = 1;
			StartCoroutine(completeCallByInvoke(true));
			UI_Manager_JS.instance.gamePlay_hide();
			Sound_Manager_JS.instance.play_winSound();
		}
		else
		{ 
			w1 = 25;
			for (var i = 0; i < 4; i++)
			{
				check = w1 + i;
				if(f[check] == 3)
				{
					l++;
				}	
			}
			if(l == 4)
			{
				winner = 3;
				StartCoroutine(completeCallByInvoke(false));
				UI_Manager_JS.instance.gamePlay_hide();
				Sound_Manager_JS.instance.play_winSound();
			}
			else winner = 0;
		}	
	}
	
	/// <summary>
	/// Waits three seconds so the win sound and camera run before the completion UI is shown.
	/// </summary>
	public virtual IEnumerator completeCallByInvoke(bool isWin) 
	{
		yield return new WaitForSeconds(3);
		UI_Manager_JS.instance.completeFunctionCall (isWin);
	}
	
	public virtual void MoveSound () 
	{
		Sound_Manager_JS.instance.play_gotiMoveSound ();
	}
	
	public virtual void DiceSound () 
	{
		Sound_Manager_JS.instance.play_diceSound ();
	}
}
