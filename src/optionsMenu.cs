/*
 * Draws music and SFX sliders from 0 to 100, each with a label showing its raw value, and an
 * On/Off toggle; the values stay in public fields.
 */
using UnityEngine;

public class optionsMenu : MonoBehaviour {
	public bool toggleTxt	=	false;
	public float musicSliderValue	=	50.0f;
	public float sfxSliderValue	=	50.0f;

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){

		musicSliderValue	=	GUI.HorizontalSlider(new Rect(160,250,300,15), musicSliderValue, 0.0f, 100.0f);
		GUI.Label(new Rect(300, 220, 200,20),""+musicSliderValue);
		sfxSliderValue	=	GUI.HorizontalSlider(new Rect(160,400,300,15), sfxSliderValue, 0.0f, 100.0f);
		GUI.Label(new Rect(300, 370, 200,20),""+sfxSliderValue);
		toggleTxt = GUI.Toggle(new Rect(300,530,100,30), 	toggleTxt,"On/Off");
		
	}

}
