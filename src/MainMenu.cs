using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	public GameObject Title;
	public GameObject Instructions;
	public GameObject Credits;

	/// <summary>
	/// Each screen is shown by enabling one panel and hiding the buttons; back is the only button
	/// shown on the subscreens.
	/// </summary>
	private int currentScreen;
	private GameObject[] screenList; 

	private GameObject start;
	private GameObject instru;
	private GameObject credits;
	private GameObject back;
	private GameObject exit;

	// Use this for initialization
	void Start () {
		start = GameObject.Find ("Start_Button");
		instru = GameObject.Find ("Instruc_Button");
		credits = GameObject.Find ("Credits_Button");
		back = GameObject.Find ("Back_Button");

		exit = GameObject.Find ("End_Button");

		back.GetComponent<Image>().enabled = false;
		back.GetComponentInChildren<Text>().enabled = false;

		screenList = new GameObject[3];

		screenList [0] = Title;
		screenList [1] = Instructions;
		screenList [2] = Credits;

		Title.SetActive (true);
		Instructions.SetActive (false);
		Credits.SetActive (false);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void startGame(){

		// The scene must be named "MainScene" in the build settings.
		Application.LoadLevel("MainScene");
	}

	public void displayInstructions(){
		Instructions.SetActive (true);
		Title.SetActive (false);
		start.GetComponent<Image>().enabled = false;
		instru.GetComponent<Image>().enabled = false;
		credits.GetComponent<Image>().enabled = false;
		exit.GetComponent<Image>().enabled = false;
		back.GetComponent<Image>().enabled = true;
	}

	public void displayCredits(){
		Credits.SetActive (true);
		Title.SetActive (false);
		start.GetComponent<Image>().enabled = false;
		instru.GetComponent<Image>().enabled = false;
		credits.GetComponent<Image>().enabled = false;
		exit.GetComponent<Image>().enabled = false;
		back.GetComponent<Image>().enabled = true;
	}


	//very simple back button code. There are 3 GUI elements, and this function sets all of them to false
	//and makes the title screen true. This function also activates the other menu items after being set to false
	public void displayMainMenu(){
		Instructions.SetActive (false);
		Credits.SetActive (false);
		Title.SetActive (true);
		start.GetComponent<Image>().enabled = true;
		instru.GetComponent<Image>().enabled = true;
		credits.GetComponent<Image>().enabled = true;
		exit.GetComponent<Image>().enabled = true;
		back.GetComponent<Image>().enabled = false;
	}

	//button to shut the game down
	public void EndGame(){
		//program exit
		Application.Quit ();
	}
}
