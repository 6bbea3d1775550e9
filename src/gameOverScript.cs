/*
 * On the game-over screen, A or the first button fades back to LabBuilding, and B or the second
 * button fades to startMenu, each a one-second black fade.
 */
using UnityEngine;

public class gameOverScript : MonoBehaviour {
	
    private float ButtonWidth;
    private float ButtonHeight;

    private float ButtonTop;
    private float ButtonLeft;
    

    // Use this for initialization
	void Start () {
	    ButtonWidth = 200;
  		 ButtonHeight = 75;
        
  		 ButtonTop = Screen.height * 0.45f;
  		 ButtonLeft = Screen.width * 0.43f;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("A")){
				AutoFade.LoadLevel("LabBuilding",1,1,Color.black);
		}
		
		if (Input.GetButtonDown("B")){
				AutoFade.LoadLevel("startMenu",1,1,Color.black);
		}
	}
    void OnGUI(){

       // The buttons sit 1.5 and 3.3 heights under ButtonTop, that is 112.5 and 247.5 px, leaving
       // a 60 px gap between them.
       if (GUI.Button(new Rect(ButtonLeft, ButtonTop+ButtonHeight * 1.5f, ButtonWidth, ButtonHeight), "Press A to Try again?")) {
			AutoFade.LoadLevel("LabBuilding",1,1,Color.black);
           
       }
	    
		
		if (GUI.Button(new Rect(ButtonLeft, ButtonTop+ButtonHeight*3.3f, ButtonWidth, ButtonHeight), "Return B to return to Title")) {
		
			AutoFade.LoadLevel("startMenu",1,1,Color.black);

       }
	}
}
