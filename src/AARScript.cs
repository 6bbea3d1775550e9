/*
 * Shows the kill count read once in Start from the static Player_Combat.enemiesKilled, and fades
 * to the startMenu scene when A is pressed or the on-screen button is clicked.
 */
using UnityEngine;

public class AARScript : MonoBehaviour {
	
    private float ButtonWidth;
    private float ButtonHeight;

    private float ButtonTop;
    private float ButtonLeft;
    

    
    public GUIText enemyText;
	// Use this for initialization
	void Start () {
		
		 ButtonWidth = 200;
  		 ButtonHeight = 75;
        
  		 ButtonTop = Screen.height * 0.45f;
  		 ButtonLeft = Screen.width * 0.43f;

        enemyText.text = Player_Combat.enemiesKilled.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("A")){
				AutoFade.LoadLevel("startMenu",1,1,Color.black);
		}
	}
    void OnGUI(){

       // The button sits three button-heights under ButtonTop: on a 1080 px screen that is 486 +
       // 225 = 711 px down.
       if (GUI.Button(new Rect(ButtonLeft, ButtonTop+ButtonHeight *3, ButtonWidth, ButtonHeight), "Press A to return to Title")) {
			AutoFade.LoadLevel("startMenu",1,1,Color.black);
           
       }
	}
}
