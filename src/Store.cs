using UnityEngine;

/* This script is used to handle when the store is clicked on*/
public class Store : MonoBehaviour {
	
	public int StoreNumber;
	public int influence;

	private Transform newTarget;
		
	private MovementScript MovementScriptRef;

	private ListFromFile ShopList;

	private Transform StoreDoor;

	// Use this for initialization
	void Start () {
		ShopList = GameObject.Find ("Manager").GetComponent<ListFromFile>();
		// The door child must be named "StoreFront", or the mob gets a null target.
		StoreDoor = transform.FindChild ("StoreFront");
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnDrawGizmosSelected() 
	{
	}

		
	void OnMouseDown() {	
		//so this god damn algorithm won't correctly check for the tile's component type..
		//I gotta use GameObject references to do that >:( It works fine for every other script here
		//Why does mob's script give me the null reference? I dun get it
		GameObject.Find("Manager").GetComponent<GameStateManager>().SetStoreFunction(StoreDoor.transform, this);
		
		Debug.Log ("Clicked on new store");
	}

	public Transform returnDoor()
	{
		return StoreDoor;
		}
}
