/*
 * Runs the title menu. Up and down on the Vertical or DVert axis move the selection through
 * menuItems, sliding the chosen item to local x 0.25 and the old one to 0.3 with real-time iTween
 * tweens. Off clears canNavigate before every move, and the tween's oncomplete calls On, so new
 * input is taken only after the 0.25 s slide ends. A fades to scene index 5, the LoadMenu scene,
 * index 3 or index 4 for items 0 to 3, and item 4 quits.
 */
using UnityEngine;

public class StartMenuScript : MonoBehaviour {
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
		// A is read even during a slide and acts on the item currentItem already points to.
		if(Input.GetButtonDown("A")){

			switch(currentItem){
				case 0:
				AutoFade.LoadLevel(5, 1, 1, Color.black);
					
				break;
				
				case 1:
                AutoFade.LoadLevel("LoadMenu", 1, 1, Color.black);

                break;
			

                case 2:
                AutoFade.LoadLevel(3, 1, 1, Color.black);

                break;
				
				case 3:
				AutoFade.LoadLevel(4, 1, 1, Color.black);
				
				break;
				
				case 4: Application.Quit();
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
