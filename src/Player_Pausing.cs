/*
 * Pauses once on the Start button: shows the pause camera, hides the HUD and freezes time.
 */
using UnityEngine;

public class Player_Pausing : MonoBehaviour {
	
	public bool isPaused = false;
	public GameObject pauseMenuCam;
	public GameObject hudElems;
	
	void Update () {
		if (Input.GetButtonDown("Start") && isPaused == false){
			pauseMenuCam.SetActive(true);
			hudElems.SetActive(false);
			isPaused = true;
			Time.timeScale = 0;
		}
	}
}
