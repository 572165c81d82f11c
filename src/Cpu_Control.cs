/*
 * Plays the computer's seat. Update waits throwDelay seconds before throwing the dice in dice
 * mode, and waits selectDelay before choosing a piece in select mode. The isThrow and isSelect
 * flags stop it acting twice. Game_Control and Moving_Dice clear them when a new throw or
 * selection is due. SelectPiece scores the current seat's four pieces with GetPieceScore and
 * clicks the highest.
 */
using UnityEngine;

[System.Serializable]
public class Cpu_Control : MonoBehaviour 
{
	public Game_Control gameScript;
	public Moving_Dice diceScript;
	
	/// <summary>
	/// A single counter serves both delays and is zeroed after each action.
	/// </summary>
	public float counter = 0;
	public float throwDelay;
	public float selectDelay;
	public bool isThrow = false;
	public bool isSelect = false;
	
	public int newPiece;
	public int canEat;
	public int inHouse;
	public int roadValue;
	
	
	void Start () 
	{
		gameScript = GameObject.Find("game").GetComponent<Game_Control>();
		diceScript = GameObject.Find("dice").GetComponent<Moving_Dice>();
	}
	
	void Update () 
	{
		if(Game_Control.gameMode == (int)Mode.dice && Game_Control.winner == 0 && gameScript.players[Game_Control.turn] == (int)Player.cpu && isThrow != true)
		{
			if(counter < throwDelay) counter += 1*Time.deltaTime;
			else
			{
				counter = 0;
				diceScript.CPUDice();
				isThrow = true;
			}
		}
		
		if(Game_Control.gameMode == (int)Mode.select && gameScript.players[Game_Control.turn] == (int)Player.cpu && isSelect != true)
		{
			if(counter < selectDelay) counter += 1*Time.deltaTime;
			else
			{
				counter = 0;
				SelectPiece();
				isSelect = true;
			}
		}
	}
	
	public virtual void SelectPiece () 
	{
		var scores = new int[4];
		int r;
		// The comparison is strict, so ties keep the lower index. If every score is 0, piece 0 is
		// clicked.
		int max = 0, max_i = 0;
		switch(Game_Control.turn)
		{
			case 1:
				if(gameScript.players[1] == (int)Player.cpu)
				{
					for (var i = 0; i < 4; i++)
					{
						scores[i] = GetPieceScore(gameScript.p1pieces[i]);
					}
					for (var i = 0; i < 4; i++)
					{
						r = scores[i];
						if(r > max)
						{
							max = r;
							max_i = i;
						}
					}

					isSelect = true;
					gameScript.p1pieces[max_i].GetComponent<Token_Move>().Click(1);

				}
				break;
			case 3:
				if(gameScript.players[3] == (int)Player.cpu)
				{
					for (var i = 0; i < 4; i++)
					{
						scores[i] = GetPieceScore(gameScript.p3pieces[i]);
					}
					for (var i = 0; i < 4; i++)
					{
						r = scores[i];
						if(r > max)
						{
							max = r;
							max_i = i;
						}
					}
					
					isSelect = true;
					gameScript.p3pieces[max_i].GetComponent<Token_Move>().Click(3);

				}
				break;
		}
	}
	
	/// <summary>
	/// The score is zero for a piece in pack mode. It is also zero for a base piece without a six,
	/// a base piece whose start field already holds the current seat, and an in-game piece that
	/// cannot move. Otherwise a base piece earns newPiece, and a movable piece earns 100 plus the
	/// bonuses. Example: road 10, roadValue 2, able to eat with canEat 50 gives 100+50+20 = 170.
	/// </summary>
	public virtual int GetPieceScore (GameObject token) 
	{
		var piece = token.GetComponent<Token_Move>();
		
		var score = 0;
		var pMode = piece.pMode;
		int field;
		if(pMode == (int)PieceMode.pack) return 0;
		if(pMode == (int)PieceMode.@base && Game_Control.diceNo == 6) 
		{
			field = piece.sField;
			if(Game_Control.f[field] == Game_Control.turn) return 0;
			else score += newPiece;
		}
		else if(pMode == (int)PieceMode.@base && Game_Control.diceNo != 6) return 0;
		if(pMode == (int)PieceMode.ingame) 
		{
			var canMove = piece.CanCPUMove();
			if(canMove)
			{
				score += 100;
				var canEat = piece.CanCPUEat();
				// this.canEat is the bonus field; the local canEat shadows it.
				if(canEat) score += this.canEat;
				var isHouse = piece.IsCPUHouse();
				if(isHouse) score += inHouse;
				var road = piece.road;
				score += road*roadValue;
			}
			else return 0;
		}
		return score;
	}
	
}
