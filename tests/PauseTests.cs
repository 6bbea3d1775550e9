/*
 * Tests the pause menu on the lab. Pause starts the scene, keeps the player, its stats and the HUD
 * in static fields, presses Start and waits for the first row to slide in. Open moves down the
 * given number of rows, presses A, lets the next menu slide in, and returns the live object whose
 * name ends in MenuCam, which is the menu now on screen. The tests then check time scale, HUD,
 * item counts, stats and the saved player data.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PauseTests {
	static GameObject player, hud;
	static PlayerStats stats;

	// The lab, paused, with the pause menu's first row slid in.
	static void Pause() {
		Game.Start(6);
		player = GameObject.FindWithTag("Player");
		stats = player.GetComponent<PlayerStats>();
		hud = GameObject.Find("HUD");
		Host.Press("Start");
		Host.Wait(0.3f);
	}

	static GameObject Open(int row) {
		Game.Down(row);
		Host.Press("A");
		Host.Wait(0.3f);
		return Host.Live().Find(g => g.name.EndsWith("MenuCam"));
	}

	[Fact]
	public void StartPausesAndTheMainRowsResumeOrQuit() {
		Pause();
		Assert.Equal("PauseMenuCam", GameObject.Find("PauseMenuCam").name);
		// Pausing hides the HUD and stops time. A on the first row, B or Start each resume, and
		// row 5 returns to the start menu a second later.
		Assert.False(hud.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Escape the Lab", Host.drawn);
		Host.Press("A");
		Assert.Null(GameObject.Find("PauseMenuCam"));
		Assert.True(hud.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(player.GetComponent<Player_Pausing>().isPaused);
		foreach (var resume in new[] { "B", "Start" }) {
			Host.Press("Start");
			Host.Frame();
			Host.Press(resume);
			Assert.Null(GameObject.Find("PauseMenuCam"));
			Assert.Equal(1, Time.timeScale);
		}
		Host.Press("Start");
		Host.Wait(0.3f);
		Open(5);
		Host.Wait(1);
		Assert.Equal("StartMenu", Host.scene);
	}

	[Fact]
	public void InventoryOpensItemsAndGoesBack() {
		Pause();
		Assert.Equal("InventoryMenuCam", Open(1).name);
		Assert.Equal("ItemsMenuCam", Open(0).name);
		Host.Press("B");
		Host.Frame();
		Assert.NotNull(GameObject.Find("InventoryMenuCam"));
		Assert.Equal("PauseMenuCam", Open(3).name);
	}

	[Fact]
	public void ItemsHealCureAndRunOut() {
		PlayerItems.potions = PlayerItems.superPotions = PlayerItems.maxPotions = PlayerItems.fullHeal = PlayerItems.fullRestore = 0;
		Pause();
		Open(1);
		Open(0);
		// RightControl grants the items used below, and each count starts at zero. The 21 is 20
		// percent of 103 (the HP the full heals reach with bonusHP 3), which is 20.6, taken to the
		// next whole number.
		Host.Key(KeyCode.RightControl);
		Assert.True(Game.Shows("Recovers 20% Health: 1"));
		stats.bonusHP = 3;
		stats.currentHP = 10;
		Host.Press("A");
		Assert.Equal(10 + 21, stats.currentHP);
		// With no potions left, a second A changes nothing.
		Host.Press("A");
		Assert.Equal(31, stats.currentHP);
		Assert.True(Game.Shows("Recovers 20% Health: 0"));
		Game.Down(1);
		Host.Press("A");
		// The next row adds 52, and the one after stops at 103. The later rows cure paralysis,
		// then cure poison with full HP, using up the last Full Restore.
		Assert.Equal(31 + 52, stats.currentHP);
		Game.Down(1);
		Host.Press("A");
		Assert.Equal(103, stats.currentHP);
		stats.currentStatus = PlayerStats.Status.Paralyzed;
		Game.Down(1);
		Host.Press("A");
		Assert.Equal(PlayerStats.Status.Normal, stats.currentStatus);
		stats.currentStatus = PlayerStats.Status.Poisoned;
		stats.currentHP = 1;
		Game.Down(1);
		Host.Press("A");
		Assert.Equal((103, PlayerStats.Status.Normal), (stats.currentHP, stats.currentStatus));
		Assert.Equal(0, PlayerItems.fullRestore);
		Game.Down(1);
		Host.Press("A");
		Host.Frame();
		Assert.Equal("InventoryMenuCam", Host.Live().Find(g => g.name.EndsWith("MenuCam")).name);
	}

	[Fact]
	public void StatusSpendsALevelUpPointOnTheChosenStat() {
		Game.Start(6);
		stats = GameObject.FindWithTag("Player").GetComponent<PlayerStats>();
		Host.Press("Start");
		Host.Wait(0.3f);
		Open(2);
		Host.Press("B");
		stats.lvlUpPoints = 1;
		stats.XP = 7;
		Open(0);
		Assert.True(Game.Shows("Points: 1"));
		Assert.True(Game.Shows("Experience: 7 / 100"));
		// One A, then a slide down and A, spends the point on Attack, raising it from 12 to 13. A
		// further A with no points left changes nothing.
		Host.Press("A");
		Game.Down(1);
		Host.Press("A");
		Assert.Equal((1, 12 + 1, 0), (stats.bonusAttack, stats.Attack, stats.lvlUpPoints));
		Host.Press("A");
		Assert.Equal((1, 0), (stats.bonusAttack, stats.lvlUpPoints));
		Assert.True(Game.Shows("Attack: 13"));
		Host.Press("B");
		Host.Frame();
		Assert.NotNull(GameObject.Find("PauseMenuCam"));
	}

	[Fact]
	public void ControlsGoBackOnA() {
		Pause();
		Assert.Equal("ControlsMenuCam", Open(3).name);
		Host.Press("A");
		Host.Frame();
		Assert.NotNull(GameObject.Find("PauseMenuCam"));
	}

	[Fact]
	public void SaveFromTheMenuOrACheckpointThenLoadFromTheLoadMenu() {
		// With no save, the load menu stays put. Row 4 of the pause menu saves PlayerData as JSON,
		// and standing at z 31 saves again within two frames, carrying Attack 77. With that save,
		// the load menu goes straight to the lab with those stats and that spot.
		File.Delete(Host.PrefsFile);
		Game.Start(2);
		Host.Wait(0.1f);
		Assert.Equal("LoadMenu", Host.scene);
		Pause();
		stats.bonusSpDefense = 2;
		stats.XP = 42;
		Open(4);
		Assert.Contains("\"bonuspecialDefence\":2", PlayerPrefs.GetString("PlayerData"));
		Assert.Contains("\"currentXP\":42", PlayerPrefs.GetString("PlayerData"));
		Host.Press("B");
		player.transform.position = new Vector3(0, 1, 31);
		stats.Attack = 77;
		Host.Frame();
		Host.Frame();
		Assert.Contains("\"vPlayerPositionZ\":31", PlayerPrefs.GetString("PlayerData"));
		Game.Start(2);
		Assert.Equal("LabBuilding", Host.scene);
		player = GameObject.FindWithTag("Player");
		stats = player.GetComponent<PlayerStats>();
		Assert.Equal((77, 2, 42, 1), (stats.Attack, stats.bonusSpDefense, stats.XP, stats.Level));
		Assert.Equal(new Vector3(0, 1, 31), player.transform.position);
	}
}
