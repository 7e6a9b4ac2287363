using UnityEngine;

public class NewNavScript : MonoBehaviour {
	
	
	public Transform destination; // The current destination (can be player for a chase script)
	
	
	private NavMeshAgent agent;
	
	// Use this for initialization
	void  Start (){
		agent = gameObject.GetComponent<NavMeshAgent> ();
	}
	
	// Update is called once per frame
	void  Update () {
	
		// Set every frame so a moving target stays tracked; destination must be assigned first.
		agent.SetDestination (destination.position);  //Sets the destination of the AI
		
		
		gameObject.GetComponent<CarControllerV2>().motorInput = 1f; //Drives the car forever around the track
		
	}
}
