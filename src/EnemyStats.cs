/*
 * Holds an enemy's Inspector-set stats, and on Start stores the path of its species' XP
 * spreadsheet under the data folder, chosen by PokemonType; the path is only stored here.
 */
using UnityEngine;
using System.Data.Odbc;

public class EnemyStats : MonoBehaviour {
	
	public enum Pokemon{Charizard, Caterpie};
	public Pokemon PokemonType;
	
	public int Level;
	public int HP;
	public int Attack;
	public int Defense;
	public int SpAttack;
	public int SpDefense;
	public int xpDrop;
	public string path;
	
	void Start(){
		switch (PokemonType){
		case Pokemon.Caterpie:
			path = Application.dataPath + "/_Project/Excel/Player_ExcelSheets/Caterpie_XP_Sheet.xls";
			break;
		case Pokemon.Charizard:
			path = Application.dataPath + "/_Project/Excel/Player_ExcelSheets/Charizard_XP_Sheet.xls";
			break;
		}
	}
}
