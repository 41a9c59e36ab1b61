using UnityEngine;
using UnityEngine.UI;

public class GameStateManager : MonoBehaviour {

	/// <summary>
	/// The order of the values matters because nextPlayerState advances the state with ++, so
	/// blackscreen leads to chooseStore, then chooseinfluence, then endturn.
	/// </summary>
	private enum PlayerState { blackscreen, chooseStore, chooseinfluence, endturn};
	/// <summary>
	/// This is static and 1-based; it indexes AllPlayers as currentPlayerNum - 1 and is also used
	/// to build names like "ShoppingList_Player1".
	/// </summary>
	public static int currentPlayerNum = 1;
	/// <summary>
	/// Set in the inspector; newPlayerAction shows "Last Round!" once currentTurn + 1 reaches this
	/// value, and ShowNewSceneButton ends the game once currentTurn reaches it.
	/// </summary>
	public int MaxNumberOfTurns;
        private bool playersTurn;

	//Other Scripts
	private MovementScript MovementScriptRef;
	private Store CurrentStore;
	private GameObject[] playerObjects;
	private TransitionPlane TP;
	//int Array to contain all the stores
	public static int[] Stores = new int[15];
	//A list containing all players
	private static Player[] AllPlayers = new Player[4];
	//Keeps track if it's the players turn
	PlayerState currentPlayerState;
	private SpriteRenderer MobSprite;
	AudioScript AudioRef;
	private int currentTurn;
	

	//GameObjects
	private GameObject PlayerReadyButton;
	private GameObject SelectAStore;
	private GameObject ChoosenStore;
	private GameObject SelectInfluence;
	private GameObject InflunceSlider;
	private GameObject EndButton;
	private GameObject NewRound;
        private GameObject StickNote;
        private GameObject NotePad;
	 private GameObject PlayerTurn;

	private Ray ray;
	private RaycastHit hit;

	/// <summary>
	/// Each slot holds the store chosen by the matching player, so player 2's pick goes in slot 1;
	/// endRound reads all four slots.
	/// </summary>
	Store[] listOfStores = new Store[4];

	// Use this for initialization
	void Start () {
		currentTurn = 0;
		playersTurn = true;
		currentPlayerState = PlayerState.blackscreen;
		//Arrays in 1 dimesions can be declared in with their size
		playerObjects = new GameObject[4];
		

		//Scripts and such
		MobSprite = GameObject.Find("MobSprite").GetComponent<SpriteRenderer>();
		AudioRef = GameObject.Find ("MobSound").GetComponent<AudioScript> ();
		TP = GameObject.Find ("PassScreen").GetComponent<TransitionPlane>();

		PlayerReadyButton = GameObject.Find ("PlayerReadyButton");
		PlayerReadyButton.GetComponent<Image>().enabled = false;
		PlayerReadyButton.GetComponentInChildren<Text>().enabled = false;

		SelectAStore = GameObject.Find ("SelectAStore");
		
		ChoosenStore = GameObject.Find ("ChoosenStore");
		ChoosenStore.GetComponentInChildren<Text>().enabled = false;

		MovementScriptRef = GameObject.Find ("Manager").GetComponent<MovementScript>();

		SelectInfluence = GameObject.Find ("SelectInfluence");
		SelectInfluence.GetComponentInChildren<Text>().enabled = false;

		InflunceSlider = GameObject.Find ("InflunceSlider");
		InflunceSlider.GetComponent<Slider>().active = false;

		EndButton = GameObject.Find ("EndTurn");
		EndButton.GetComponent<Image>().enabled = false;
		EndButton.GetComponentInChildren<Text>().enabled = false;

		NewRound = GameObject.Find ("StartNewRound");
		NewRound.GetComponent<Image> ().enabled = false;
		NewRound.GetComponentInChildren<Text> ().enabled = false;

                StickNote = GameObject.Find ("StickyNote");
                NotePad = GameObject.Find ("NotePad");

		PlayerTurn = GameObject.Find ("PlayerTurn");
		
		// Every slot must be filled before endRound runs, because endRound reads influence from
		// all four stores.
		listOfStores [0] = null;
		listOfStores [1] = null;
		listOfStores [2] = null;
		listOfStores [3] = null;
		
		currentTurn = 0;
		// This must run before newPlayerAction, because the influence state reads AllPlayers.
		findAndSortPlayers ();
		this.newPlayerAction ();

	}
	
	// Update is called once per frame
	void Update () {
		if (currentPlayerState == PlayerState.chooseStore) {	
		}
	}
	
	private void CoreGameLoop() {
		switch (currentPlayerNum){
			case 1:
				newPlayerAction ();
				break;
			case 2:
				newPlayerAction ();
				break;
			case 3:
				newPlayerAction ();
				break;
			case 4:
				newPlayerAction ();
				break;
			default:
				newPlayerAction ();
				break;
		}
		//Alpha Fade so the next player can't see the screen
		TP.StartFadeInTransition ();

		if (currentPlayerNum > 5) {
			currentPlayerNum = 1;
		}
	}

	/* This is used when a new players turn  is started and will be used for a few things
	 * Allows the blackscreen to disappear 
	 * Hide and unhide the buttons and text that is required
	 * To start a new turn for the next player
	 * */
	private void newPlayerAction()
	{
		// The state checks are separate ifs, not else-ifs, so a state changed inside one branch
		// can run a later branch in the same call.
		if (currentPlayerState ==  PlayerState.blackscreen) {
			// With MaxNumberOfTurns 5, the label reads "Round:0" through "Round:3", then "Last
			// Round!" when currentTurn is 4.
			if( currentTurn+1 < MaxNumberOfTurns){
					ChoosenStore.GetComponent<Text>().text = ("Round:" + currentTurn);
					ChoosenStore.GetComponentInChildren<Text>().enabled = true;
			}
			else
			{
					ChoosenStore.GetComponent<Text> ().text = "Last Round!";
					ChoosenStore.GetComponentInChildren<Text>().enabled = true;
			}
                            // Shows the sticky-note sprite on the current player's list while it
                            // is their turn; the endturn state puts the notepad sprite back.
                            GameObject.Find ("ShoppingList_Player" + currentPlayerNum.ToString()).GetComponent<Image>().sprite = StickNote.GetComponent<Image>().sprite;

			TP.StartFadeOutTransition ();

			MobSprite.enabled = false;
			
			PlayerReadyButton.GetComponent<Image>().enabled = true;
			PlayerReadyButton.GetComponentInChildren<Text>().enabled = true;

			SelectAStore.GetComponentInChildren<Text>().enabled = false;

			PlayerTurn.GetComponentInChildren<Text>().enabled = true;
				PlayerTurn.GetComponentInChildren<Text>().text = "It's Player" + currentPlayerNum + "'s Turn";
			
			PlayerReadyButton.GetComponentInChildren<Text>().text = "Press this when Player " + currentPlayerNum + " is ready";
		}
		if (currentPlayerState == PlayerState.chooseStore) {

				ChoosenStore.GetComponentInChildren<Text>().enabled = false;

			TP.StartFadeInTransition ();

			PlayerReadyButton.GetComponent<Image>().enabled = false;
			PlayerTurn.GetComponentInChildren<Text>().enabled = false;
			PlayerReadyButton.GetComponentInChildren<Text>().enabled = false;
			
			SelectAStore.GetComponentInChildren<Text>().enabled = true;
		}
		//Player has selected the Store and can now choose their influence
		if (currentPlayerState == PlayerState.chooseinfluence) {
			SelectInfluence.GetComponent<Text>().enabled = true;
			ChoosenStore.GetComponentInChildren<Text>().enabled = true;
			SelectAStore.GetComponentInChildren<Text>().enabled = false;

			//Enables the Slider to choose the amount
			InflunceSlider.GetComponent<Slider>().active = true;

			//pass player's influence to script in Slider so both can work
			InflunceSlider.GetComponent<Influence>().PlayerInfluence = AllPlayers [currentPlayerNum - 1].influence;

			EndButton.GetComponent<Image>().enabled = true;
			EndButton.GetComponentInChildren<Text>().enabled = true;
		}
		//Player is done with the turn
		if (currentPlayerState == PlayerState.endturn) {
			SelectInfluence.GetComponent<Text>().enabled = false;
			ChoosenStore.GetComponentInChildren<Text>().enabled = false;
			InflunceSlider.GetComponent<Slider>().active = false;
			EndButton.GetComponent<Image>().enabled = false;
			EndButton.GetComponentInChildren<Text>().enabled = false;

			MobSprite.enabled = true;

			// The player's influence is reduced by the slider value saved in the last Update,
			// while the store gains the slider's live value, both read before the slider is reset
			// to 1.
			AllPlayers [currentPlayerNum - 1].influence -= InflunceSlider.GetComponent<Influence> ().returnSliderValue ();
				CurrentStore.influence += (int)InflunceSlider.GetComponent<Slider>().value;
			//Resets the Slider back to 1
			InflunceSlider.GetComponent<Slider>().value = 1;

                            GameObject.Find ("ShoppingList_Player" + currentPlayerNum.ToString()).GetComponent<Image>().sprite = NotePad.GetComponent<Image>().sprite;

			//Adds one to the player and starts the next turn
			currentPlayerNum ++;
			
			//If it's the fourth player's turn, shifts it back to player one.
			if(currentPlayerNum > 4)
			{
				currentPlayerNum = 1;
				//ends the round
				endRound();
			}
			else
			{
				// This recursive call sets up the blackscreen display for the next player.
				currentPlayerState = PlayerState.blackscreen;
				//Sets the new player starting display
				this.newPlayerAction ();
			}
		}
		
	}

	/// <summary>
	/// Picks the store with the highest combined influence, breaks ties at random, sends the mob
	/// there, and clears all four stores' influence.
	/// </summary>
	public void endRound()
	{
		int winningStore = 0;
		// Starts below any bid, so that the first store always takes the lead
		int maxInfluence = -1;
		int[] tieList = new int[4];
		int tieCounter = 0;

		//Checks all the stores
		for (int i = 0; i < 4; i++) {
			//if the storeinfluence is higher than the maxInfluence, then this must be the higher influence
			if(listOfStores[i].influence > maxInfluence)
			{				
				//If a tie is held, a higher store breaks it.. So we need to empty it
				if(tieCounter != 0)
				{
					tieList[0] = 0;
					tieList[1] = 0;
					tieList[2] = 0;
					tieList[3] = 0;
					tieCounter = 0;
				}

				maxInfluence = listOfStores[i].influence;
				winningStore = i;
			}
			//If no tie is held yet, then we fill the tie holder, the roll determines the win.
			else if(listOfStores[i].influence == maxInfluence && tieCounter == 0)
			{
				 	tieList[0] = winningStore;
				tieList[1] = i;
				tieCounter = 2;
					Debug.Log ("Tie Counter, first time:" + tieCounter);
			}
			//If both the special tie holder of both is filled, then we need to add one more to the TieHolder
			else if(listOfStores[i].influence == maxInfluence)
			{
					Debug.Log ("Tie Counter:" + tieCounter);
					tieList[tieCounter] = i;
					tieCounter ++;
			}
		}
		//If the tie counter is set, then SOMEONE tied..
		if(tieCounter != 0)
		{
			Debug.Log (tieCounter);
			// Random.value can return 1.0, which would make the index equal tieCounter; the next
			// check clamps it to tieCounter - 1.
			int randomTieRoll = (int)(Random.value * tieCounter);
			if (randomTieRoll >= tieCounter) {
				randomTieRoll = tieCounter - 1;
			}
			Debug.Log ("There is a tie:" + randomTieRoll);
			//Now we set it to the random value
			winningStore = tieList[randomTieRoll];
		}

		//Moves the mob
		GetComponent<MovementScript>().setNewTarget (listOfStores[winningStore].transform);

		ChoosenStore.GetComponent<Text>().text = "Mobbed:" + listOfStores[winningStore].name;
		ChoosenStore.GetComponent<Text>().fontSize = 80;
		ChoosenStore.GetComponentInChildren<Text> ().enabled = true;


		// Influence is cleared so the next round's bids start from zero.
		for (int i = 0; i < 4; i++) {
			listOfStores[i].influence = 0;		
		}		
	}

	//An easy way of going to the next state 
	public void nextPlayerState()
	{
		// This relies on the enum order; calling it in endturn would step past the last defined
		// value.
		currentPlayerState++;
		Debug.Log ("currentstate "+ currentPlayerState);
		this.newPlayerAction ();
	}

	//This is used with the script that keeps track of the user will call the function that will move the object
	//Careful: A lot of code parameters were changed, make sure it still works
	public void SetStoreFunction(Transform Target, Store curStore)
	{
		// A store click is only accepted while choosing a store or influence; picking again during
		// the influence step replaces the choice.
		if (currentPlayerState == PlayerState.chooseStore || currentPlayerState == PlayerState.chooseinfluence) {
			//Store's had an issue with being grabbed, therefore this function automatically recalls it in the script
			CurrentStore = curStore;

			AllPlayers [currentPlayerNum - 1].setStore (curStore);
			listOfStores [currentPlayerNum - 1] = curStore;

			//For if the player is ready to pick their influence, then it moves to the next state and not advance
			if(currentPlayerState == PlayerState.chooseinfluence)
			{
				// The state is stepped back here so that the nextPlayerState call below lands on
				// chooseinfluence again instead of endturn.
				currentPlayerState = PlayerState.chooseStore;
			}
			nextPlayerState ();
			ChoosenStore.GetComponent<Text> ().text = CurrentStore.name;
		}

	}

	/// <summary>
	/// Sorts the players by PlayerNumber so that AllPlayers[i] is player i+1 no matter what order
	/// the scene returns them in, then deals each player a shopping list.
	/// </summary>
	private void findAndSortPlayers()
	{ 
		//Grabbing all players in the scene
		playerObjects = GameObject.FindGameObjectsWithTag ("Player");
		
		//for loop to set all the canvas to a new array
		for(int i = 0; i < 4; i++)
		{
				
			// This expects at least four objects tagged "Player", each with a Player component.
			AllPlayers[i] = playerObjects[i].GetComponent<Player>();
		}
		
		//This is used when a ctrl C X CTRLV occurs, and it messes up the order.
		Player[] temp = new Player[4];
		for(int i = 0; i < 4; i++)
		{
			temp[i] = AllPlayers [i];		
		}
		
		Player tempHolder = null;
		// If no player has number i+1, the last one checked (temp[3]) is used for that slot.
		for(int i = 0; i < 4; i++)
		{
			//Takes the number of the player in order and sets it
			for(int j = 0; j < 4; j++)
			{
				tempHolder = temp[j];
				if(temp[j].PlayerNumber == (i+1))
				{
					break;
				}
			}
			AllPlayers[i] = tempHolder;
		}
		
		//resetsStores
		for (int i = 0 ; i < 15; i++) {
			Stores[i] = 0;
		}

		//Sets the item's list
		for (int i = 0; i < 4; i++) {
			AllPlayers[i].SetList();				
		}
	}

	/// <summary>
	/// This is called when the mob arrives at a store. It advances the turn count and either offers
	/// a new round or shows the winner.
	/// </summary>
	public void ShowNewSceneButton () {
		currentTurn++;
		if (currentTurn < MaxNumberOfTurns) {
			NewRound.GetComponent<Image> ().enabled = true;
			NewRound.GetComponentInChildren<Text> ().enabled = true;
		} else {
			ChoosenStore.GetComponent<Text>().text = ("Winner: Player" + WinningPlayer());
			ChoosenStore.GetComponent<Text>().fontSize = 80;
			ChoosenStore.GetComponentInChildren<Text> ().enabled = true;
		}
	}
		
	/// <summary>
	/// A strict &gt; comparison means that on a tie the lowest-indexed player wins, and if nobody
	/// has finished an item the result is 0.
	/// </summary>
	private int WinningPlayer () {
		int mostItems = 0;
		int winner = 0;
		for (int i=0; i< 4; i++) {
			if (AllPlayers[i].returnItemsFinished() > mostItems)
			{
				mostItems = AllPlayers[i].returnItemsFinished();
				winner = (int) AllPlayers[i].PlayerNumber;
			}
		}
		return winner;
	}

	public void StartNewRound() {
		AudioRef.setSoundVolume (0.01f);

		ChoosenStore.GetComponent<Text>().text = CurrentStore.name;
		ChoosenStore.GetComponent<Text>().fontSize = 100;
		ChoosenStore.GetComponentInChildren<Text> ().enabled = false;
		NewRound.GetComponent<Image> ().enabled = false;
		NewRound.GetComponentInChildren<Text> ().enabled = false;
		Debug.Log ("New Round, FIGHT!");

		for (int i = 0; i < 4; i++) {
			// Every player gains 10 influence at the start of each round, and unspent influence
			// carries over.
			AllPlayers[i].influence += 10;
		}
		currentPlayerNum = 1;
		currentPlayerState = GameStateManager.PlayerState.blackscreen;
		//Sets the new player starting display
		this.newPlayerAction ();
	}
}
