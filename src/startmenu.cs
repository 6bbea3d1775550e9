/*
 * Draws a fixed column of buttons: Start Game fades to Cinematic, Options and Credits fade to
 * their scenes, and Quit exits. Continue Game is drawn disabled by turning GUI.enabled off around
 * it.
 */
using UnityEngine;

public class startmenu : MonoBehaviour {
	public string startGameLoad	=	string.Empty;
	void OnGUI (){
		
     
		GUI.enabled	=	true;
		
		if(GUI.Button(new Rect(220, 350, 120, 50), "Start Game")){
AutoFade.LoadLevel("Cinematic",1,1,Color.black);
		}
		
		GUI.enabled	=	false;
		if(GUI.Button(new Rect(220, 410, 120, 50), "Continue Game")){
		
		}
		
		GUI.enabled	=	true;
		
		if(GUI.Button(new Rect(220, 470, 120, 50), "Options")){
AutoFade.LoadLevel("OptionsMenu",1,1,Color.black);
		}

       if (GUI.Button(new Rect(220, 530, 120, 50), "Credits"))
		{
			AutoFade.LoadLevel("CreditsMenu",1,1,Color.black);
        }

		if(GUI.Button(new Rect(220, 590, 120, 50), "Quit")){
		Application.Quit();
		}	
		
	}
}
