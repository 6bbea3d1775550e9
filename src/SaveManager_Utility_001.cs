/*
 * Saves player position, stats and level as one JSON string under the PlayerPrefs key PlayerData
 * using JsonFx, and restores it when the component starts. Save copies values from this object's
 * transform and its PlayerStats into a SaveData; entering a trigger tagged Checkpoint calls it.
 * Load deserializes the string and copies position, stat and level values onto the loadObj
 * component of the loadObj object. It then starts loading the LabBuilding scene asynchronously,
 * and that component applies the values after the scene change.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using JsonFx.Json;

public class SaveManager_Utility_001 : MonoBehaviour {
	
	/// <summary>
	/// JsonFx maps these public fields by name, so they must match the saved JSON keys.
	/// </summary>
	[Serializable]
	public class SaveData
	{
		// Position of the player 
		public float vPlayerPositionX;
		public float vPlayerPositionY;
		public float vPlayerPositionZ;
		
		public List<string> colPlayerCollectables;
		public List<string> colPlayerKeys;
		public List<string> colPlayerItems;
		
		// Ref to the stats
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
	}
	
	public GameObject loadObj;
	
	void Start () {
		Load ();
	}
	
	public void Load()    // reading from PlayerPrefs
	{
		// GetString returns an empty string when the key is missing, so on a first run Load does
		// nothing.
		string myData = PlayerPrefs.GetString("PlayerData");
		if (!string.IsNullOrEmpty(myData)) {
			
			SaveData data = JsonReader.Deserialize<SaveData>(myData);
      	
			try{
				// Case 0 always runs before case 1, so the values reach the loader before the
				// scene load begins; an exception in case 0 skips the load because the catch sits
				// outside the loop.
				for (int i = 0; i < 2; i++){
					switch(i){
						
						case 0:
							loadObj loader = this.loadObj.GetComponent<loadObj>();
							
							//Position
							loader.vPlayerPositionX = data.vPlayerPositionX;
							loader.vPlayerPositionY = data.vPlayerPositionY;
							loader.vPlayerPositionZ = data.vPlayerPositionZ;
							
							loader.health = data.health;
							loader.attack = data.attack;
							loader.specialAttack = data.specialAttack;
							loader.defense = data.defense;
							loader.specialDefence = data.specialDefence;
							
							loader.bonusHealth = data.bonusHealth;
							loader.bonusAttack = data.bonusAttack;
							loader.bonusSpecialAttack = data.bonusSpecialAttack;
							loader.bonusDefense = data.bonusDefense;
							loader.bonuspecialDefence = data.bonuspecialDefence;
							
							loader.level = data.level;
							loader.currentXP = data.currentXP;
							loader.levelUpXP = data.levelUpXP;
						break;
						
						case 1:
							AsyncOperation aO = Application.LoadLevelAsync("LabBuilding");
							if (aO.isDone){
								aO.allowSceneActivation = true;
							}
						break;
					}
				}
			}catch (Exception e){
				print (e);
			}
		}
	}
	
	public void Save()    // writing data to PlayerPrefs
	{
		// The collectable, key and item lists are not filled here and stay null.
		SaveData data = new SaveData();	
		PlayerStats stats = GetComponent<PlayerStats>();      
    	
		// Player Position
		data.vPlayerPositionX = transform.position.x;
		data.vPlayerPositionY = transform.position.y;   
		data.vPlayerPositionZ = transform.position.z;   
		
		// Player Stats
		data.health = stats.HP;
		data.attack = stats.Attack;
		data.specialAttack = stats.SpAttack;
		data.defense = stats.Defense;
		data.specialDefence = stats.SpDefense;
		
		data.bonusHealth = stats.bonusHP;
		data.bonusAttack = stats.bonusAttack;
		data.bonusSpecialAttack = stats.bonusSpAttack;
		data.bonusDefense = stats.bonusDefense;
		data.bonuspecialDefence = stats.bonusSpDefense;
		
		// Level
		data.level = stats.Level;
		data.currentXP = stats.XP;
		data.levelUpXP = stats.xPToLevelUp;
		
		// Save
		PlayerPrefs.SetString("PlayerData", JsonWriter.Serialize(data));
	}
	
	void OnTriggerEnter(Collider other){
		
		if (other.tag == "Checkpoint"){
			print ("Entered the checkpoint " + collider.name);
			
			Save ();
		}
	}
}
