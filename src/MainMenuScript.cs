using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// anyKey stays true while held, so this call repeats every frame until the scene changes.
		if(Input.anyKey){
			AutoFade.LoadLevel(1, 1, 1, Color.black);
		}
	}
	
	void OnGUI(){
		string text = "Press Any Button";
		GUI.Label(new Rect(10, 10, 300, 200), text);
	}
}
