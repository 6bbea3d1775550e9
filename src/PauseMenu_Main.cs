/*
 * Main pause menu. The stick or d-pad moves a highlight over menuItems, and A on an entry resumes
 * play, opens the inventory, status or controls camera, saves through the player's save component,
 * or quits to the start menu. B or Start also resumes. Off locks navigation while a highlight
 * tween runs, and On reopens it through iTween's oncomplete on this object.
 */
using UnityEngine;

public class PauseMenu_Main : MonoBehaviour {
	
	public GameObject[] menuItems;
	public GameObject pauseMenuCam, inventMenuCam, statusMenuCam, controlsMenuCam;
	public GameObject hudElems;
	
	private int currentItem;
	private bool canNavigate = true;
	
	public float delayTime;

	void Awake()
	{
		currentItem = 0;
	}
	
	// Use this for initialization
	void Start () {
		Off ();
		iTween.MoveTo(menuItems[currentItem].gameObject, iTween.Hash
			("isLocal",true, "x",0.25f, "time",0.25f, 
			 "easeType","linear","ignoretimescale",true,
			 "oncomplete","On","oncompletetarget",gameObject));
	}
	
	// Update is called once per frame
	void Update () {

		if (canNavigate) {
			if (Input.GetAxis ("Vertical") > 0 || Input.GetAxis ("DVert") > 0) {
								if (currentItem > 0) {
										MoveUp ();
								}
						} else if (Input.GetAxis ("Vertical") < 0 || Input.GetAxis ("DVert") < 0) {
								if (currentItem < menuItems.Length - 1) {
										MoveDown ();
								}
						}
				}
		if (Input.GetButtonDown ("A")) {
			switch(currentItem){
			case 0:
				// Resuming undoes the pause: it hides this camera, shows the HUD, clears the
				// player's isPaused flag and restores Time.timeScale to 1.
				pauseMenuCam.SetActive(false);
				hudElems.SetActive(true);
					Player_Pausing player = GameObject.FindWithTag("Player").GetComponent<Player_Pausing>();
					player.isPaused = false;
					Time.timeScale = 1;
				
					break;
			case 1:
				// Opening a submenu only swaps cameras, and time stays as it is.
				inventMenuCam.SetActive(true);
				pauseMenuCam.SetActive(false);
					break;
			case 2:
				statusMenuCam.SetActive(true);
				pauseMenuCam.SetActive(false);
					break;
			case 3:
				controlsMenuCam.SetActive(true);
				pauseMenuCam.SetActive(false);
					break;
			case 4:
				SaveManager_Utility_001 save = GameObject.FindWithTag("Player").GetComponent<SaveManager_Utility_001> ();
				// Saving leaves the menu open.
				save.Save ();
				break;
			case 5:
				Player_Pausing player2 = GameObject.FindWithTag("Player").GetComponent<Player_Pausing>();
				player2.isPaused = false;
				// Time.timeScale is global and survives scene loads, so it is reset to 1 before
				// leaving for the start menu.
				Time.timeScale = 1;
				AutoFade.LoadLevel("StartMenu", 1, 1, Color.black);
				break;
			default:
					break;
			}
		}

		// Runs the same resume steps as entry 0, whichever entry is highlighted.
		if (Input.GetButtonDown("B") || Input.GetButtonDown("Start")) {
			pauseMenuCam.SetActive(false);
			hudElems.SetActive(true);
			Player_Pausing player = GameObject.FindWithTag("Player").GetComponent<Player_Pausing>();
			player.isPaused = false;
			Time.timeScale = 1;
		}
	}
	
	/// <summary>
	/// The caller guarantees currentItem &gt; 0, so the new index stays in range. The lower
	/// neighbour slides back to 0.3, and its oncomplete calls On.
	/// </summary>
	private void MoveUp()
	{
		Off ();
		currentItem -= 1;
		iTween.MoveTo(menuItems[currentItem].gameObject, iTween.Hash
				("isLocal",true, "x",0.25f, "time",0.25f, 
				 "easeType","linear","ignoretimescale",true));
		iTween.MoveTo(menuItems[currentItem + 1].gameObject, iTween.Hash
				("isLocal",true, "x",0.3f, "time",0.25f, 
				 "easeType","linear","ignoretimescale",true,
				 "oncomplete","On","oncompletetarget",gameObject));
	}
	
	private void MoveDown()
	{
		Off ();
		currentItem += 1;
		iTween.MoveTo(menuItems[currentItem].gameObject, iTween.Hash
				("isLocal",true, "x",0.25f, "time",0.25f, 
				 "easeType","linear","ignoretimescale",true));
		iTween.MoveTo(menuItems[currentItem - 1].gameObject, iTween.Hash
				("isLocal",true, "x",0.3f, "time",0.25f, 
				 "easeType","linear","ignoretimescale",true,
				 "oncomplete","On","oncompletetarget",gameObject));
	}

	private void Off()
	{
		canNavigate = false;
	}
	
	private void On()
	{
		canNavigate = true;
	}

	void OnGUI()
	{
		// Drawn on every GUI pass at fixed screen positions 30 pixels apart, whatever entry is
		// highlighted.
		GUI.Label(new Rect(10, 100, 100, 450), "Complete Tutorial");
		GUI.Label(new Rect(10, 130, 100, 400), "Escape the Lab");
		GUI.Label (new Rect (10, 160, 100, 400), "(Optional): Defeat enemies with melee");
	}
}
