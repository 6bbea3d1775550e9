using UnityEngine;

/// <summary>
/// Holds the objective text, which is reset on Start.
/// </summary>
public class ObjectiveScript : MonoBehaviour {
	
	public string currentObjetive;

	// Use this for initialization
	void Start () {
	currentObjetive = "Go to the goal!";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
