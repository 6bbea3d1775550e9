/*
 * Elevator and door controller where the elevator starts only when the player, within elevateNum
 * of its trigger, presses A while a prompt object is shown. Each frame it moves the elevator by
 * its velocity and measures the player's distance to the door and elevator triggers. It then uses
 * that distance to toggle the prompt and an elevator collider, and snaps the doors to fixed
 * positions when the player is close.
 */
using UnityEngine;

public class ElevatorsandDoors : MonoBehaviour {
	
	Transform LeftDoors;
	Transform RightDoors;
	Transform doorTrigger;
	
	Transform Elevator;
	Transform elevatorTrigger;
	Transform elevatorCollider;
	public Transform pushAButton;
	private bool canPushAButton;
		
	public Vector3 rightDoorMoveTo;
	public Vector3 leftDoorMoveTo;
	public Vector3 ElevatorMoveto;
	private float distanceDoors;
	private float distanceElevator;
	
	public float tempNum;
	public float elevateNum;
	
	public float speed;
	
	// Use this for initialization
	void Start () {
		Elevator = GameObject.Find ("ElevatorFloors").transform;
		elevatorTrigger = GameObject.Find ("ElevatorTrig").transform;
		elevatorCollider = GameObject.Find ("ElevatorCollider").transform;
		ElevatorMoveto = new Vector3 (0, 0, 0);
		
		LeftDoors = GameObject.Find ("LeftDoor").transform;
		RightDoors = GameObject.Find ("RightDoor").transform;
		doorTrigger = GameObject.Find ("DoorTrigger").transform;
		pushAButton = GameObject.Find("ElevatorAButton").transform;
		canPushAButton = false;
	}

		// Update is called once per frame
	void Update () {
		float delta = Time.deltaTime;
		Elevator.transform.position = Elevator.transform.position + (ElevatorMoveto * (delta/100 * speed));
		
	  distanceDoors = Vector3.Distance (GameObject.FindWithTag ("Player").transform.position, doorTrigger.transform.position);
		distanceElevator = Vector3.Distance (GameObject.FindWithTag ("Player").transform.position, elevatorTrigger.transform.position);
		
		// The two branches are complements, so the prompt and canPushAButton follow the player's
		// range on every frame, including the frame after A is pressed.
		if (distanceElevator <= elevateNum) {
			canPushAButton = true;
			pushAButton.gameObject.SetActive(true);
			Debug.Log("Is this good for the elevator?");
	
		}else if(distanceElevator > elevateNum){
			canPushAButton = false;
			pushAButton.gameObject.SetActive(false);
			
		}
		
		
		if (canPushAButton) {
			Debug.Log("Player can push A");
			if(Input.GetButtonDown("A")){
				// Uses the same velocity math as the elevator step above, and pressing again only
				// reassigns the same vector.
				ElevatorMoveto = new Vector3(0f, -5f, 0f);
				pushAButton.gameObject.SetActive(false);
				canPushAButton = false;
			}
		}
			// At exactly 13.5 both checks pass and the second one wins, leaving the collider
			// active.
			if(distanceElevator >= 13.5){
			elevatorCollider.gameObject.SetActive (false);
			}
	
			if(distanceElevator <= 13.5){
			Debug.Log ("can e collider disapera");
			elevatorCollider.gameObject.SetActive (true);
		}
		
		if (distanceDoors <= tempNum) {
			Debug.Log("Is this good?");
			LeftDoors.transform.position = leftDoorMoveTo;
			RightDoors.transform.position = rightDoorMoveTo;
		}
	}
}
