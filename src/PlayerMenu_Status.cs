/*
 * Status screen with two modes: a main list in menuItemsMain and, after A on its first entry, a
 * spending list in menuItemsStats. In spending mode, A trades one level-up point for +1 on the
 * highlighted stat. On each enable it copies the player's PlayerStats into the Stats snapshot,
 * which Update redraws every frame and which spending keeps in step with the player's bonus
 * fields. isSpending selects the array, the lower bound for moving down and the highlight offsets.
 * Navigation is locked by Off and reopened by On through iTween's oncomplete.
 */
using UnityEngine;

public class PlayerMenu_Status : MonoBehaviour {

	public GameObject[] menuItemsMain, menuItemsStats;
	public GameObject excelManager;
	
	public GameObject pauseMenuCam, statusMenuCam;
	
	/// <summary>
	/// This indexes menuItemsMain or menuItemsStats, depending on isSpending. It is reset to 0 only
	/// in Awake and when entering or leaving spending mode, so otherwise it carries over between
	/// openings.
	/// </summary>
	public int currentItem;
	public bool canNavigate = true;
	public bool isSpending;
	
	public float delayTime;
	
	public TextMesh points, hp, atk, def, spAtk, spDef, experience;

	public Stats stats = new Stats();

	void Awake()
	{
		currentItem = 0;
	}
	
	// Use this for initialization
	void OnEnable () {
		PlayerStats playStat = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerStats> ();
		
		// Values are copied each time the screen opens.
		stats.currentXP = playStat.XP;
		stats.maxXP = playStat.xPToLevelUp;

		stats.hP = playStat.HP;
		stats.attack = playStat.Attack;
		stats.spAttack = playStat.SpAttack;
		stats.defense = playStat.Defense;
		stats.spDefense = playStat.SpDefense;
		stats.levelUpPoints = playStat.lvlUpPoints;

		Off ();
		// Highlights the entry at the carried-over index, and On fires when the tween ends.
		iTween.MoveTo(menuItemsMain[currentItem].gameObject, iTween.Hash
				("isLocal",true, "x",0.25f, "time",0.25f, 
				 "easeType","linear","ignoretimescale",true,
				 "oncomplete","On","oncompletetarget",gameObject));

		// Set once per opening, because experience cannot change while this screen is open.
		experience.text = ("Experience: " + stats.currentXP + " / " + stats.maxXP);
	}
	
	// Update is called once per frame
	void Update () {
		points.text = "Points: " + stats.levelUpPoints;
		hp.text = "Health: " + stats.hP;
		atk.text = "Attack: " + stats.attack;
		def.text = "Defense: " + stats.defense;
		spAtk.text = "Sp. Atk: " + stats.spAttack;
		spDef.text = "Sp. Def: " + stats.spDefense;

		if (canNavigate) {
						if (Input.GetAxis ("Vertical") > 0 || Input.GetAxis ("DVert") > 0) {
								if (currentItem > 0) {
										MoveUp ();
								}
						} else if (Input.GetAxis ("Vertical") < 0 || Input.GetAxis ("DVert") < 0) {
								// Moving down is bounded by whichever list is active, so with 2
								// main entries the index stops at 1.
								if (!isSpending) {
										if (currentItem < menuItemsMain.Length - 1) {
												MoveDown ();
										}
								} else if (isSpending) {
										if (currentItem < menuItemsStats.Length -1)
										{
										MoveDown();
										}
								}
						}
				}
		if (Input.GetButtonDown ("A")) {
			if(!isSpending){
				switch (currentItem)
				{
				case 0:
					isSpending = true;
					// Starts the stat list at its first entry by sliding it to the spending
					// highlight x of -0.09. The main highlight is left where it was.
					currentItem = 0;
					iTween.MoveTo(menuItemsStats[currentItem].gameObject, iTween.Hash
							("isLocal",true, "x",-0.09f, "time",0.25f, 
							 "easeType","linear","ignoretimescale",true));
					break;
				case 1:
					pauseMenuCam.SetActive(true);
					statusMenuCam.SetActive(false);
					break;
				default:
					break;
				}
			}else if (isSpending && stats.levelUpPoints > 0){
				PlayerStats playStat = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerStats> ();

				// The index order is 0 HP, 1 Attack, 2 Defense, 3 Sp. Atk, 4 Sp. Def. Both the
				// player's bonus field and the snapshot change, so Update shows the new value at
				// once.
				switch(currentItem){
				case 0:
					playStat.bonusHP+=1;
					stats.hP+=1;
					break;
				case 1:
					playStat.bonusAttack+=1;
					stats.attack+=1;
					break;
				case 2:
					playStat.bonusDefense+=1;
					stats.defense+=1;
					break;
				case 3:
					playStat.bonusSpAttack+=1;
					stats.spAttack+=1;
					break;
				case 4:
					playStat.bonusSpDefense+=1;
					stats.spDefense+=1;
					break;
				default:
					break;
				}
				// The point is taken after the switch, so 3 points and A on Attack leave 2 points
				// and Attack one higher.
				playStat.lvlUpPoints-=1;
				stats.levelUpPoints-=1;
				playStat.CalculateBonusPoints();
				
			}
		}

		// In spending mode the first check drops back to the main list, and the second check then
		// runs in the same press, returning to the pause menu.
		if (Input.GetButtonDown ("B")) {
			if(isSpending)
			{
				currentItem = 0;
				isSpending = false;
			}

			if(!isSpending){
				pauseMenuCam.SetActive(true);
				statusMenuCam.SetActive(false);
			}
		}
	}
	
	private void MoveUp()
	{
		Off ();
		currentItem -= 1;
		if (!isSpending) {
				iTween.MoveTo (menuItemsMain [currentItem].gameObject, iTween.Hash
				("isLocal", true, "x", 0.25f, "time", 0.25f, 
				 "easeType", "linear", "ignoretimescale", true));
				iTween.MoveTo (menuItemsMain [currentItem + 1].gameObject, iTween.Hash
				("isLocal", true, "x", 0.3f, "time", 0.25f, 
				 "easeType", "linear", "ignoretimescale", true,
				 "oncomplete", "On", "oncompletetarget", gameObject));
		} else if (isSpending) {
				// Spending highlights sit at x -0.09, and the previously selected stat slides back
				// to -0.07.
				iTween.MoveTo (menuItemsStats [currentItem].gameObject, iTween.Hash
				("isLocal", true, "x", -0.09f, "time", 0.25f, 
				 "easeType", "linear", "ignoretimescale", true));
				iTween.MoveTo (menuItemsStats [currentItem + 1].gameObject, iTween.Hash
				("isLocal", true, "x", -0.07f, "time", 0.25f, 
				 "easeType", "linear", "ignoretimescale", true,
				 "oncomplete", "On", "oncompletetarget", gameObject));
				}
	}
	
	private void MoveDown()
	{
		print ("HAHAHAHA");
		Off ();
		currentItem += 1;
		if (!isSpending) {
				iTween.MoveTo (menuItemsMain [currentItem].gameObject, iTween.Hash
				("isLocal", true, "x", 0.25f, "time", 0.25f, 
				 "easeType", "linear", "ignoretimescale", true));
				iTween.MoveTo (menuItemsMain [currentItem - 1].gameObject, iTween.Hash
				("isLocal", true, "x", 0.3f, "time", 0.25f, 
				 "easeType", "linear", "ignoretimescale", true,
				 "oncomplete", "On", "oncompletetarget", gameObject));
		} else if (isSpending) {
				iTween.MoveTo (menuItemsStats [currentItem].gameObject, iTween.Hash
				("isLocal", true, "x", -0.09f, "time", 0.25f, 
				 "easeType", "linear", "ignoretimescale", true));
				iTween.MoveTo (menuItemsStats [currentItem - 1].gameObject, iTween.Hash
				("isLocal", true, "x", -0.07f, "time", 0.25f, 
				 "easeType", "linear", "ignoretimescale", true,
				 "oncomplete", "On", "oncompletetarget", gameObject));
				}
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

/// <summary>
/// Plain copy of the values shown on the status screen, filled in OnEnable and changed while
/// spending.
/// </summary>
public class Stats {
	public int currentXP;
	public int maxXP;
	public int levelUpPoints;
	public int hP;
	public int attack;
	public int defense;
	public int spAttack;
	public int spDefense;
}
