using UnityEngine;

/* This script is used when a mob clicks on a new target this is how the mob moves towards it*/
public class MovementScript : MonoBehaviour {
	
	public NavMeshAgent Mover;
	public static Transform Target;
	private bool setPosition;
	private NavMeshPath Path;
	private AudioScript AudioRef;

	private float distance = 5f;

	// Use this for initialization
	void Start () {
		setPosition = false;
		AudioRef = GameObject.Find ("MobSound").GetComponent<AudioScript> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (setPosition) {
			//Sets the mover's direction over to the point
			Mover.SetDestination(Target.position);
			// The distance is measured from the object named "MOB", not from this agent.
			distance = Vector3.Distance(Target.position, GameObject.Find ("MOB").transform.position);
			// Arrival is counted within 3 units, and setPosition is cleared so the scoring below
			// runs only once per target.
			if(distance <= 3f)
			{
				setPosition = false;
				for(int i = 1; i < 5; i ++)
				{
					for(int j = 0; j < 5; j++)
					{
						// Each player's list is found by the name ShoppingList_Player1 to 4, and
						// every list has exactly 5 entries.
						if(GameObject.Find ("ShoppingList_Player" + i.ToString()).GetComponent<Player>().ShoppingList[j] == Target.GetComponent<Store> ().name)
						{
							GameObject.Find ("ShoppingList_Player" + i.ToString()).GetComponent<Player>().itemsPurchased++;
							GameObject.Find ("ShoppingList_Player" + i.ToString()).GetComponent<Player>().removeItem(Target.GetComponent<Store> ().name);
						}
					}
				}
				GameObject.Find ("Manager").GetComponent<GameStateManager>().ShowNewSceneButton();
			}
		}
	}
	
	/*This function is used so the mob knows what object to head towards*/
	public void setNewTarget(Transform newTarget)
	{
		// Target is static, so every MovementScript shares the same target.
		Target = newTarget;

		//Allows the mob to move
		setPosition = true;
		AudioRef.setSoundVolume (.6f);
	}

	public void something() {
		Debug.Log ("Button pushed");
	}
}
