using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps per-store influence totals for 15 stores.
/// </summary>
public class GameState_Influence : MonoBehaviour {

	private int[] Stores= new int[15];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// This adds the slider value to store 1 every frame, so the total grows with the frame
		// rate.
		AddInfluenceStore ();

	}

	void AddInfluenceStore(){
		int StoreNumber = 1;

		Stores [StoreNumber] += (int)GameObject.Find ("Influence_Slider").GetComponent<Slider> ().value;
	}

	/// <summary>
	/// Scans the 15 store totals for the highest one and collects tied stores in tiedStores, which
	/// has only four slots.
	/// </summary>
	void CalcWinnerStores(){
		int StoreWinner = 0;
		int counter = 0;
		int highest = 0;
		int[]tiedStores = new int[4];
		int tiePossibility = 0;

		for ( int i = 0; i < 15; i++) {
			if (Stores[i] > highest){
				//It is guaranteed that Store Number i only has one possibility of being the winner at this point
				//therefore no arrays for storing other possibilities needed.
				//with that being the cause, tie possibility is set back to zero.
				//static values can be given to the other two spaces to keep this method intact
				if (tiePossibility != 0){
					tiedStores[0] = 0;
					tiedStores[1] = 0;
					tiedStores[2] = 0;
					tiedStores[3] = 0;
					tiePossibility = 0;
				}
				//after tie situations are dealt with, overwrites last highest value with current highest values
				highest = Stores[i];
				//same with store number
				StoreWinner = i;
				//We hit another used number. Too bad the algorithm checks for zeroes.
				counter++;
			}
			//if it's not the highest static value, then the possibility of a tie
			//if both of these are true, then a tie between at least two stores is possible.
			//stores without influence never tie.
			else if ( Stores[i] == highest && tiePossibility == 0 && highest > 0 ){
				//static value to second array space for a later check
				tiedStores[0] = StoreWinner;
				//stores the store number of the second store tie
				tiedStores[1] = i;
				//we hit one more number
				counter++;
				//tiepossibility is set to 2. the fact that we hit a tie is important
				//there are only 2 chances to save a tie here since stuff needs to be set to
				//a static value in case of new ties. this is a bug fix attempt.
				tiePossibility = 2;
			}
			//if a tie is already present, more possibilites of ties are run through here
			else if (Stores[i] == highest && tiePossibility != 0){
				//sets an array space relative to # of possibile tied values to Stores bus number
				tiedStores[tiePossibility] = i;
				//increments counter
				counter++;
				//tiepossibility is an important parameter to check how many spots we need to randomize.
				tiePossibility++;
			}
			//given that i have post control over the values, this will only check for non-zero values
			//if they are non-zero values then change the counter. Mind you, there are ties with more than 15
			//stores if you change what's going on in this script. account for that!
			else if (Stores[i] > 0){
				counter++;
			}
		}

		if (tiePossibility != 0) {
			//a random space among the tied stores, from 0 up to but not including tiePossibility
			int TieInt = Random.Range (0, tiePossibility);
			//calculates which store wins based on the random value and 
			StoreWinner = tiedStores [TieInt];
		}

		//can be cleaned out to reduce clutter since we dun need it anymore :D
		for (int i = 0; i < 15; i++) {
			// All totals are cleared after each calculation.
			Stores[i] = 0;		
		}

	}
}
