/*
 * Runs a vertical menu driven by the Vertical or DVert axis. The selected item slides to local x
 * 0.25 and the one left behind slides to 0.3, using iTween tweens that ignore time scale and so
 * still move when it is zero. Off locks navigation before each move, and the tween's oncomplete
 * calls On to unlock it, which allows one step per quarter second. A on item 0 switches from the
 * controls camera back to the pause-menu camera.
 */
using UnityEngine;

public class PauseMenu_Controls : MonoBehaviour {
	public GameObject[] menuItems;
	public GameObject pauseMenuCam;
	public GameObject controlsMenuCam;
	int currentItem;
	public float delayTime;
	bool canNavigate = true;
	
	// Use this for initialization
	void Awake () {
		currentItem = 0;
	}
	
	void Start (){
		Off ();
		iTween.MoveTo(menuItems[currentItem].gameObject, iTween.Hash("isLocal", true, "x", 0.25f, "time", 0.25f, "easeType", "linear", "ignoretimescale", true, "oncomplete", "On", "oncompletetarget", this.gameObject));
	}
	
	// Update is called once per frame
	void Update () {
		
		if(canNavigate){
			if(Input.GetAxis("Vertical") > 0|| Input.GetAxis("DVert") > 0){
				if(currentItem > 0){
					MoveUp ();
				}
			}else if(Input.GetAxis("Vertical") < 0|| Input.GetAxis("DVert") < 0){
				if(currentItem < menuItems.Length - 1){
					MoveDown ();
				}
			}
			
		}
		if(Input.GetButtonDown("A")){
			
			switch(currentItem){
			case 0: pauseMenuCam.SetActive(true);
				controlsMenuCam.SetActive(false);
				break;
			}
		}
	}
	void MoveUp (){
		Off ();
		currentItem--;
		iTween.MoveTo(menuItems[currentItem].gameObject, iTween.Hash("isLocal", true, "x", 0.25f, "time", 0.25f, "easeType", "linear", "ignoretimescale", true));
		// Only this second tween carries oncomplete, so On runs once per move.
		iTween.MoveTo(menuItems[currentItem+1].gameObject, iTween.Hash("isLocal", true, "x", 0.3f, "time", 0.25f, "easeType", "linear", "ignoretimescale", true, "oncomplete", "On", "oncompletetarget", this.gameObject));
	}
	void MoveDown (){
		Off ();
		currentItem++;
		iTween.MoveTo(menuItems[currentItem].gameObject, iTween.Hash("isLocal", true, "x", 0.25f, "time", 0.25f, "easeType", "linear", "ignoretimescale", true));
		iTween.MoveTo(menuItems[currentItem-1].gameObject, iTween.Hash("isLocal", true, "x", 0.3f, "time", 0.25f, "easeType", "linear", "ignoretimescale", true, "oncomplete", "On", "oncompletetarget", this.gameObject));
	}
	void Off (){
		canNavigate = false;
	}
	
	void On (){
		canNavigate = true;
	}
}
