using UnityEngine;
using System.IO;

public class ListFromFile : MonoBehaviour {

	private bool intialized;
	private int counter = 0;
	string line ; 

	public static string[] AllStores;


    


	// Use this for initialization
	void Start () {

		intialized = false;
		// Holds at most 16 lines; a longer StoreNames.txt would overflow the array.
		AllStores = new string[16];
		initializeFile ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//This is called to use the text file stuff
	public void initializeFile () {
		if (!intialized) {
			// The path is relative to the working directory, so this only finds the file when run
			// from the project folder.
			// The using block closes the reader, even when reading throws.
			using (StreamReader theReader = new StreamReader("Assets/StoreNames.txt")) {
				// While loop to put names in the arrays
				line = theReader.ReadLine();
				while (line != null){
					AllStores [counter] = line;
					counter++;
					line = theReader.ReadLine();	
				}
			}
			intialized = true;
		}	
	}
	
	// This function is used to generate unique items on the shopping list
	public void AddItemsTOList(string[] affectedList, int amount)
	{
		bool ItemPicked= false;
		int RandomNumber;
		string newWord;

		for(int i = 0; i < amount; i++)
		{
			ItemPicked = false;
			while (!ItemPicked) {
				//We grab a new word
				RandomNumber = Random.Range (0,15);
				newWord = AllStores[RandomNumber];
				//Next We make sure it is unique before going on
				if(!ContainsString (newWord, affectedList, amount))
				{
					//If it made it through the checks, we save those words into the player's list
					affectedList[i] = newWord;
					ItemPicked = true;
				}	
			}
		}
	}

	public bool ContainsString(string SearchingString, string[] Array, int ArraySize)
	{
		//Loop used to search through an array for a match
		for ( int i = 0; i < ArraySize; i++) {
			if(Array[i] == SearchingString)
			{
				return true;		
			}		
		}
		return false;
	}
}
