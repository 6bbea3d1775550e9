using UnityEngine;

public class Cinematic : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		AnimatorTimeline.Play ("Take1", false);
	}
	
	// Update is called once per frame
	void Update () {
		// Once Take1 stops playing, the fade starts, and this check repeats every frame
		// afterwards.
		if(!AnimatorTimeline.isPlaying) {
			AutoFade.LoadLevel("LabBuilding",1,1,Color.black);
			}
	}
}
