// The game's jobs, played through the start's scenes and commands as a player types them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test drives the one static Engine scene through Program.Open and Program.Do, so the tests
/// cannot run side by side; the assembly attribute above turns parallel runs off.
/// </summary>
public class GameTests {

	/// <summary>
	/// Scenes.BuildMainScene reads the same file, so storeNames[i] names the store object it placed
	/// i-th, with StoreNumber i + 1.
	/// </summary>
	static readonly string[] storeNames = File.ReadAllLines("Assets/StoreNames.txt");

	// Opens the menu and clicks Start. currentPlayerNum is static, and a test may have left a game mid-round.
	internal static void StartGame(int seed) {
		GameStateManager.currentPlayerNum = 1;
		// Setting the seed replaces the generator, so every later draw from UnityEngine.Random
		// follows one fixed sequence for a given seed.
		UnityEngine.Random.seed = seed;
		// Open clears the running scene's objects and behaviours, loads MainMenu and runs 2 s of
		// frames.
		Program.Open();
		// Start_Button is wired to Canvas.startGame; Do then runs 2 s more, so the new scene's
		// Start methods have run when this returns.
		Program.Do("click Start_Button");
	}

	/// <summary>
	/// Each Do runs 2 s of frames, longer than the 1-second fades that Scenes sets on the pass
	/// screen, so each step begins with the screen settled.
	/// </summary>
	static void Turn(string store, int bid) {
		Program.Do("click PlayerReadyButton");
		// A store is not in the buttons table, so Click sends OnMouseDown to the store object
		// itself.
		Program.Do("click " + store);
		// The Slider stub clamps the typed bid between its minValue and maxValue.
		Program.Do("slide " + bid);
		Program.Do("click EndTurn");
	}

	/// <summary>
	/// Takes one store and one bid per player in turn order; arrays shorter than four throw.
	/// </summary>
	static void Round(string[] stores, int[] bids) {
		for (int i = 0; i < 4; i++)
			Turn(stores[i], bids[i]);
	}

	static Player PlayerOf(int number) {
		return GameObject.Find("ShoppingList_Player" + number).GetComponent<Player>();
	}

	static string TextOf(string name) {
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	/// <summary>
	/// Alpha 1 means the pass screen covers the board and 0 that it is clear; a fade can pass
	/// either end by up to one frame's step, so tests compare with &gt;= and &lt;=.
	/// </summary>
	internal static float PassScreenAlpha() {
		return GameObject.Find("PassScreen").GetComponent<Renderer>().material.color.a;
	}

	[Fact]
	public void MainMenuShowsPanelsStartsTheGameAndExits() {
		// The screen lists the present panels, then each wired button whose Image is enabled, in
		// the buttons table's order.
		Assert.Contains("panels: Title\nbuttons: Start_Button, Instruc_Button, Credits_Button, End_Button\n", Program.Open());
		Assert.Contains("panels: Instructions\nbuttons: Back_Button\n", Program.Do("click Instruc_Button"));
		// Click reports a wired button as not there when its object is inactive or its Image is
		// disabled.
		Assert.Contains("Start_Button is not there.", Program.Do("click Start_Button"));
		Assert.Contains("panels: Title\nbuttons: Start_Button, Instruc_Button, Credits_Button, End_Button\n", Program.Do("click Back_Button"));
		Assert.Contains("panels: Credits\nbuttons: Back_Button\n", Program.Do("click Credits_Button"));
		Program.Do("click Back_Button");

		Program.Do("click Start_Button");
		Assert.NotNull(GameObject.Find("Manager"));
		Assert.True(PassScreenAlpha() >= 1f);
		Assert.Equal("It's Player1's Turn", TextOf("PlayerTurn"));

		Program.Open();
		// Once Application.Quit sets Engine.quit, Do returns only this line and runs no frames.
		Assert.Equal("The game has ended.\n", Program.Do("click End_Button"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void GameStartDealsFiveDifferentStoresToEachPlayerInAnyOrder() {
		GameStateManager.currentPlayerNum = 1;
		Program.Open();
		// As the Start button does, but with the tagged players numbered against their scene order.
		Application.LoadLevel("MainScene");
		// LoadLevel only builds the scene and runs no frames, so the numbers and headers are
		// swapped before any Start deals the lists: scene objects 1 to 4 become players 4 to 1.
		for (int i = 1; i <= 4; i++) {
			PlayerOf(i).PlayerNumber = 5 - i;
			PlayerOf(i).TextList.text = "Player " + (5 - i) + "\n";
		}
		Engine.Run(2f);

		for (int i = 1; i <= 4; i++) {
			// Each list is the header line, then one "Go to STORE" line per dealt store.
			string[] lines = PlayerOf(i).TextList.text.TrimEnd('\n').Split('\n');
			Assert.Equal("Player " + (5 - i), lines[0]);
			string[] dealt = lines.Skip(1).Select(line => line.Substring("Go to ".Length)).ToArray();
			Assert.Equal(5, dealt.Distinct().Count());
			Assert.All(dealt, store => Assert.Contains(store, storeNames));
		}
		// Player 1's bid comes from the player numbered 1, wherever the scene holds it.
		Turn(storeNames[0], 4);
		// Scene object 4 now holds number 1, so it pays the bid of 4: 10 - 4 = 6, while scene
		// object 1 keeps its 10.
		Assert.Equal(6f, PlayerOf(4).influence);
		Assert.Equal(10f, PlayerOf(1).influence);
	}

	[Fact]
	public void TurnTakesAStoreAndABidAndPassesToTheNextPlayer() {
		StartGame(1);
		Program.Do("click " + storeNames[0]);
		// Before PlayerReadyButton a store click leaves the label at Round:0, and the slider is
		// inactive, so Find returns null.
		Assert.Equal("Round:0", TextOf("ChoosenStore"));
		Assert.Null(GameObject.Find("InflunceSlider"));

		Program.Do("click PlayerReadyButton");
		Assert.True(PassScreenAlpha() <= 0f);
		Assert.True(GameObject.Find("SelectAStore").GetComponent<Text>().enabled);

		Program.Do("click " + storeNames[0]);
		Assert.Equal(storeNames[0], TextOf("ChoosenStore"));
		Assert.Equal("1/10", TextOf("Slider_Value"));
		Program.Do("click " + storeNames[1]);
		Assert.Equal(storeNames[1], TextOf("ChoosenStore"));
		Program.Do("slide 4");
		Assert.Equal("4/10", TextOf("Slider_Value"));

		Program.Do("click EndTurn");
		Assert.Equal(6f, PlayerOf(1).influence);
		// Picking a second store before EndTurn moves the whole bid to it, and the first store
		// keeps 0.
		Assert.Equal(0, GameObject.Find(storeNames[0]).GetComponent<Store>().influence);
		Assert.Equal(4, GameObject.Find(storeNames[1]).GetComponent<Store>().influence);
		// The player next to act shows the StickyNote sprite, and the one who just ended shows
		// NotePad.
		Assert.Equal("NotePad", PlayerOf(1).GetComponent<Image>().sprite.name);
		Assert.Equal("StickyNote", PlayerOf(2).GetComponent<Image>().sprite.name);
		Assert.True(PassScreenAlpha() >= 1f);
		Assert.Equal("It's Player2's Turn", TextOf("PlayerTurn"));
	}

	[Fact]
	public void RoundEndMobsTheStoreWithTheMostInfluenceAndTicksItOff() {
		StartGame(2);
		// The mobbed store comes from player 1's own list, so listing holds at least player 1.
		string mobbed = PlayerOf(1).ShoppingList[0];
		string[] others = storeNames.Where(store => store != mobbed).ToArray();
		List<int> listing = Enumerable.Range(1, 4).Where(n => PlayerOf(n).ShoppingList.Contains(mobbed)).ToList();

		// Bids of 5, 1, 2 and 3 on four different stores make mobbed the only highest, so no tie
		// is drawn.
		Round(new[] { mobbed, others[0], others[1], others[2] }, new[] { 5, 1, 2, 3 });
		Assert.Equal("Mobbed:" + mobbed, TextOf("ChoosenStore"));
		Assert.All(storeNames, store => Assert.Equal(0, GameObject.Find(store).GetComponent<Store>().influence));
		Assert.Equal(0.6f, GameObject.Find("MobSound").GetComponent<AudioSource>().volume);

		Program.Do("wait 3");
		Assert.True(Vector3.Distance(GameObject.Find("MOB").transform.position, GameObject.Find(mobbed).transform.position) <= 3f);
		for (int n = 1; n <= 4; n++) {
			bool listed = listing.Contains(n);
			Assert.Equal(listed, PlayerOf(n).TextList.text.Contains("Go to -Done\n"));
			Assert.Equal(listed ? 1 : 0, PlayerOf(n).returnItemsFinished());
		}
		Assert.True(GameObject.Find("StartNewRound").GetComponent<Image>().enabled);
	}

	// Stores are given by their line in StoreNames.txt, one a player.
	[Theory]
	[InlineData(new[] { 0, 1, 2, 3 }, new[] { 4, 4, 2, 1 }, new[] { 0, 1 })]
	[InlineData(new[] { 0, 1, 2, 3 }, new[] { 2, 2, 5, 5 }, new[] { 2, 3 })]
	[InlineData(new[] { 0, 1, 2, 3 }, new[] { 0, 0, 0, 0 }, new[] { 0, 1, 2, 3 })]
	[InlineData(new[] { 0, 0, 1, 2 }, new[] { 3, 3, 5, 1 }, new[] { 0 })]
	public void RoundEndBreaksTiesAtRandomAndAddsBidsOnOneStore(int[] stores, int[] bids, int[] canWin) {
		// The set gathers each distinct winner over eight seeds; the test passes only if these
		// seeds reach every store in canWin and no other.
		HashSet<string> mobbed = new HashSet<string>();
		for (int seed = 1; seed <= 8; seed++) {
			StartGame(seed);
			Round(stores.Select(store => storeNames[store]).ToArray(), bids);
			mobbed.Add(TextOf("ChoosenStore"));
		}
		// In the last case, bids of 3 and 3 on store 0 add up to 6, which beats store 1's 5, so
		// store 0 is the only possible winner.
		Assert.Equal(canWin.Select(store => "Mobbed:" + storeNames[store]).OrderBy(text => text), mobbed.OrderBy(text => text));
	}

	[Fact]
	public void NewRoundGivesInfluenceAndStartsAgainWithPlayerOne() {
		StartGame(3);
		Round(storeNames.Take(4).ToArray(), new[] { 5, 1, 2, 3 });
		Program.Do("wait 3");
		Program.Do("click StartNewRound");
		// Each player starts with 10 and pays its bid of 5, 1, 2 or 3, leaving 5, 9, 8 and 7; the
		// new round adds 10 to each.
		Assert.Equal(new[] { 15f, 19f, 18f, 17f }, Enumerable.Range(1, 4).Select(n => PlayerOf(n).influence));
		Assert.Equal("It's Player1's Turn", TextOf("PlayerTurn"));
		Assert.Equal("Round:1", TextOf("ChoosenStore"));
		Assert.Equal("StickyNote", PlayerOf(1).GetComponent<Image>().sprite.name);
		Assert.Equal(0.01f, GameObject.Find("MobSound").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void GameEndNamesThePlayerWithTheMostItems() {
		StartGame(4);
		// Player 2 takes three of its stores that player 1's list does not name; the others bid 1 elsewhere.
		string[] wanted = PlayerOf(2).ShoppingList.Where(store => !PlayerOf(1).ShoppingList.Contains(store)).Take(3).ToArray();
		// These exclude every store on player 2's list, so the others' bids of 1 never touch its
		// stores and its bid of 3 is the highest.
		string[] elsewhere = storeNames.Where(store => !PlayerOf(2).ShoppingList.Contains(store)).ToArray();
		for (int round = 0; round < 3; round++) {
			// MaxNumberOfTurns is 3 in Scenes, so the third round is announced as the last.
			if (round == 2)
				Assert.Equal("Last Round!", TextOf("ChoosenStore"));
			Round(new[] { elsewhere[0], wanted[round], elsewhere[1], elsewhere[2] }, new[] { 1, 3, 1, 1 });
			Program.Do("wait 4");
			// No StartNewRound click follows the last round; the game ends and the button stays
			// hidden.
			if (round < 2)
				Program.Do("click StartNewRound");
		}
		Assert.Equal("Winner: Player2", TextOf("ChoosenStore"));
		Assert.False(GameObject.Find("StartNewRound").GetComponent<Image>().enabled);
	}
}
