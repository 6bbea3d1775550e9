/*
 * Carries loaded save values across a scene change and writes them into the player. Awake marks
 * the object DontDestroyOnLoad so the fields set by SaveManager_Utility_001.Load survive the load.
 * When the scene with build index 6 finishes loading, it finds the Player-tagged object and copies
 * stats, level, XP and position onto its PlayerStats and transform.
 */
using UnityEngine;

public class loadObj : MonoBehaviour {
	public float vPlayerPositionX;
	public float vPlayerPositionY;
	public float vPlayerPositionZ;
	
	public int health;
	public int attack;
	public int specialAttack;
	public int defense;
	public int specialDefence;
	
	public int bonusHealth;
	public int bonusAttack;
	public int bonusSpecialAttack;
	public int bonusDefense;
	public int bonuspecialDefence;
	
	public int level;
	public int currentXP;
	public int levelUpXP;
	
	public GameObject player;

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(this.gameObject);
	}
	
	void OnLevelWasLoaded(int level){
		if (level == 6){
			print ("woohoo");
			player = GameObject.FindGameObjectWithTag("Player");
			
			if (player != null){
				PlayerStats stats = player.GetComponent<PlayerStats>();
				
				stats.HP = health;
				stats.Attack = attack;
				stats.SpAttack = specialAttack;
				stats.Defense = defense;
				stats.SpDefense = specialDefence;
				
				stats.bonusHP = bonusHealth;
				stats.bonusAttack = bonusAttack;
				stats.bonusSpAttack = bonusSpecialAttack;
				stats.bonusDefense = bonusDefense;
				stats.bonusSpDefense = bonuspecialDefence;
				
				stats.Level = this.level;
				stats.XP = currentXP;
				stats.xPToLevelUp = levelUpXP;
				
				player.transform.position = new Vector3(vPlayerPositionX, vPlayerPositionY, vPlayerPositionZ);
			}
			
			// Destruction is scheduled three seconds later whether or not a player was found.
			Destroy(this.gameObject, 3);
		}
	}
	
	void Start(){
		try{
			player = GameObject.FindGameObjectWithTag("Player");
		}catch{}
	}
}
