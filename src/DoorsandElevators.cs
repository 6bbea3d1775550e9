/*
 * Snaps two sets of doors to fixed positions when the player comes within tempNum of the door
 * trigger, and starts the elevator descending once the player is within elevateNum of the elevator
 * trigger. The elevator moves each frame by its current velocity, which stays zero until that
 * trigger distance is reached.
 */
using UnityEngine;


public class DoorsandElevators : MonoBehaviour {
	
	Transform LeftDoors;
	Transform RightDoors;
	Transform doorTrigger;

	public Transform Elevator;
	public Transform elevatorTrigger;
	
	
	public Vector3 rightDoorMoveTo;
	public Vector3 leftDoorMoveTo;
	public Vector3 ElevatorMoveto;
	
	
	private float distanceDoors;
	private float distanceElevator;
	
	public float tempNum;
	public float elevateNum;
	
	public float speed;
	
	void Start () {
		LeftDoors = GameObject.Find ("LeftDoors").transform;
		RightDoors = GameObject.Find ("rightdoors").transform;
		doorTrigger = GameObject.Find ("DoorTrigger").transform;
		Elevator = GameObject.Find ("ElevatorFloors").transform;
		elevatorTrigger = GameObject.Find ("ElevatorTrigger").transform; 
		ElevatorMoveto = new Vector3 (0, 0, 0);
	}
	
	
	void Update () {
		float delta = Time.deltaTime;
		// The step is ElevatorMoveto * deltaTime/100 * speed. With speed 20 and 0.02 s frames,
		// (0,-5,0) gives -0.02 units per frame.
		Elevator.transform.position = Elevator.transform.position + (ElevatorMoveto * (delta/100 * speed));
	 
	  distanceDoors = Vector3.Distance (GameObject.FindWithTag ("Player").transform.position, doorTrigger.transform.position);
		distanceElevator = Vector3.Distance (GameObject.FindWithTag ("Player").transform.position, elevatorTrigger.transform.position);
		
		if (distanceDoors <= tempNum) {
			Debug.Log("Is this good?");
			LeftDoors.transform.position = leftDoorMoveTo;
			RightDoors.transform.position = rightDoorMoveTo;
		} 
		
		if (distanceElevator <= elevateNum) {
			// Nothing in this class resets the velocity, so the descent continues on every later
			// frame.
			ElevatorMoveto = new Vector3(0f, -5f, 0f);
			Debug.Log("Is this good for the elevator?");
		}
	}
}
