/*
 * When a Player-tagged collider enters, passes levelToLoad to AutoFade.LoadLevel with black.
 */
using UnityEngine;

public class GoalLine_LoadLevel : MonoBehaviour {

	public string levelToLoad;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
				AutoFade.LoadLevel(levelToLoad, 1, 1, Color.black);
		}
	}
}
