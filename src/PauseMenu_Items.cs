/*
 * Item submenu of the pause screen. The stick or d-pad moves a highlight through menuItems, the
 * text mesh describes the selected item with its stock count, and A uses that item on the player's
 * PlayerStats. B, or A on the last entry, returns to the previous menu camera. Counts live in
 * static PlayerItems fields, so every script reading them sees the same stock. Off locks
 * navigation while a highlight tween runs, and On unlocks it when iTween's oncomplete fires on
 * this object, giving one step per 0.25 s while the stick is held.
 */
using UnityEngine;

public class PauseMenu_Items : MonoBehaviour {

	public GameObject[] menuItems;
	public GameObject curMenuCam, prevMenuCam;
	public GameObject text;
	
	private int currentItem;
	private bool canNavigate = true;
	
	public float delayTime;

	public TextMesh tm;

	void Awake()
	{
		currentItem = 0;
		// The text object must carry a TextMesh, because tm is taken from it here even if it was
		// set in the inspector.
		tm = text.GetComponent<TextMesh>();
	}
	
	// Use this for initialization
	void Start () {
		Off ();
		// Slides the first item to the highlighted x of 0.25. ignoretimescale lets the tween run
		// even while Time.timeScale is 0, and its oncomplete re-enables navigation.
		iTween.MoveTo(menuItems[currentItem].gameObject, iTween.Hash
				("isLocal",true, "x",0.25f, "time",0.25f, 
				"easeType","linear","ignoretimescale",true,
				"oncomplete","On","oncompletetarget",gameObject));
	}
	
	// Update is called once per frame
	void Update () {
		//Debug item menu
		if (Input.GetKeyDown (KeyCode.RightControl)) {
			PlayerItems.potions++;
			PlayerItems.superPotions++;
			PlayerItems.maxPotions++;
			PlayerItems.fullHeal++;
			PlayerItems.fullRestore++;
		}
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

		// Indices 0 to 5 must match the order of menuItems, and any other index leaves the text
		// unchanged.
		switch (currentItem) {
				case 0:
						tm.text = "Recovers 20% Health: " + PlayerItems.potions;
						break;
				case 1:
						tm.text = "Recovers 50% Health: " + PlayerItems.superPotions;
						break;
				case 2:
						tm.text = "Recovers 100% Health: " + PlayerItems.maxPotions;
						break;
				case 3:
						tm.text = "Cures Any Status Ailments: " + PlayerItems.fullHeal;
						break;
				case 4:
						tm.text = "Reovers 100% Health And Cures Any Status Ailments: " + PlayerItems.fullRestore;
						break;
				case 5:
						tm.text = "Exit To Inventory";
						break;
		}

		//For using items (No Bag)
		if (Input.GetButtonDown ("A")) {
			PlayerStats stats = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerStats>();
			float exactHeal = 0;
			int heal = 0;

						switch (currentItem) {
						case 0:
							if(PlayerItems.potions > 0 )
							{
								PlayerItems.potions--;
							// The heal is a share of max health (HP + bonusHP), rounded. With 100
							// and 15, a potion gives 23, and a super potion gives 57.5, which
							// rounds to 58.
							exactHeal = 0.2f * (stats.HP + stats.bonusHP);
							heal = Mathf.RoundToInt (exactHeal);

							stats.currentHP += heal;

							Debug.Log ("20% health restored");
								Debug.Log (PlayerItems.potions);
							}
								break;
						case 1:
							if(PlayerItems.superPotions > 0)
							{
								PlayerItems.superPotions--;
							exactHeal = 0.5f * (stats.HP + stats.bonusHP);
							heal = Mathf.RoundToInt (exactHeal);

							stats.currentHP += heal;

								Debug.Log ("50% health restored");
							Debug.Log (PlayerItems.superPotions);
							}
								break;
						case 2:
							if(PlayerItems.maxPotions > 0)
							{
								PlayerItems.maxPotions--;
							// Adding the gap to the max sets currentHP to exactly HP + bonusHP, so
							// 40 of 115 gains 75.
							stats.currentHP += (stats.HP + stats.bonusHP) - stats.currentHP;

								Debug.Log ("100% health restored");
							}
								break;
						case 3:
							if(PlayerItems.fullHeal > 0)
							{
								PlayerItems.fullHeal--;
							stats.currentStatus = PlayerStats.Status.Normal;

								Debug.Log ("Status Cured");
							}
								break;
						case 4:
							if(PlayerItems.fullRestore > 0)
							{
								PlayerItems.fullRestore--;
							stats.currentHP += (stats.HP + stats.bonusHP) - stats.currentHP;
							stats.currentStatus = PlayerStats.Status.Normal;

								Debug.Log ("100% health restored and status cured");
							}
								break;
						case 5:
							prevMenuCam.SetActive (true);
							curMenuCam.SetActive (false);
								break;
						}


		}

		//Exiting
		if (Input.GetButtonDown ("B")) {
			prevMenuCam.SetActive (true);
			curMenuCam.SetActive (false);
		}
	}
	
	private void MoveUp()
	{
		Off ();
		currentItem -= 1;
		iTween.MoveTo(menuItems[currentItem].gameObject, iTween.Hash
				("isLocal",true, "x",0.25f, "time",0.25f, 
				 "easeType","linear","ignoretimescale",true));
		// The previously selected item slides back to 0.3, and its oncomplete calls On, so
		// navigation reopens as both 0.25 s tweens end.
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
}
