/*
 * Reads a leveling table from an .xls file through an ODBC spreadsheet driver into the
 * serializable StoredNumbers record. Start builds the path and calls LevelUp once. LevelUp loads
 * all of Sheet1 into a DataTable and closes the connection. If the table has a row at index
 * sn.level, it overwrites every field of sn with integers parsed from that row.
 */
using UnityEngine;
using System.Data;
using System.Data.Odbc;
using System;
[System.Serializable]
public class StoredNumbers{
	public int level;
	public int hP;
	public int attack;
	public int defense;
	public int spAttack;
	public int spDefense;
	public int xpLevelUp;
}
public class Excel_PlayerLevelingReader : MonoBehaviour {
	public string path;
	public StoredNumbers sn = new StoredNumbers();
	void Start(){
		path = Application.dataPath + "/_Project/Excel/Player_ExcelSheets/Mewtwo_LevelingSpreadsheet.xls";
		LevelUp();
	}
	public void LevelUp()
	{
		string conn = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + path + ";";
		Debug.Log(conn);
		 string sqlQuery = "SELECT * FROM [Sheet1$]";
	
	    OdbcConnection DbConnection = new OdbcConnection(conn);
	    OdbcCommand DbCommand = new OdbcCommand(sqlQuery, DbConnection) ;

	DataTable DbTable = new DataTable("YourData");

	 // open connection	
	DbConnection.Open();
	OdbcDataReader DbReader = DbCommand.ExecuteReader();
	DbTable.Load(DbReader);
	DbReader.Close();
	
	// close connection
	        DbConnection.Close();

	        // get values
	        if (DbTable.Rows.Count > sn.level){
				// sn.level starts at 0, so the first call reads row 0; afterwards sn.level holds
				// that row's column 0, and the next call uses that value as the row index.
				string level = DbTable.Rows[sn.level][DbTable.Columns[0]].ToString();
				string hp = DbTable.Rows[sn.level][DbTable.Columns[1]].ToString();
				string attack = DbTable.Rows[sn.level][DbTable.Columns[2]].ToString();
				string defense = DbTable.Rows[sn.level][DbTable.Columns[3]].ToString();
				string spAt = DbTable.Rows[sn.level][DbTable.Columns[4]].ToString();
				string spDef = DbTable.Rows[sn.level][DbTable.Columns[5]].ToString();
				// XP comes from the next row. At level 3, stats come from row 3 and xpLevelUp from
				// row 4; the last row, with none after it, gives its own.
				string xp = DbTable.Rows[Math.Min(sn.level + 1, DbTable.Rows.Count - 1)][DbTable.Columns[6]].ToString();
				// int.Parse throws on a blank or non-numeric cell, and fields assigned before the
				// failing one keep their new values.
				sn.level = int.Parse(level);
				sn.hP = int.Parse(hp);
				sn.attack = int.Parse(attack);
				sn.defense = int.Parse(defense);
				sn.spAttack = int.Parse(spAt);
				sn.spDefense = int.Parse(spDef);
				sn.xpLevelUp = int.Parse(xp);
	                         
	        }
	}
}
