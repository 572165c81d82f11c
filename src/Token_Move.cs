/*
 * Drives one board-game token: its state, legality checks, capture and animated movement over the
 * shared array Game_Control.f, where each field holds 0 or the number of the player standing on
 * it. A click runs Click, which either brings the token out on a 6 or builds the fields to walk
 * (CreateMoveList, then MakeMoveList), updates the board at once and sets moving. Update then
 * calls MovePiece each frame until the last hop, which captures any marked enemy and hands control
 * to ChangeMode for a rethrow or the next player.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class Token_Move : MonoBehaviour
{
	// Initializations
	public int road;
	/// <summary>
	/// Once road reaches this, Update sets nearHome and moves switch to plain cField + dice
	/// counting, capped by fieldLimit.
	/// </summary>
	public int roadLimit;
	public int roadEnd;
	/// <summary>
	/// Last field of the home stretch; a near-home move past it is refused.
	/// </summary>
	public int fieldLimit;
	public bool nearHome;
	public int[] homeFields;
	/// <summary>
	/// Fields this token jumps over; the first one hit on a move shifts that step and every later
	/// step by 4.
	/// </summary>
	public int[] skipFields;
	public int sField;
	/// <summary>
	/// Field the token stands on; 0 after being captured.
	/// </summary>
	public int cField;
	/// <summary>
	/// Index into the owner's base-name list, used to put the token back after capture.
	/// </summary>
	public int baseField;
	/// <summary>
	/// Holds a PieceMode value as an int.
	/// </summary>
	public int pMode;
	public AnimationCurve moveCurve;
	public bool moving;
	/// <summary>
	/// Progress from 0 to 1 of the current hop in MovePiece.
	/// </summary>
	public float counter;
	public Vector3 startPos;
	/// <summary>
	/// World positions of the hops MovePiece walks, built by MakeMoveList; cmove indexes the
	/// current one.
	/// </summary>
	public List<Vector3> moveList;
	public int cmove;
	public Game_Control gameScript;
	public Cpu_Control cpuScript;
	/// <summary>
	/// Player number and field of the token to capture when the move ends; both 0 means none.
	/// </summary>
	public int toEatP;
	public int toEatF;
	/// <summary>
	/// Field numbers reached on each step of the current move; the last entry is the target.
	/// </summary>
	public List<int> FL;
	public int too;
	public GameObject particle;
	public GameObject particle_second;
	// Use this for initialization
	public virtual  void Start (){
		// Requires scene objects named game and CPU carrying these components.
		gameScript = GameObject.Find ("game").GetComponent<Game_Control>();
		cpuScript = GameObject.Find("CPU").GetComponent<Cpu_Control>();
		pMode = (int)PieceMode.@base;
	}
	// Update is called once per frame
	public virtual  void Update ()
	{
		// A near-home token whose remaining fields up to fieldLimit are all taken, or with none
		// left, is parked as pack and can no longer move. Example: cField == fieldLimit gives
		// freeFields 0, emptyCount 0, so pack.
		if (nearHome == true && pMode == (int)PieceMode.ingame) {
			int freeFields;
			int emptyCount = 0;
			freeFields = fieldLimit - cField;
			if (freeFields > 0) {
				for (int i = 1; i <= freeFields; i++) {
					if (Game_Control.f[cField + i] == 0) {
						emptyCount++;
					}
				}
			}
			if (emptyCount == 0) {
				pMode = (int)PieceMode.pack;
			}
		}
		// nearHome is set after the pack check, so that check first sees it on the next frame.
		if (road >= roadLimit) {
			nearHome = true;
		}
		// While moving, MovePiece advances the animation one frame at a time.
		if (moving == true) {
			MovePiece (toEatP, toEatF);
		}
	}
	public virtual  void OnMouseUp (){
		// Only the current player's own token reacts, only in select mode with no winner yet, and
		// only if that seat is human.
		if (Game_Control.gameMode == (int)Mode.select && Game_Control.winner == 0) {
			if (this.gameObject.tag == "P1") {
				if (Game_Control.turn == 1) {
					if (gameScript.players [1] == (int)Player.human) {
						Click (Game_Control.turn);
					}
				}
			} else if (this.gameObject.tag == "P2") {
				if (Game_Control.turn == 2) {
					if (gameScript.players [2] == (int)Player.human) {
						Click (Game_Control.turn);
					}
				}
			}  else if (this.gameObject.tag == "P3") {
				if (Game_Control.turn == 3) {
					if (gameScript.players [3] == (int)Player.human) {
						Click (Game_Control.turn);
					}
				}
			}  else if (this.gameObject.tag == "P4") {
				if (Game_Control.turn == 4) {
					if (gameScript.players [4] == (int)Player.human) {
						Click (Game_Control.turn);
					}
				}
			} 
		}
	}
	public virtual  void Click (int p){
		if (pMode == (int)PieceMode.ingame) {
			if (nearHome == false) {
				int targetField;
				// Off the home stretch the move is allowed unless the target already holds the
				// player's own token; an enemy there is captured when the move ends.
				targetField = GetTargetField (cField, Game_Control.diceNo);
				if (Game_Control.f [targetField] != p) {
					CreateMoveList ();
					MakeMoveList ();
					// road grows by the dice value even when skip fields make the field jump
					// larger.
					road += Game_Control.diceNo;
				}
			} else {
				int NF;
				NF = cField + Game_Control.diceNo;
				// Overshooting fieldLimit: if any of the player's tokens can use this roll, return
				// so another can be picked; otherwise the roll is lost, giving a fresh throw on a
				// 6 or passing the turn.
				if (NF > fieldLimit) {
					if (Game_Control.diceNo == 6) {
						bool canI;
						canI = CheckForMove ();
						if (canI == true) {
							return;
						}
						moving = false;
						Game_Control.gameMode = (int)Mode.dice;
						cpuScript.isThrow = false;
						cpuScript.isSelect = false;
						Game_Control.throwNo = 1;
					} else {
						bool canI;
						canI = CheckForMove ();
						if (canI == true) {
							return;
						}
						ChangePlayer ();
					}
				} else if (Game_Control.f [NF] != p) {
					CreateMoveList ();
					MakeMoveList ();
				}
			}
		} 
		Vector3 sPos = default(Vector3);
		// A 6 brings a base token out to its start field unless the player's own token already
		// occupies it.
		if (Game_Control.diceNo == 6) {
			if (pMode == (int)PieceMode.@base) {
				if (Game_Control.f [sField] != Game_Control.turn) {
					// Each turn has a fixed start-field tag.
					switch(Game_Control.turn)
					{
					case 1:
						{
							sPos = GameObject.FindWithTag ("1").transform.position;
							Sound_Manager_JS.instance.play_gotiNewSound();
							Instantiate(particle_second, sPos, particle.transform.rotation);
							break;
						}
					case 2:
						{
							sPos = GameObject.FindWithTag ("15").transform.position;
							Instantiate(particle_second, sPos, particle.transform.rotation);
							break;
						}
					case 3:
						{
							sPos = GameObject.FindWithTag ("29").transform.position;
							Instantiate(particle_second, sPos, particle.transform.rotation);
							Sound_Manager_JS.instance.play_gotiNewSound();
							break;
						}
					case 4:
						{
							sPos = GameObject.FindWithTag ("43").transform.position;
							Instantiate(particle_second, sPos, particle.transform.rotation);
							break;
						}
				}
				transform.position = sPos;
				pMode = (int)PieceMode.ingame;
				cField = sField;

				// An enemy on the start field is captured at once, without animation.
				if (Game_Control.f [sField] != 0 && Game_Control.f [sField] != Game_Control.turn) {
					toEatP = Game_Control.f [sField];
					toEatF = sField;
					EatPiece (toEatP, toEatF);
				}
					// Marks the board, then ChangePlayMode gives the same player the extra throw a
					// 6 earns.
					Game_Control.f [sField] = Game_Control.turn;
					ChangePlayMode ();
				}
			}
		}
	}
	/// <summary>
	/// Walks steps on from field. The first skip field hit adds 4 to every later step, so the home-entry
	/// fields are jumped over; the index wraps past 56. Example: field = 54, steps = 4, no skips, gives 58
	/// - 56 = 2. Must stay in step with CreateMoveList.
	/// </summary>
	public virtual  int GetTargetField (int field, int steps){
		int i;
		i = 0;
		bool canMove;
		canMove = false;
		bool enemyField;
		for (int j = 1; j <= steps; j++) {
			i = field + j;
			enemyField = CheckField (i);
			if (enemyField == true) {
				i = i + 4;
				canMove = true;
			} else {
				if (enemyField == false) {
					if (canMove == true) {
						i = i + 4;
					}
				}
			}
			if (i > 56) {
				i = i - 56;
			}
			
		}
		return i;
	}
	/// <summary>
	/// Returns to the dice phase with one throw and the CPU flags cleared, keeping the current
	/// turn.
	/// </summary>
	public virtual  void ChangePlayMode (){
		cpuScript.isThrow = false;
		cpuScript.isSelect = false;
		Game_Control.gameMode = (int)Mode.dice;
		Game_Control.throwNo = 1;
	}
	/// <summary>
	/// Turns FL into hop positions, leaving out occupied fields so the token passes over them; the
	/// target is added separately when an enemy holds it, and a capture effect spawns there.
	/// </summary>
	public virtual  void MakeMoveList (){
		moveList = new List<Vector3>();
		for (int i = 0; i < FL.Count; i++) {
			if (Game_Control.f [FL[i]] == 0) {
				Vector3 pos;
				pos = GameObject.FindWithTag (FL[ i].ToString ()).transform.position;
				moveList.Add (pos);
			}
		}
		int TF;
		TF = FL[FL.Count - 1];
		if (Game_Control.f [TF] != 0 && Game_Control.f [TF] != Game_Control.turn) {
			toEatP = Game_Control.f [TF];
			toEatF = TF;
			Vector3 pos2;
			pos2 = GameObject.FindWithTag (TF.ToString ()).transform.position;
			Instantiate(particle, pos2, particle.transform.rotation);
			moveList.Add (pos2);
		} 
		// The board is updated before the animation runs, so other code already sees the token on
		// TF.
		startPos = transform.position;
		Game_Control.f [cField] = 0;
		Game_Control.f [TF] = Game_Control.turn;
		cField = TF;
		Game_Control.gameMode = (int)Mode.move;
		moving = true;
	}
	/// <summary>
	/// Same walk as GetTargetField but records every step. Example: cField 10, dice 3, skipFields
	/// holding only 12: steps give 11, then 12 + 4 = 16, then 13 + 4 = 17, so FL = [11, 16, 17].
	/// </summary>
	public virtual  void CreateMoveList (){
		int TF;
		bool enemyField;
		TF = 0;
		bool canMove;
		canMove = false;
		FL = new List<int>();
		for (int i = 1; i <= Game_Control.diceNo; i++) {
			TF = cField + i;
			enemyField = CheckField (TF);
			if (enemyField == true) {
				TF = TF + 4;
				canMove = true;
			} else {
				if (enemyField == false) {
					if (canMove == true) {
						TF = TF + 4;
					}
				}
			}
			if (TF > 56) {
				TF = TF - 56;
			}
			FL.Add(TF);
		}
	}
	/// <summary>
	/// True when field is one of this token's skipFields.
	/// </summary>
	public virtual  bool CheckField (int field){
		for (int i = 0; i < skipFields.Length; i++) {
			if (field == skipFields [i]) {
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Says whether this token could use the current roll for player p: a base token needs a 6 and
	/// a start field not held by p, an in-game target must not hold p's token and near home must
	/// not pass fieldLimit, and a packed token never moves.
	/// </summary>
	public virtual  bool CanIMove (int dc, int p){
		if (pMode == (int)PieceMode.@base) {
			if (dc == 6) {
				if (Game_Control.f [sField] != p) {
					return true;
				}
			} else {
				return false;
			}
		}
		int NF;
		if (pMode == (int)PieceMode.ingame) {
			NF = cField + dc;
			if (nearHome == false) {
				int targetField;
				targetField = GetTargetField (cField, Game_Control.diceNo);
				if (Game_Control.f [targetField] != p) {
					return true;
				} else {
					return false;
				}
			} else {
				if (NF <= fieldLimit) {
					if (Game_Control.f [NF] != p) {
						return true;
					} else {
						return false;
					}
				} else {
					return false;
				}
			}
		} else {
			if (pMode != (int)PieceMode.pack) {
				return false;
			} else {
				return false;
			}
		}
	}
	/// <summary>
	/// Each frame advances counter by 5 × deltaTime, so a hop lasts about 0.2 s, and lerps from
	/// startPos toward moveList[cmove] at a fixed height of 7.3.
	/// </summary>
	public virtual  void MovePiece (int ep, int ef){
		float bp;
		Vector3 newpos;
		if (counter < 1) {
			counter = counter + 5 * Time.deltaTime;
			bp = moveCurve.Evaluate (counter);
			newpos = Vector3.Lerp (startPos, moveList[cmove], counter);
			newpos.y = 7.3f;
			transform.position = newpos;
		} else {
			// Hop done: play the move sound and start the next hop from here; after the last hop,
			// capture any marked token, reset cmove and end the move.
			counter = 0;
			gameScript.MoveSound ();
			if (cmove < moveList.Count - 1) {
				cmove++;
				startPos = transform.position;
			} else {
				cmove = 0;
				if (toEatP > 0 || toEatF > 0) {
					EatPiece (ep, ef);
				}
				ChangeMode ();
			}
			// Runs after every hop, not only the last one.
			if (Game_Control.winner == 0) {
				Game_Control.instance.CheckForWinner ();
			}
		}
	}
	/// <summary>
	/// Sends the player's token on field back to its base slot. Only base names for players 1 and 3
	/// are looked up here.
	/// </summary>
	public virtual  void EatPiece (int player, int field){
		string ptag = null;
		switch (player) {
		case 1:
			{
				ptag = "P1";
				break;
			}
		case 2:
			{
				ptag = "P2";
				break;
			}
		case 3:
			{
				ptag = "P3";
				break;
			}
		case 4:
			{
				ptag = "P4";
				break;
			}
		default:
			{
				break;
			}
		}
		GameObject[] objects = null;
		objects = GameObject.FindGameObjectsWithTag (ptag);
		int f;
		// Only the first token found on field is sent back.
		foreach (GameObject token in objects) {
			f = token.GetComponent<Token_Move> ().cField;
			if (f == field) {
				// Clearing road and nearHome makes the token walk a full lap when it comes out
				// again.
				token.GetComponent<Token_Move> ().cField = 0;
				token.GetComponent<Token_Move> ().road = 0;
				token.GetComponent<Token_Move> ().nearHome = false;
				token.GetComponent<Token_Move> ().pMode = (int)PieceMode.@base;
				int bf;
				string nBase = null;
				Vector3 nPos;
				bf = token.GetComponent<Token_Move> ().baseField;
				switch(player)
				{
				case 1:
					{
						nBase = gameScript.p1base [bf];
						break;
					}
				case 3:
					{
						nBase = gameScript.p3base [bf];
						break;
					}
				default:
					{
						break;
					}
				}
				nPos = GameObject.Find (nBase).transform.position;
				token.transform.position = nPos;
				// Clearing the capture target keeps MovePiece from capturing again.
				toEatP = 0;
				toEatF = 0;
				Sound_Manager_JS.instance.play_gotiLostSound();
				break;

			}
		}
	}
	/// <summary>
	/// A 6 keeps the turn with one more throw; any other roll passes it.
	/// </summary>
	public virtual  void ChangeMode (){
		moving = false;
		if (Game_Control.diceNo == 6) {
			moving = false;
			Game_Control.throwNo = 1;
			Game_Control.gameMode = (int)Mode.dice;
			cpuScript.isThrow = false;
			cpuScript.isSelect = false;
		} else {
			ChangePlayer ();
		}
	}
	public virtual  void ChangePlayer (){
		int newp;
		// Tries the following seats in order, wrapping after 4, and takes the first human or cpu
		// seat. Example: turn 3, seat 4 off, seat 1 human: 4 is skipped and 5 - 4 = 1 becomes the
		// turn. With no other active seat, i = 4 lands back on the current one.
		for (int i = 1; i < 5; i++) {
			newp = Game_Control.turn;
			newp += i;
			if (newp > 4) {
				newp -= 4;
			}
			if (gameScript.players [newp] == (int)Player.human || gameScript.players [newp] == (int)Player.cpu) {
				Game_Control.turn = newp;
				CheckThrowNo (newp);
				break;
			}

		}
		Game_Control.gameMode = (int)Mode.dice;
		cpuScript.isThrow = false;
		cpuScript.isSelect = false;
	}
	/// <summary>
	/// A player with no token in play, all in base or packed, gets 3 throws; otherwise 1.
	/// </summary>
	public virtual  void CheckThrowNo (int player){
		int pCount;
		pCount = 0;
		string ptag = null;
		switch (player) {
		case 1:
			{
				ptag = "P1";
				break;
			}
		case 2:
			{
				ptag = "P2";
				break;
			}
		case 3:
			{
				ptag = "P3";
				break;
			}
		case 4:
			{
				ptag = "P4";
				break;
			}
		default:
			{
				break;
			}
		}
		GameObject[] objects = null;
		objects = GameObject.FindGameObjectsWithTag (ptag);
		int mode;
		foreach (GameObject token in objects) {
			mode = token.GetComponent<Token_Move> ().pMode;
			if (mode == (int)PieceMode.ingame) {
				pCount++;
			}
		}
		if (pCount == 0) {
			Game_Control.throwNo = 3;
		} else {
			Game_Control.throwNo = 1;
		}
	}
	/// <summary>
	/// True if any token of the current player, this one included, can use the current roll.
	/// </summary>
	public virtual  bool CheckForMove (){
		int cp;
		cp = 0;
		GameObject[] objects = null;
		switch(Game_Control.turn)
		{
		case 1:
			{
				objects = GameObject.FindGameObjectsWithTag ("P1");
				cp = 1;
				break;
			}
		case 2:
			{
				objects = GameObject.FindGameObjectsWithTag ("P2");
				cp = 2;
				break;
			}
		case 3:
			{
				objects = GameObject.FindGameObjectsWithTag ("P3");
				cp = 3;
				break;
			}
		case 4:
			{
				objects = GameObject.FindGameObjectsWithTag ("P4");
				cp = 4;
				break;
			}
		}
		bool r;
		foreach (GameObject token in objects) {
			r = token.GetComponent<Token_Move> ().CanIMove (Game_Control.diceNo, cp);
			if (r == true) {
				return true;

			}
		}
		return false;
	}
	/// <summary>
	/// Steps still to walk before roadEnd.
	/// </summary>
	public virtual  int GetCPUHouseDist (){
		return roadEnd - road;
	}
	/// <summary>
	/// True when the current roll would land on another player's token; near home, a target past
	/// fieldLimit gives false.
	/// </summary>
	public virtual  bool CanCPUEat (){
		int tF;
		tF = 0;
		if (nearHome == false) {
			tF = GetTargetField (cField, Game_Control.diceNo);
			
			if (Game_Control.f [tF] != 0 && Game_Control.f [tF] != Game_Control.turn) {
				return true;
			}
		} else {
			tF = cField + Game_Control.diceNo;
			if (tF > fieldLimit) {
				return false;
			}
			if (Game_Control.f [tF] != 0 && Game_Control.f [tF] != Game_Control.turn) {
				return true;
			} else {
				return false;
			}
		}
		return false;
	}
	/// <summary>
	/// Same target rules as CanIMove uses for an in-game token, without checking pMode.
	/// </summary>
	public virtual  bool CanCPUMove (){
		int tF;
		tF = 0;
		if (nearHome == false) {
			tF = GetTargetField (cField, Game_Control.diceNo);
			if (Game_Control.f [tF] != Game_Control.turn) {
				return true;
			}
		} else {
			tF = cField + Game_Control.diceNo;
			if (tF > fieldLimit) {
				return false;
			}
			if (Game_Control.f [tF] != Game_Control.turn) {
				return true;
			} else {
				return false;
			}
		}
		return false;
	}
	/// <summary>
	/// True when the roll's target is one of the first four homeFields, so homeFields needs at
	/// least four entries.
	/// </summary>
	public virtual  bool IsCPUHouse (){
		int tF;
		tF = 0;
		tF = GetTargetField (cField, Game_Control.diceNo);
		for (int i = 0; i < 4; i++) {
			if (tF == homeFields [i]) {
				return true;
			}
		}
		return false;
	}
}
