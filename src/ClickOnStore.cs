using UnityEngine;

/* This script is used on the food kindness meter and the rivals */
public class ClickOnStore : MonoBehaviour {

	private GameObject newTarget;
	/*This is a temporary script that gets removed when getting it to work with the other script
	should only be on Mob*/
	MovementScript temp;

	// Use this for initialization
	void Start () {
	
		// Looks up the mob's MovementScript by the object name "Capsule", so Start fails if no
		// object with that name exists in the scene.
		newTarget = this.gameObject;
		temp = GameObject.Find ("Capsule").GetComponent<MovementScript>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Clicks only log here; choosing a store is handled by Store.OnMouseDown.
	/// </summary>
	void OnMouseDown() {
		Debug.Log ("Clicked on new store");
	}
}
