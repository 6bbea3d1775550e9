using UnityEngine;

public class AttackCleanup : MonoBehaviour {
	
	public int CleanUpTimer = 2;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// This runs every frame, but the object goes CleanUpTimer seconds after the first call.
		Destroy(gameObject, CleanUpTimer);
		
	}
}
