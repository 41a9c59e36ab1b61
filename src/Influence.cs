using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the influence slider and keeps its maximum equal to the current player's influence.
/// </summary>
public class Influence : MonoBehaviour {
	
	public float PlayerInfluence;

	private GameStateManager GSM;
	private int sliderVal;
	

	// Use this for initialization
	void Start () {
		GSM = GameObject.Find ("Manager").GetComponent<GameStateManager>(); 
	
	}
	
	// Update is called once per frame
	void Update () {
		//Calls the player's influence to set the max value of the slider
		GetComponent<Slider>().maxValue = PlayerInfluence;

		// The value is cast to int, so a slider reading of 3.7 is stored as 3.
		sliderVal = (int)GetComponent<Slider>().value;

		GameObject.Find ("Slider_Value").GetComponent<Text>().text = sliderVal + "/" + GetComponent<Slider>().maxValue;
	}

	public int returnSliderValue()
	{
		return sliderVal;	
	}
}
