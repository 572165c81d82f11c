// The host's part, not a scene file: builds scenes 0 (splash), 1 (menu) and 3 (board) in code, with the
// objects, names, tags, prefabs and inspector values a scene would hold. Art is left blank.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Must run before any Engine.Load. Only indices 0, 1 and 3 get a builder, so loading scene 2
	/// would fail on the builders dictionary lookup with a KeyNotFoundException.
	/// </summary>
	public static void Register (){
		Engine.Register (0, Splash);
		Engine.Register (1, Menu);
		Engine.Register (3, Board);
	}

	/// <summary>
	/// The position is set while the object has no parent, and the parent setter keeps the world
	/// position. So the given position is a world position, not one relative to the parent. The
	/// GameObject constructor already adds the object to the scene, so an inactive one is still in
	/// the list but hidden from Find.
	/// </summary>
	static GameObject Make (string name, Vector3 position = default, GameObject parent = null, bool active = true){
		GameObject g = new GameObject (name);
		g.transform.position = position;
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	static AudioClip Clip (string name){ return new AudioClip { name = name }; }

	/// <summary>
	/// completeTxt hangs under the inactive completePanel, so GameObject.Find cannot see it until
	/// the panel is shown. The UI manager reaches it only through its field.
	/// </summary>
	static void Splash (){
		Make ("Delay_Screen").AddComponent<Delay_Screen> ();
		Make ("test_js").AddComponent<test_js> ();
		Make ("test_cs").AddComponent<test_cs> ();

		GameObject sound = Make ("Sound_Manager_JS");
		Sound_Manager_JS s = sound.AddComponent<Sound_Manager_JS> ();
		s.audioSource = sound.AddComponent<AudioSource> ();
		s.winSound = Clip ("win");
		s.loseSound = Clip ("lose");
		s.diceSound = Clip ("dice");
		s.gotiLostSound = Clip ("gotiLost");
		s.gotiMoveSound = Clip ("gotiMove");
		s.gotiNewSound = Clip ("gotiNew");

		GameObject ui = Make ("UI_Manager_JS");
		UI_Manager_JS u = ui.AddComponent<UI_Manager_JS> ();
		u.gamePlayPanel = Make ("gamePlayPanel", default, ui);
		u.pausePanel = Make ("pausePanel", default, ui, false);
		u.completePanel = Make ("completePanel", default, ui, false);
		u.completeTxt = Make ("completeTxt", default, u.completePanel).AddComponent<Text> ();
	}

	/// <summary>
	/// loading starts hidden; the menu test expects a level button to turn it on.
	/// </summary>
	static void Menu (){
		GameObject g = Make ("setup");
		setup s = g.AddComponent<setup> ();
		s.gTurn = 1;
		s.loading = Make ("loading", default, g, false);
	}

	/// <summary>
	/// The token is a prefab outside the scene, so Find never sees it until the game clones it.
	/// Instantiate copies components memberwise, so every clone shares these skipFields and
	/// homeFields arrays and the same particle prefabs.
	/// </summary>
	static GameObject Token (string tag, int sField, int[] skipFields, int[] homeFields, int fieldLimit){
		GameObject g = Engine.Prefab (tag);
		g.tag = tag;
		Token_Move t = g.AddComponent<Token_Move> ();
		t.sField = sField;
		t.skipFields = skipFields;
		t.homeFields = homeFields;
		t.fieldLimit = fieldLimit;
		t.roadLimit = 46;
		t.roadEnd = 51;
		t.moveCurve = AnimationCurve.Linear (0, 0, 1, 1);
		t.particle = Engine.Prefab ("particle");
		t.particle.AddComponent<Particles> ();
		t.particle_second = Engine.Prefab ("particle_second");
		t.particle_second.AddComponent<Particles> ();
		return g;
	}

	/// <summary>
	/// Each field is placed by its angle a = i·π/28 on a circle of radius 20. For example, field 14
	/// gives a = π/2 and lands at (0, 0, 20), and field 56 gives a = 2π and lands at (20, 0, 0).
	/// </summary>
	static void Board (){
		// Fields 1 to 56 round the board, each tagged with its number.
		for (int i = 1; i <= 56; i++) {
			float a = i * MathF.PI / 28;
			// The field number as its tag is what lets FindWithTag("4") reach field 4.
			Make ("field" + i, new Vector3 (20 * MathF.Cos (a), 0, 20 * MathF.Sin (a))).tag = i.ToString ();
		}
		// Index 0 stays null, so bases are read as 1 to 4. Only names are kept, and the game looks
		// the objects up by name.
		string[] p1base = new string[5], p3base = new string[5];
		for (int i = 1; i <= 4; i++) {
			p1base[i] = Make ("p1base" + i, new Vector3 (22 + i * 2, 0, 27)).name;
			p3base[i] = Make ("p3base" + i, new Vector3 (-22 - i * 2, 0, -27)).name;
		}
		// The arrays are passed crosswise below: the fields one side has as homeFields are the
		// ones the other side gets as skipFields.
		int[] home1 = { 53, 54, 55, 56 }, home3 = { 25, 26, 27, 28 };

		GameObject board = Make ("board"), dice = Make ("dice"), marker = Make ("selection");
		dice.AddComponent<Moving_Dice> ();
		marker.AddComponent<selection> ();

		Cpu_Control cpu = Make ("CPU").AddComponent<Cpu_Control> ();
		cpu.throwDelay = 1;
		cpu.selectDelay = 1;
		cpu.newPiece = 50;
		cpu.canEat = 100;
		cpu.inHouse = 50;
		cpu.roadValue = 1;

		Game_Control game = Make ("game").AddComponent<Game_Control> ();
		// Indexed by side number 1 to 4; the menu test expects a level button to set entry 3.
		game.players = new int[] { 0, 1, 0, 2, 0 };
		game.p1o = Token ("P1", 1, home3, home1, 56);
		game.p3o = Token ("P3", 29, home1, home3, 28);
		// This is the very prefab object that P1's token holds, not a copy.
		game.particles = game.p1o.GetComponent<Token_Move> ().particle;
		game.p1base = p1base;
		game.p3base = p3base;
		game.pause = Make ("pause");
		game.allParticle = Make ("allParticle");
		game.maincamera = Make ("maincamera");
		game.Win_Dialog1 = Make ("Win_Dialog");
		game.lose_Dialog1 = Make ("lose_Dialog");
		game.OtherObject = new GameObject[] { board, dice, marker };

		GameObject view = Make ("Camera");
		// An x angle of 350 is a tilt of −10 degrees.
		view.transform.localEulerAngles = new Vector3 (350, 0, 0);
		// Entry 0 is unused. The marker test expects a yaw near 45 on turn 1 and near 225 on turn
		// 3, which are entries 1 and 3.
		view.AddComponent<Camera_center> ().angles = new int[] { 0, 45, 135, 225, 315 };

		// The winner's camera flies round the anchor of the winning side's corner.
		Cam_Rotate orbit = Make ("Win Camera", new Vector3 (0, 30, -60)).AddComponent<Cam_Rotate> ();
		// The test expects the orbit to keep between 19 and 21 units from the winner's anchor.
		orbit.dist = 20;
		orbit.transArray = new Transform[5];
		// anchor1 at (27, 0, 27) and anchor3 at (−27, 0, −27) are the corners that the test's
		// marker reaches on turns 1 and 3.
		float[] x = { 0, 27, 27, -27, -27 }, z = { 0, 27, -27, -27, 27 };
		for (int i = 0; i < 5; i++) orbit.transArray[i] = Make ("anchor" + i, new Vector3 (x[i], 0, z[i])).transform;

		Make ("Mouse").AddComponent<Mouse> ().crosshairTexture = new Texture2D (32, 32) { name = "crosshair" };
	}
}
