using UnityEngine;

/// <summary>
/// Lets the player step through menuItems with the Vertical or DVert axis, sliding the selected
/// item to local x 0.25 and the old one back to 0.3 with real-time iTween tweens. canNavigate
/// blocks further moves until a tween's oncomplete calls On. Only item 0 responds: A on it fades to
/// scene index 1.
/// </summary>
public class creditsMenu : MonoBehaviour {
	public GameObject[] menuItems;
	public GameObject titleMenuCam;
	public GameObject optionsMenuCam;
	public GameObject creditsMenuCam;
	int currentItem;
	public float delayTime;
	bool canNavigate = true;
	
	// Use this for initialization
	void Awake () {
		currentItem = 0;
	}
	
	void Start (){
		// Navigation stays locked until the first item has slid in and its oncomplete calls On.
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
				// These checks hold currentItem between 0 and menuItems.Length − 1; Start still
				// needs at least one entry, since it indexes item 0.
				if(currentItem < menuItems.Length - 1){
					MoveDown ();
				}
			}
			
		}
		if(Input.GetButtonDown("A")){
			
			switch(currentItem){
			case 0: AutoFade.LoadLevel(1, 1, 1, Color.black);
				break;
			}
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
