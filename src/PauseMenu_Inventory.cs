/*
 * Runs a vertical menu whose items slide with iTween: the selected one goes to local x 0.25 and
 * the one left behind goes to 0.3, in real time, so it works with time scale at zero. Off clears
 * canNavigate before every move, and On sets it again from the tween's oncomplete, so holding the
 * stick advances one item per 0.25 s. A on item 0 opens the items camera. A on item 3, or B on any
 * item, switches back to the previous camera. Items 1 and 2 do nothing.
 */
using UnityEngine;

public class PauseMenu_Inventory : MonoBehaviour {
	public GameObject[] menuItems;
	public GameObject curMenuCam;
	public GameObject prevMenuCam;
	public GameObject itemsMenuCam;
	public GameObject tMsMenuCam;
	public GameObject equipMenuCam;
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
				// These bounds checks keep currentItem between 0 and menuItems.Length − 1, which
				// MoveUp and MoveDown index without checking.
				if(currentItem < menuItems.Length - 1){
					MoveDown ();
				}
			}
			
		}
		if(Input.GetButtonDown("A")){
			
			switch(currentItem){
			case 0: itemsMenuCam.SetActive(true);
				curMenuCam.SetActive(false);
				break;
			case 1:
				break;
			case 2:
				break;
			case 3: prevMenuCam.SetActive(true);
				curMenuCam.SetActive(false);
				break;
			}
		}
		
		if (Input.GetButtonDown("B")){
			prevMenuCam.SetActive(true);
				curMenuCam.SetActive(false);

		}
	}
	void MoveUp (){
		Off ();
		currentItem--;
		iTween.MoveTo(menuItems[currentItem].gameObject, iTween.Hash("isLocal", true, "x", 0.25f, "time", 0.25f, "easeType", "linear", "ignoretimescale", true));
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
