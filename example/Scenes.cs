// The start's scenes: builds in code the objects that the game's two Unity scenes hold, with the
// components and settings that the scripts look up by name.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	public static void Build(string name) {
		if (name == "MainMenu")
			BuildMainMenu();
		else if (name == "MainScene")
			BuildMainScene();
		else
			throw new ArgumentException("no scene named " + name);
	}

	static void BuildMainMenu() {
		MainMenu menu = new GameObject("Canvas").AddComponent<MainMenu>();
		menu.Title = new GameObject("Title");
		menu.Instructions = new GameObject("Instructions");
		menu.Credits = new GameObject("Credits");
		foreach (string button in new[] { "Start_Button", "Instruc_Button", "Credits_Button", "End_Button" })
			new GameObject(button).AddComponent<Image>();
		Button("Back_Button");
	}

	static void BuildMainScene() {
		GameObject mob = new GameObject("MOB");
		NavMeshAgent mover = mob.AddComponent<NavMeshAgent>();
		new GameObject("MobSprite").AddComponent<SpriteRenderer>();
		GameObject sound = new GameObject("MobSound");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<AudioScript>();
		GameObject passScreen = new GameObject("PassScreen");
		passScreen.AddComponent<Renderer>();
		TransitionPlane plane = passScreen.AddComponent<TransitionPlane>();
		plane.fadeOutDuration = 1f;
		plane.fadeInDuration = 1f;
		plane.startTransparent = true;

		foreach (string button in new[] { "PlayerReadyButton", "EndTurn", "StartNewRound" })
			Button(button);
		foreach (string label in new[] { "ChoosenStore", "SelectAStore", "SelectInfluence", "PlayerTurn" })
			AddText(new GameObject(label), label);

		GameObject influenceSlider = new GameObject("InflunceSlider");
		Slider slider = influenceSlider.AddComponent<Slider>();
		slider.minValue = 0f;
		slider.value = 1f;
		influenceSlider.AddComponent<Influence>();
		Child("Slider_Value", influenceSlider);

		Note("StickyNote");
		Sprite notePad = Note("NotePad");
		for (int number = 1; number <= 4; number++) {
			GameObject list = new GameObject("ShoppingList_Player" + number);
			list.tag = "Player";
			list.AddComponent<Image>().sprite = notePad;
			Player player = list.AddComponent<Player>();
			player.PlayerNumber = number;
			player.TextList = AddText(list, "Player " + number + "\n");
		}

		// The stores stand in a ring around the mob's starting point.
		string[] storeNames = File.ReadAllLines("Assets/StoreNames.txt");
		for (int i = 0; i < storeNames.Length; i++) {
			GameObject store = new GameObject(storeNames[i]);
			float angle = 2f * MathF.PI * i / storeNames.Length;
			store.transform.position = new Vector3(8f * MathF.Cos(angle), 0f, 8f * MathF.Sin(angle));
			store.AddComponent<Store>().StoreNumber = i + 1;
			new GameObject("StoreFront").transform.parent = store.transform;
		}

		// GameStateManager comes last: its Start deals the lists through Player and ListFromFile.
		GameObject manager = new GameObject("Manager");
		manager.AddComponent<ListFromFile>();
		manager.AddComponent<MovementScript>().Mover = mover;
		manager.AddComponent<GameStateManager>().MaxNumberOfTurns = 3;
	}

	// A button: an Image, and a label Text on a child.
	static void Button(string name) {
		GameObject button = new GameObject(name);
		button.AddComponent<Image>();
		Child("Text", button);
	}

	static void Child(string name, GameObject parent) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		AddText(child, parent.name);
	}

	static Text AddText(GameObject owner, string text) {
		Text added = owner.AddComponent<Text>();
		added.text = text;
		return added;
	}

	// An Image with a blank placeholder sprite named after its object.
	static Sprite Note(string name) {
		Sprite sprite = new Sprite();
		sprite.name = name;
		new GameObject(name).AddComponent<Image>().sprite = sprite;
		return sprite;
	}
}
