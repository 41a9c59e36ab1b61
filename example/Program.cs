// The start: does the engine's part for the game's scripts. It builds the scenes, starts the scripts,
// runs frames, turns the commands typed on standard input into clicks and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	// The buttons as the scenes wire them: the object whose script takes the click, and the method it calls.
	static readonly Dictionary<string, (string target, string method)> buttons = new Dictionary<string, (string, string)> {
		{ "Start_Button", ("Canvas", "startGame") },
		{ "Instruc_Button", ("Canvas", "displayInstructions") },
		{ "Credits_Button", ("Canvas", "displayCredits") },
		{ "Back_Button", ("Canvas", "displayMainMenu") },
		{ "End_Button", ("Canvas", "EndGame") },
		{ "PlayerReadyButton", ("Manager", "nextPlayerState") },
		{ "EndTurn", ("Manager", "nextPlayerState") },
		{ "StartNewRound", ("Manager", "StartNewRound") },
	};

	static readonly string[] panels = { "Title", "Instructions", "Credits" };

	static void Main() {
		Console.Write(Open());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.Write(Do(line));
	}

	/// <summary>Opens the main menu and returns what the screen shows.</summary>
	public static string Open() {
		Engine.quit = false;
		Engine.levelBuilder = Scenes.Build;
		Application.LoadLevel("MainMenu");
		Engine.Run(2f);
		return Screen();
	}

	/// <summary>
	/// Carries out one command (click NAME, slide N or wait SECONDS), runs frames for 2 s and returns
	/// what the screen shows then.
	/// </summary>
	public static string Do(string command) {
		string[] words = command.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		string said = "";
		if (words[0] == "click")
			said = Click(argument);
		else if (words[0] == "slide" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
			said = Slide(value);
		else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			Engine.Run(seconds);
		else if (words[0] != "")
			said = "Commands: click NAME, slide N, wait SECONDS\n";
		if (Engine.quit)
			return said + "The game has ended.\n";
		Engine.Run(2f);
		return said + Screen();
	}

	static string Click(string name) {
		GameObject clicked = GameObject.Find(name);
		bool isButton = buttons.TryGetValue(name, out var wiring);
		if (clicked == null || isButton && !clicked.GetComponent<Image>().enabled)
			return name + " is not there.\n";
		if (isButton)
			GameObject.Find(wiring.target).SendMessage(wiring.method);
		else
			clicked.SendMessage("OnMouseDown");
		return "";
	}

	static string Slide(float value) {
		GameObject slider = GameObject.Find("InflunceSlider");
		if (slider == null)
			return "InflunceSlider is not there.\n";
		slider.GetComponent<Slider>().value = value;
		return "";
	}

	/// <summary>What the screen shows: panels, buttons, texts, lists, pass screen, mob and music.</summary>
	public static string Screen() {
		StringBuilder screen = new StringBuilder();
		screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "--- time {0:0.00} s ---", Time.time));
		List<string> shown = new List<string>();
		foreach (string panel in panels) {
			if (GameObject.Find(panel) != null)
				shown.Add(panel);
		}
		if (shown.Count > 0)
			screen.AppendLine("panels: " + string.Join(", ", shown));
		shown.Clear();
		foreach (string button in buttons.Keys) {
			GameObject found = GameObject.Find(button);
			if (found != null && found.GetComponent<Image>().enabled)
				shown.Add(button);
		}
		screen.AppendLine("buttons: " + string.Join(", ", shown));
		foreach (GameObject shownObject in Engine.sceneObjects) {
			Text text = shownObject.GetComponent<Text>();
			if (text != null && text.enabled && shownObject.activeInHierarchy) {
				Transform parent = shownObject.transform.parent;
				string name = parent == null ? shownObject.name : parent.name + "/" + shownObject.name;
				screen.AppendLine(name + ": " + text.text.TrimEnd('\n').Replace("\n", " | "));
			}
		}
		foreach (GameObject list in GameObject.FindGameObjectsWithTag("Player"))
			screen.AppendLine(list.name + " sprite: " + list.GetComponent<Image>().sprite.name);
		GameObject passScreen = GameObject.Find("PassScreen");
		if (passScreen != null)
			screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "pass screen alpha: {0:0.00}", passScreen.GetComponent<Renderer>().material.color.a));
		GameObject mob = GameObject.Find("MOB");
		if (mob != null) {
			Vector3 at = mob.transform.position;
			string sprite = GameObject.Find("MobSprite").GetComponent<Renderer>().enabled ? "shows" : "hidden";
			screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "mob: {0}, MOB at ({1:0.0}, {2:0.0}, {3:0.0})", sprite, at.x, at.y, at.z));
			screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "music volume: {0:0.00}", GameObject.Find("MobSound").GetComponent<AudioSource>().volume));
		}
		return screen.ToString();
	}
}
