/*
 * Runs the dice. A human click or CPUDice picks drop and starts a spin. Update spins the dice
 * until counter reaches 10, then SetDice turns the matching face up, stores diceNo and uses up one
 * throw. ChangeMode then enters select mode when a move exists. Otherwise it grants another throw
 * or passes the turn through Game_Control.ChangePlayer.
 */
using UnityEngine;

[System.Serializable]
public class Moving_Dice : MonoBehaviour 
{	
	
	/// <summary>
	/// The last rolled value, 1 to 6, shared with ChangeMode and CheckForMove.
	/// </summary>
	public static int drop;
	public float counter;
	
	public bool count = false;
	public Game_Control gameScript;
	public Cpu_Control cpuScript;
	public AudioClip diceSound;
	
	
	void Start () 
	{
		gameScript = GameObject.Find("game").GetComponent<Game_Control>();
		cpuScript = GameObject.Find("CPU").GetComponent<Cpu_Control>();
	}
	
	void Update () {
		if(count == true)
		{

			// Counter rises 10 per second, so the spin lasts about one second.
			counter += 10 * Time.deltaTime;
			transform.Rotate(1000*Time.deltaTime, 1000*Time.deltaTime, 1000*Time.deltaTime);
			if(counter >= 10)
			{
				counter = 0;
				count = false;
				SetDice();
				gameScript.DiceSound();
			}
		}
	}
	
	void OnMouseUp () 
	{
		if(Game_Control.gameMode == (int)Mode.dice && Game_Control.winner == 0 && gameScript.players[Game_Control.turn] == (int)Player.human && count != true)
		{
			// Integer Random.Range excludes its maximum, giving 1 to 6.
			drop = Random.Range(1,7);
			count = true;
		}
	}
	
	public virtual void CPUDice () 
	{
		// Ignores calls while a spin is already running.
		if(count != true)
		{
			drop = Random.Range(1,7);
			count = true;
		}
	}
	
	public virtual void SetDice () 
	{
		switch(drop)
		{
			case 1:
				transform.eulerAngles = new Vector3(0, 135, 180);
				break;
			case 2:
				transform.eulerAngles = new Vector3(90, 45, 0);
				break;
			case 3:
				transform.eulerAngles = new Vector3(0, 45, -90);
				break;
			case 4:
				transform.eulerAngles = new Vector3(0, 45, 90);
				break;
			case 5:
				transform.eulerAngles = new Vector3(-90, 45, 0);
				break;
			case 6:
				transform.eulerAngles = new Vector3(0, 135, 0);
				break;
			
			default: break;
		}
		Game_Control.diceNo = drop;
		// The throw count is reduced before ChangeMode decides whether another throw remains.
		Game_Control.throwNo--;
		ChangeMode();
	}
	
	/// <summary>
	/// With no legal move, a six resets throwNo to 1. Any remaining throw clears the CPU flags so
	/// it throws again. Example: no pieces out, so throwNo starts at 3, and three non-movable rolls
	/// bring it to 0 and the turn passes.
	/// </summary>
	public virtual void ChangeMode () 
	{
		bool canMove;
		canMove = CheckForMove();
		if(canMove)
		{
			Game_Control.gameMode = (int)Mode.select;
			cpuScript.isSelect = false;
		}
		else 
		{
			if(Game_Control.diceNo == 6) Game_Control.throwNo = 1;
			if(Game_Control.throwNo > 0)
			{
				cpuScript.isThrow = false;
				cpuScript.isSelect = false;
			}
			else
			{
				gameScript.ChangePlayer();
			}
		}
	}
	
	/// <summary>
	/// Returns true as soon as one piece of the current seat reports CanIMove for drop; false if
	/// none do.
	/// </summary>
	public virtual bool CheckForMove () 
	{
		int team = 0;
		GameObject[] teams = null;
		switch(Game_Control.turn)
		{
			case 1:
				teams = GameObject.FindGameObjectsWithTag("P1");
				team = 1;
				break;
			case 2:
				teams = GameObject.FindGameObjectsWithTag("P2");
				team = 2;
				break;
			case 3:
				teams = GameObject.FindGameObjectsWithTag("P3");
				team = 3;
				break;
			case 4:
				teams = GameObject.FindGameObjectsWithTag("P4");
				team = 4;
				break;
			
			default: break;
		}
		
		bool anyCanMove;
		foreach (GameObject token in teams) 
		{
			anyCanMove = token.GetComponent<Token_Move>().CanIMove(drop, team);
			if(anyCanMove) return true;
		}
		return false;
	}
	
}
