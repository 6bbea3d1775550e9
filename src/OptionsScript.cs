/*
 * Draws labelled music and SFX sliders, each clamped to 0–10 and starting at 5, plus a Go Back
 * button that loads scene index 1; the slider values are only kept in public fields.
 */
using UnityEngine;

public class OptionsScript : MonoBehaviour {
    public float MusicSliderValue = 5;
	public float SFXSliderValue = 5;
	

	
	void OnGUI () {
		
        string optionsText = "Drag to Adjust Music Volume";
		GUI.Label(new Rect(25, 25, 300, 200), optionsText);
        MusicSliderValue = GUI.HorizontalSlider (new Rect (25, 50, 100,30), MusicSliderValue, 0.0F, 10.0F);
		
        string extraOptionsText = "Drag to Adjust SFX Volume";
		GUI.Label(new Rect(25, 75, 300, 200), extraOptionsText);
		SFXSliderValue = GUI.HorizontalSlider (new Rect (25, 100, 100,30), SFXSliderValue, 0.0F, 10.0F);
		if (GUI.Button( new Rect(25, 200, 200, 50), "Go Back")){
			Application.LoadLevel(1);	
		}
   
	}
}
