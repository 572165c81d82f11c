/*
 * Checks the game's rules for movement, capture, throw counts, turn passing, CPU scoring and click
 * handling. Each test calls Board () first, places tokens and sets static Game_Control fields such
 * as diceNo, throwNo, turn, gameMode and the field array f. It then calls token, controller, CPU
 * or dice methods and asserts on the fields they change.
 */
using UnityEngine;
using Xunit;
using static GameTests;

// The rules that the game rests on, each run through the game's own methods on a fresh board.
public class RuleTests
{
	[Fact]
	public void Steps_skip_the_other_sides_home_and_wrap_past_56 (){
		Board ();
		Token_Move red = Place (1, 0, 22), green = Place (3, 0, 50);
		Game_Control.diceNo = 6;
		// From 22 with a six the target is 32, not 28, because the move list steps over fields 25
		// to 28.
		Assert.Equal (32, red.GetTargetField (22, 6));
		red.CreateMoveList ();
		Assert.Equal (new[] { 23, 24, 29, 30, 31, 32 }, red.FL);
		// After field 52 the count restarts at 1, so six steps from 50 end on 4.
		Assert.Equal (4, green.GetTargetField (50, 6));
		green.CreateMoveList ();
		Assert.Equal (new[] { 51, 52, 1, 2, 3, 4 }, green.FL);
	}

	[Fact]
	public void A_capture_sends_the_other_token_home_on_the_target_and_on_the_start_field (){
		Game_Control game = Board ();
		Token_Move red = Place (1, 0, 10), green = Place (3, 0, 13);
		Roll (3);
		red.Click (1);
		string printed = Printed (() => Engine.Run (1));
		Assert.Contains ("sound gotiLost", printed);
		Assert.Equal (0, green.pMode);
		Assert.Equal (GameObject.Find (game.p3base[1]).transform.position, green.transform.position);
		// After the capture, f[13] holds the capturing side's number, 1.
		Assert.Equal (1, Game_Control.f[13]);

		// Second case: red throws a six onto field 1, where a green token stands, and green goes
		// back to base with cField 0.
		Game_Control.turn = 1;
		Token_Move green2 = Place (3, 1, 1);
		Roll (6);
		Token (1, 1).Click (1);
		Assert.Equal (0, green2.pMode);
		Assert.Equal (0, green2.cField);
		Assert.Equal (1, Game_Control.f[1]);
	}

	[Fact]
	public void Landing_on_an_own_token_is_refused (){
		Board ();
		Token_Move red = Place (1, 0, 10);
		Place (1, 1, 13);
		Roll (3);
		red.Click (1);
		Engine.Run (1);
		// Red stays on 10 and gameMode stays 3, because its own token already holds target 13.
		Assert.Equal (10, red.cField);
		Assert.Equal (3, Game_Control.gameMode);
		Assert.False (red.CanIMove (3, 1));
	}

	[Fact]
	public void A_home_stretch_overshoot_gives_another_throw_on_a_six_and_passes_on_otherwise (){
		Board ();
		// The other three red tokens are parked (pMode 2), so only this token can move.
		for (int i = 1; i < 4; i++) Token (1, i).pMode = 2;
		Token_Move red = Place (1, 0, 54, 49);
		Game_Control.diceNo = 6;
		Game_Control.throwNo = 0;
		red.Click (1);
		// A six from 54 overshoots, so red stays put and keeps the turn with throwNo raised from 0
		// to 1.
		Assert.Equal (54, red.cField);
		Assert.Equal (1, Game_Control.turn);
		Assert.Equal (1, Game_Control.throwNo);
		Game_Control.diceNo = 3;
		red.Click (1);
		// An overshoot on a 3 passes the turn to side 3 and sets gameMode to 4.
		Assert.Equal (3, Game_Control.turn);
		Assert.Equal (4, Game_Control.gameMode);
	}

	[Fact]
	public void A_full_home_stretch_parks_its_tokens (){
		Board ();
		Token_Move last = Place (1, 0, 56, 51), before = Place (1, 1, 55, 50), free = Place (1, 2, 53, 48);
		// After one frame, the tokens on 56 and 55 park, but the one on 53 stays in play because
		// 54 is empty.
		Engine.Step (1f / 60);
		Assert.Equal (2, last.pMode);
		Assert.Equal (2, before.pMode);
		Assert.Equal (1, free.pMode);
	}

	[Fact]
	public void Three_throws_with_no_token_on_the_track_and_one_with_any (){
		Game_Control game = Board ();
		// With no token on the track a side gets three throws, and each roll uses one.
		game.CheckThrowNo (1);
		Assert.Equal (3, Game_Control.throwNo);
		Roll (2);
		Assert.Equal (1, Game_Control.turn);
		Assert.Equal (2, Game_Control.throwNo);
		Place (1, 0, 5);
		game.CheckThrowNo (1);
		// With a token on the track a side gets one throw, whether CheckThrowNo is called on the
		// controller or on a token.
		Assert.Equal (1, Game_Control.throwNo);
		Game_Control.throwNo = 0;
		Token (1, 0).CheckThrowNo (1);
		Assert.Equal (1, Game_Control.throwNo);
	}

	[Fact]
	public void An_unusable_six_gives_one_more_throw_and_an_unusable_last_throw_passes_the_turn (){
		Board ();
		for (int i = 0; i < 4; i++) Token (1, i).pMode = 2;
		Game_Control.throwNo = 1;
		Roll (6);
		// With every red token parked, an unusable six keeps the turn and leaves throwNo at 1. An
		// unusable 5 then passes the turn to side 3 with three throws.
		Assert.Equal (1, Game_Control.turn);
		Assert.Equal (1, Game_Control.throwNo);
		Roll (5);
		Assert.Equal (3, Game_Control.turn);
		Assert.Equal (3, Game_Control.throwNo);
	}

	[Fact]
	public void The_cpu_scores_a_new_piece_a_capture_a_home_field_and_road_and_plays_the_best (){
		Game_Control game = Board ();
		Cpu_Control cpu = GameObject.Find ("CPU").GetComponent<Cpu_Control> ();
		Game_Control.turn = 3;
		Game_Control.diceNo = 6;
		Assert.Equal (50, cpu.GetPieceScore (game.p3pieces[0]));
		Game_Control.f[29] = 3;
		Assert.Equal (0, cpu.GetPieceScore (game.p3pieces[0]));
		Game_Control.f[29] = 0;

		Game_Control.diceNo = 3;
		Assert.Equal (0, cpu.GetPieceScore (game.p3pieces[0]));
		Place (3, 1, 40, 11);
		Assert.Equal (111, cpu.GetPieceScore (game.p3pieces[1]));
		Place (1, 0, 43);
		// Red standing on target 43 adds 100 for a capture, so 111 becomes 211. SelectPiece then
		// moves that highest-scoring piece.
		Assert.Equal (211, cpu.GetPieceScore (game.p3pieces[1]));
		Place (3, 2, 23, 46);
		Assert.Equal (196, cpu.GetPieceScore (game.p3pieces[2]));

		cpu.SelectPiece ();
		Assert.Equal (43, Token (3, 1).cField);
	}

	[Fact]
	public void The_turn_skips_an_absent_side (){
		Game_Control game = Board (3);
		Assert.Equal (0, game.players[3]);
		game.ChangePlayer ();
		// Side 3 is absent, so ChangePlayer hands the turn back to side 1 with three throws.
		Assert.Equal (1, Game_Control.turn);
		Assert.Equal (3, Game_Control.throwNo);
		Game_Control.throwNo = 0;
		Token (1, 0).ChangePlayer ();
		Assert.Equal (1, Game_Control.turn);
		Assert.Equal (3, Game_Control.throwNo);
	}

	[Fact]
	public void Clicks_out_of_turn_or_during_a_spin_do_nothing (){
		Game_Control game = Board ();
		Roll (6);
		Engine.Click (game.p3pieces[0]);
		Engine.Step (1f / 60);
		// A click on a green token during red's turn changes neither the token nor gameMode.
		Assert.Equal (0, Token (3, 0).pMode);
		Assert.Equal (3, Game_Control.gameMode);

		game.ChangePlayer ();
		Moving_Dice dice = GameObject.Find ("dice").GetComponent<Moving_Dice> ();
		Engine.Click (dice.gameObject);
		Engine.Step (1f / 60);
		Assert.False (dice.count);

		game.ChangePlayer ();
		Engine.Click (dice.gameObject);
		Engine.Step (1f / 60);
		int drop = Moving_Dice.drop = 7;
		Engine.Click (dice.gameObject);
		Engine.Step (1f / 60);
		// A second click on the dice during a spin leaves drop unchanged.
		Assert.Equal (drop, Moving_Dice.drop);
	}
}
