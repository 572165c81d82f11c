// The host's part of the game: loads the splash scene, reads typed commands one a line, runs the frames
// that follow each, and prints what the game then shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Register ();
Engine.Load (0);
string line;
while ((line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.Length == 2 || words.Length == 1 ? words[0] : "";
	int.TryParse (words.Length == 2 ? words[1] : "", out int n);
	bool board = Application.loadedLevel == 3;
	float seconds = 2;
	UI_Manager_JS ui = UI_Manager_JS.instance;
	if (command == "level" && GameObject.Find ("setup") != null && n >= 1 && n <= 3)
		GameObject.Find ("setup").GetComponent<setup> ().levelBtnClick_menu (n);
	else if (command == "dice" && board)
		Engine.Click (GameObject.Find ("dice"));
	else if (command == "token" && board && n >= 1 && n <= 4)
		Engine.Click ((Game_Control.turn == 1 ? Game_Control.instance.p1pieces : Game_Control.instance.p3pieces)[n - 1]);
	else if (command == "pause" && board)
		ui.pauseBtnClick_gamePlay ();
	else if ((command == "restart" || command == "menu") && board) {
		// As the scene's buttons do: the pause and complete panels go, the game-play panel comes back.
		ui.pausePanel.SetActive (false);
		ui.completePanel.SetActive (false);
		ui.gamePlayPanel.SetActive (true);
		if (command == "restart") Game_Control.instance.RestartButton ();
		else Game_Control.instance.MainMenu ();
	}
	else if (command != "wait" || !float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
		Console.WriteLine ("commands: level N (menu), dice, token N, pause, restart, menu (board), wait S");
		continue;
	}
	Engine.Run (seconds);
	string tokens = string.Join (" ", new[] { "P1", "P3" }.SelectMany (GameObject.FindGameObjectsWithTag)
		.Select (t => t.tag + ":" + t.GetComponent<Token_Move> ().cField + "/" + t.GetComponent<Token_Move> ().pMode));
	string panels = string.Join (",", new[] { ui.gamePlayPanel, ui.pausePanel, ui.completePanel }.Where (p => p.activeSelf).Select (p => p.name));
	Console.WriteLine ("scene " + Application.loadedLevel + " | turn " + Game_Control.turn + " mode " + Game_Control.gameMode
		+ " dice " + Game_Control.diceNo + " throws " + Game_Control.throwNo + " winner " + Game_Control.winner
		+ " | " + tokens + " | panels " + panels + " | text \"" + ui.completeTxt.text + "\"");
}
