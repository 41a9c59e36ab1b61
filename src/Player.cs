using UnityEngine;
using UnityEngine.UI;

/* This script is on each player so that they have a identification for each of them*/
public class Player : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Influence starts at 10 each game and grows by 10 at the start of each round in
		// StartNewRound.
		itemsFinished = 0;
		influence = 10;
		Active = true;
		ShopList = GameObject.Find ("Manager").GetComponent<ListFromFile>();

		ShoppingList = new string[5];

		for (int i = 0; i < 5; i++) {
			ShoppingList[i] = "tempword";		
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/*One in ListFromFile, add all the items*/
	/* Takes the Affected List (Encryption List) and replaces all the items in it*/
	public void SetList() {
		ShopList.AddItemsTOList (ShoppingList, 5);
		for(int i = 0; i<5; i++) {
			//puts every new word into the player's item list
			TextList.text += "Go to " + ShoppingList[i] + "\n";
		}
	}

	private void resetList () {
		//Fills and sets the player list text thingy
		TextList.text = "Player " + PlayerNumber + "\n";	
		for(int i = 0; i<5; i++) {
			//puts every new word into the player's item list
			TextList.text+="Go to " + ShoppingList[i] + "\n";
		}
	}

	//When a item is removed in the list, it adjusts the list
	public void removeItem(string item) {
		for (int i = 0; i < 5; i++) {
			if(ShoppingList[i] == item) {
				// Marking the entry "-Done" stops it from matching again, so a store already
				// visited scores only once per slot.
				ShoppingList[i] = "-Done";
				itemsFinished++;
				Debug.Log ("done " + ShoppingList[i]);
			}
		}		
		
		TextList.text = string.Empty;
		TextList.text = "Player " + PlayerNumber + "\n";
			
		for(int i = 0 ; i < 5; i++) {
			
			Debug.Log ("setting " + ShoppingList[i]);
			//puts every new word into the player's item list
			TextList.text+="Go to " + ShoppingList[i] + "\n";
			
		}		
	}

	//This function sets the store into the player into memory
	public void setStore(Store selectedStore)
	{
		StoreSelected = selectedStore;	
	}

	//Returns the store that the player is currently at
	public Store returnStore()
	{
		return StoreSelected;	
	}

	public int returnItemsFinished()
	{
		return itemsFinished;	
	}

	/// <summary>
	/// Must be 1 to 4; the manager's sorting and the list labels rely on this.
	/// </summary>
	public float PlayerNumber;
	public float influence;
	public string[] ShoppingList;
	public Text TextList;
	private Store StoreSelected;
	public bool Active;
	public int itemsPurchased;
	private ListFromFile ShopList;
	private int itemsFinished;
}
