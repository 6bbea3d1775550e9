using UnityEngine;

public class PlayerStats : MonoBehaviour {
	
	public int currentHP;
	public int Level;
	public int XP = 0;
	public int xPToLevelUp;
	
	// Base stats
	public int HP;
	public int Attack;
	public int Defense;
	public int SpAttack;
	public int SpDefense;

	// Extra stat points gained through leveling up
	public int bonusHP = 0;
	public int bonusAttack = 0;
	public int bonusDefense = 0;
	public int bonusSpAttack = 0;
	public int bonusSpDefense = 0;

	public int lvlUpPoints;
	
	public enum Status{
		Paralyzed,
		Poisoned,
		Sleep,
		Burned,
		Frozen,
		Normal
	}
	
	public Status currentStatus;
	
	public GameObject xcelManager;

	/// <summary>
	/// Level up is checked before the debug key adds XP, so a key press takes effect one frame
	/// later.
	/// </summary>
	void Update () {

		if (XP >= xPToLevelUp){
			LevelUp();
		}

		// Holding right shift adds one XP per frame.
		if (Input.GetKey(KeyCode.RightShift)){
			XP+=1;
		}

		switch(currentStatus){
			case Status.Normal:

			break;

			// Paralysis disables movement, and nothing in this switch enables it again.
			case Status.Paralyzed:
				Player_Movement pm = GetComponent<Player_Movement>();
				pm.cmv.currentMovementState = ControllerMovementVariables.movementStates.disabled;
			break;
		}

	}

	/// <summary>
	/// Reads the next level from the spreadsheet reader, resets XP to zero and rebuilds the stats.
	/// </summary>
	private void LevelUp(){
		Excel_PlayerLevelingReader excel = xcelManager.GetComponent<Excel_PlayerLevelingReader>();
		
		excel.LevelUp();		// getting all the stats for the next level
		Level = excel.sn.level;
		XP = 0;
		xPToLevelUp = excel.sn.xpLevelUp;

		CalculateBonusPoints();

		lvlUpPoints++;		// We want the player to be able to assign the player generous stat points to customize a character for a play-style
	}
	
	/// <summary>
	/// Final stat equals the level's base value plus bonus points, for example base attack 12 with
	/// 3 bonus gives 15.
	/// </summary>
	public void CalculateBonusPoints(){		// This is called when: 1. Level Up 2. Once the player has utilized a level up point
		Excel_PlayerLevelingReader excel = xcelManager.GetComponent<Excel_PlayerLevelingReader>();
		
		// Health
		HP = excel.sn.hP + bonusHP;
		
		// Attack
		Attack = excel.sn.attack + bonusAttack;
		Defense = excel.sn.defense + bonusDefense;
		
		SpAttack = excel.sn.spAttack + bonusSpAttack;
		SpDefense = excel.sn.spDefense + bonusSpDefense;
	}
	
	void OnGUI(){
		GUI.Label (new Rect(10, 50, 100, 200), "Health: " + HP.ToString());
		GUI.Label (new Rect(10, 70, 100, 200), "Exp: " + XP.ToString());
	}
}
