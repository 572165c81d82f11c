using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// What the game does, one test each, through the example's scenes and the stand-in's frame loop.
public class GameTests
{
	/// <summary>
	/// The builders dictionary is static, so registering once serves every test.
	/// </summary>
	static GameTests (){ Scenes.Register (); }

	// Everything the game prints (print, sounds, drawings) during the action.
	internal static string Printed (Action action){
		// Console.Out is restored in finally, so a failing assertion inside the action does not
		// leave later output captured.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try { action (); } finally { Console.SetOut (console); }
		return output.ToString ();
	}

	// A fresh world from the splash, with its kept managers, then the board as the level button sets it.
	internal static Game_Control Board (int level = 1){
		// Load clears PlayerPrefs, so the level is written after it. LoadLevel only marks scene 3
		// as pending: the first step's end builds the board and runs Awake, and the second step
		// sends Start and Update.
		Engine.Load (0);
		PlayerPrefs.SetInt ("Level_btn_No", level);
		Application.LoadLevel (3);
		Engine.Step (1f / 60);
		Engine.Step (1f / 60);
		return Game_Control.instance;
	}

	/// <summary>
	/// Side 1 reads p1pieces and any other side reads p3pieces; i counts from 0.
	/// </summary>
	internal static Token_Move Token (int side, int i){
		return (side == 1 ? Game_Control.instance.p1pieces : Game_Control.instance.p3pieces)[i].GetComponent<Token_Move> ();
	}

	// Puts a token on a field as a move would leave it.
	internal static Token_Move Place (int side, int i, int field, int road = 0, int pMode = 1){
		// nearHome follows roadLimit, which is 46 on the example board, so Place(1, 3, 51, 46)
		// gives a token that is near home.
		Token_Move t = Token (side, i);
		t.pMode = pMode;
		t.cField = field;
		t.road = road;
		t.nearHome = road >= t.roadLimit;
		Game_Control.f[field] = side;
		t.transform.position = GameObject.FindWithTag (field.ToString ()).transform.position;
		return t;
	}

	internal static void Roll (int number){
		// Sets the face, then lands the dice at once through SetDice, skipping the click and the
		// one-second spin.
		Moving_Dice.drop = number;
		GameObject.Find ("dice").GetComponent<Moving_Dice> ().SetDice ();
	}

	/// <summary>
	/// Allows ±0.5 for angles and distances that come out of float rotation math.
	/// </summary>
	static void Near (float expected, float actual){ Assert.InRange (actual, expected - 0.5f, expected + 0.5f); }

	[Fact]
	public void Splash_loads_the_menu_after_six_and_a_half_seconds_at_normal_speed (){
		// The speed is set to 0 first, so the assertion proves that loading the splash resets it
		// to 1. Run(6.4) is 384 frames and the extra 0.2 s is 12 more, bracketing 6.5 s.
		Time.timeScale = 0;
		Engine.Load (0);
		Assert.Equal (1, Time.timeScale);
		Engine.Run (6.4f);
		Assert.Equal (0, Application.loadedLevel);
		Engine.Run (0.2f);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void Menu_level_buttons_set_green_and_load_the_board (){
		// The value that entry 3 of players should take for levels 1, 2 and 3.
		int[] green = { 2, 1, 0 };
		for (int level = 1; level <= 3; level++) {
				// Loads the menu directly, without the splash, so the kept managers are absent.
				Engine.Load (1);
			GameObject setup = GameObject.Find ("setup");
			setup.GetComponent<setup> ().levelBtnClick_menu (level);
			Engine.Step (1f / 60);
			Assert.True (setup.GetComponent<setup> ().loading.activeSelf);
			// Taken one frame after the click; it must still be the same after six more frames, so
			// the board loads only once.
			Game_Control board = Game_Control.instance;
			Engine.Run (0.1f);
			Assert.Same (board, Game_Control.instance);
			Assert.Equal (3, Application.loadedLevel);
			Assert.Equal (green[level - 1], Game_Control.instance.players[3]);
			Assert.Null (GameObject.Find ("setup"));
		}
	}

	[Fact]
	public void New_game_puts_four_tokens_a_side_at_base_and_waits_for_three_throws (){
		Game_Control game = Board ();
		for (int i = 0; i < 4; i++) {
			// Base names sit at 1 to 4 while pieces count from 0.
			Assert.Equal (GameObject.Find (game.p1base[i + 1]).transform.position, game.p1pieces[i].transform.position);
			Assert.Equal (GameObject.Find (game.p3base[i + 1]).transform.position, game.p3pieces[i].transform.position);
		}
		Assert.Equal (4, GameObject.FindGameObjectsWithTag ("P1").Length);
		Assert.Equal (1, Game_Control.turn);
		Assert.Equal (3, Game_Control.throwNo);
		Assert.Equal (4, Game_Control.gameMode);
	}

	[Fact]
	public void Dice_click_spins_a_second_then_sets_the_face_and_counts_the_throw (){
		Board ();
		Moving_Dice dice = GameObject.Find ("dice").GetComponent<Moving_Dice> ();
		// The click lands on the next frame. 0.5 s is 30 frames into the spin, so drop can still
		// be set before the face lands.
		Engine.Click (dice.gameObject);
		Engine.Run (0.5f);
		Assert.True (dice.count);
		Moving_Dice.drop = 4;
		string printed = Printed (() => Engine.Run (0.6f));
		Assert.False (dice.count);
		Assert.Contains ("sound dice", printed);
		Assert.Equal (4, Game_Control.diceNo);
		Assert.Equal (2, Game_Control.throwNo);
		Vector3 face = dice.transform.eulerAngles;
		Near (45, face.y);
		Near (90, face.z);
		Assert.Equal (1, Game_Control.turn);
		Assert.Equal (4, Game_Control.gameMode);
	}

	[Fact]
	public void A_six_brings_a_token_out_then_a_click_moves_it_field_by_field (){
		Game_Control game = Board ();
		Roll (6);
		Assert.Equal (3, Game_Control.gameMode);
		Engine.Click (game.p1pieces[0]);
		Engine.Step (1f / 60);
		Token_Move token = Token (1, 0);
		Assert.Equal (1, token.cField);
		Assert.Equal (1, Game_Control.f[1]);
		Assert.Equal (4, Game_Control.gameMode);
		Assert.Equal (1, Game_Control.throwNo);
		Roll (3);
		Engine.Click (game.p1pieces[0]);
		string printed = Printed (() => Engine.Run (1));
		// Splitting on the text gives one more piece than there are matches. Three moves carry the
		// token from field 1 to field 4 on a roll of 3.
		Assert.Equal (3, printed.Split ("sound gotiMove").Length - 1);
		Vector3 field4 = GameObject.FindWithTag ("4").transform.position;
		Assert.Equal (field4.x, token.transform.position.x, 3);
		Assert.Equal (field4.z, token.transform.position.z, 3);
		Assert.Equal (0, Game_Control.f[1]);
		Assert.Equal (1, Game_Control.f[4]);
		Assert.Equal (3, Game_Control.turn);
	}

	[Fact]
	public void The_cpu_throws_after_its_delay_then_moves_its_best_token (){
		Game_Control game = Board ();
		// Turn 3 is the side played by the CPU. Its throw must not have started at 0.9 s but must
		// have by 1.1 s, matching throwDelay 1.
		game.ChangePlayer ();
		Assert.Equal (3, Game_Control.turn);
		Engine.Run (0.9f);
		Moving_Dice dice = GameObject.Find ("dice").GetComponent<Moving_Dice> ();
		Assert.False (dice.count);
		Engine.Run (0.2f);
		Assert.True (dice.count);
		Moving_Dice.drop = 6;
		Engine.Run (1);
		Assert.Equal (3, Game_Control.gameMode);
		Engine.Run (1.1f);
		// Field 29 is P3's start field, the sField given in Scenes.Token.
		Assert.Equal (29, Token (3, 0).cField);
		Assert.Equal (1, Token (3, 0).pMode);
		Assert.Equal (4, Game_Control.gameMode);
	}

	[Fact]
	public void Four_tokens_home_win_and_show_the_complete_panel (){
		Game_Control game = Board ();
		// Three tokens are placed on home fields 54 to 56 and the fourth on field 51 with road 46.
		// A roll of 2 then carries it onto 53, the last of home1.
		for (int i = 0; i < 3; i++) Place (1, i, 54 + i, 0, 2);
		Place (1, 3, 51, 46);
		Engine.Step (1f / 60);
		Roll (2);
		Engine.Click (game.p1pieces[3]);
		string printed = Printed (() => Engine.Run (1));
		Assert.Equal (1, Game_Control.winner);
		Assert.Contains ("sound win", printed);
		UI_Manager_JS ui = UI_Manager_JS.instance;
		Assert.False (ui.gamePlayPanel.activeSelf);
		Assert.False (ui.completePanel.activeSelf);
		// The board object is destroyed at once, while the complete panel only appears after three
		// more seconds.
		Assert.Null (GameObject.Find ("board"));
		Engine.Run (3);
		Assert.True (ui.completePanel.activeSelf);
		Assert.Equal ("Red's Win !", ui.completeTxt.text);

		Board ();
		// Fills side 3's home fields in the board array directly and asks for the check, with no
		// moves at all.
		for (int field = 25; field <= 28; field++) Game_Control.f[field] = 3;
		Game_Control.instance.CheckForWinner ();
		Engine.Run (3.1f);
		Assert.Equal (3, Game_Control.winner);
		Assert.Equal ("Green's Win !", UI_Manager_JS.instance.completeTxt.text);
	}

	[Fact]
	public void Pause_shows_the_pause_panel_and_hides_game_play (){
		Board ();
		UI_Manager_JS.instance.pauseBtnClick_gamePlay ();
		Assert.True (UI_Manager_JS.instance.pausePanel.activeSelf);
		Assert.False (UI_Manager_JS.instance.gamePlayPanel.activeSelf);
	}

	[Fact]
	public void Restart_lays_a_new_board_and_main_menu_goes_through_the_splash (){
		Game_Control game = Board ();
		Roll (6);
		Engine.Click (game.p1pieces[0]);
		Engine.Step (1f / 60);
		// A token was brought out first, so the new board must show it back at base with field 1
		// cleared.
		game.RestartButton ();
		Engine.Run (0.1f);
		Assert.Equal (3, Application.loadedLevel);
		Assert.NotSame (game, Game_Control.instance);
		Assert.Equal (4, GameObject.FindGameObjectsWithTag ("P1").Length);
		Assert.Equal (0, Token (1, 0).pMode);
		Assert.Equal (0, Game_Control.f[1]);
		// Main menu goes through scene 0, so the menu only comes after the splash's 6.5 s.
		Game_Control.instance.MainMenu ();
		Engine.Step (1f / 60);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Null (GameObject.Find ("game"));
		Engine.Run (7);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void Marker_and_camera_follow_the_turn_and_the_win_camera_circles_the_winner (){
		Game_Control game = Board ();
		Transform marker = GameObject.Find ("selection").transform, view = GameObject.Find ("Camera").transform;
		// Five seconds lets the marker and camera settle before their positions are read.
		Engine.Run (5);
		Assert.Equal (new Vector3 (27, 0.1f, 27), marker.position);
		Near (45, view.localEulerAngles.y);
		game.ChangePlayer ();
		Engine.Run (5);
		Assert.Equal (new Vector3 (-27, 0.1f, -27), marker.position);
		Near (225, view.localEulerAngles.y);

		Transform orbit = GameObject.Find ("Win Camera").transform, anchor = GameObject.Find ("anchor1").transform;
		Game_Control.winner = 1;
		Engine.Run (10);
		Assert.Same (anchor, orbit.parent);
		float distance = Vector3.Distance (orbit.position, anchor.position);
		Assert.InRange (distance, 19, 21);
		Vector3 before = orbit.position;
		Engine.Run (1);
		Near (distance, Vector3.Distance (orbit.position, anchor.position));
		// Five to nine units of travel on a radius of 20 is a chord of roughly 14 to 26 degrees of
		// orbit in that second.
		Assert.InRange (Vector3.Distance (before, orbit.position), 5, 9);
	}

	[Fact]
	public void Sounds_play_through_the_one_kept_manager_and_the_first_copies_stay (){
		Game_Control game = Board ();
		Sound_Manager_JS sound = Sound_Manager_JS.instance;
		UI_Manager_JS ui = UI_Manager_JS.instance;
		Assert.Equal ("sound dice", Printed (game.DiceSound).Trim ());
		game.MainMenu ();
		// One frame rebuilds the splash, yet the instances must be the ones from the first splash.
		Engine.Step (1f / 60);
		Assert.Same (sound, Sound_Manager_JS.instance);
		Assert.Same (ui, UI_Manager_JS.instance);
		Assert.Equal ("sound gotiMove", Printed (game.MoveSound).Trim ());
	}

	[Fact]
	public void The_crosshair_is_drawn_on_the_frame_of_a_click_only (){
		Board ();
		// Fire1 is down only on the frame the click lands, so the next frame must print nothing at
		// all.
		Engine.Click (GameObject.Find ("field5"));
		Assert.Contains ("draw crosshair", Printed (() => Engine.Step (1f / 60)));
		Assert.Equal ("", Printed (() => Engine.Step (1f / 60)));
	}

	[Fact]
	public void Particles_go_four_seconds_after_they_appear (){
		Game_Control game = Board ();
		Roll (6);
		Engine.Click (game.p1pieces[0]);
		Engine.Run (3.9f);
		Assert.NotNull (GameObject.Find ("particle_second(Clone)"));
		Engine.Run (0.2f);
		Assert.Null (GameObject.Find ("particle_second(Clone)"));
	}

	[Fact]
	public void Test_js_and_test_cs_call_each_other_at_start (){
		// Load runs every Awake on the splash, so both instances are set before the first step
		// sends Start.
		string printed = Printed (() => { Engine.Load (0); Engine.Step (1f / 60); });
		Assert.Contains ("CS Calling", printed);
		Assert.Contains ("JS Calling", printed);
	}
}
