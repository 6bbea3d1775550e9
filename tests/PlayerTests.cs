/*
 * Tests the player on the lab: movement states and turning from the axes, the psychic wave and
 * melee attacks with their damage, XP and kill count, teleporting, lock-on, levelling from the
 * ODBC-read sheet, and the HUD text. Enemy moves a named enemy to height 5 at the given x and z
 * without running a frame, so the next input or wait sees it there.
 */
using System.Data.Odbc;
using UnityEngine;
using Xunit;
using States = ControllerMovementVariables.movementStates;

public class PlayerTests {
	static GameObject player;

	static PokemonScript Enemy(string name, float x, float z) {
		var enemy = GameObject.Find(name);
		enemy.transform.position = new Vector3(x, 5, z);
		return enemy.GetComponent<PokemonScript>();
	}

	[Fact]
	public void MovementRunsWalksFacesAndTurnsWithTheAxes() {
		player = Game.Lab();
		var cmv = player.GetComponent<Player_Movement>().cmv;
		// A full Vertical tilt runs, covering about three units in half a second. A tilt of 0.3
		// walks, and adding Horizontal 1 makes the facing forward right.
		Host.Axis("Vertical", 1);
		Host.Wait(0.5f);
		Assert.Equal(States.runningForward, cmv.currentMovementState);
		Assert.InRange(player.transform.position.z, 2.8f, 3.2f);
		Host.Axis("Vertical", 0.3f);
		Host.Axis("Horizontal", 1);
		Host.Frame();
		Assert.Equal(States.walkingForward, cmv.currentMovementState);
		Assert.Equal(ControllerMovementVariables.facingStates.facingForwardRight, cmv.currentDirection);
		Host.Axis("Horizontal", 0);
		// Horizontal2 at 1 turns the player 45 degrees in half a second.
		Host.Axis("Horizontal2", 1);
		Host.Wait(0.5f);
		Assert.InRange(player.transform.eulerAngles.y, 44, 46);
		// Forcing the disabled state freezes the player, and the model keeps facing the player's
		// forward.
		cmv.currentMovementState = States.disabled;
		Vector3 at = player.transform.position;
		Host.Wait(0.5f);
		Assert.Equal(at, player.transform.position);
		Assert.True((player.GetComponent<Player_Movement>().mv.model.transform.forward - player.transform.forward).magnitude < 0.01f);
	}

	[Fact]
	public void PsychicWaveHurtsKillsAndGivesXP() {
		player = Game.Lab();
		var stats = player.GetComponent<PlayerStats>();
		var combat = player.GetComponent<Player_Combat>();
		var charizard = Enemy("Charizard", 0, 4);
		Host.Press("X");
		Assert.Equal(Player_Combat.States.FightStates.attacking, combat.states.currentFightState);
		Host.Wait(0.3f);
		// 60 - (15 - 6): the wave takes nine off Charizard, and its object is gone by then. The
		// fight state is idle again 0.6 seconds after X.
		Assert.Equal(60 - (15 - 6), charizard.HP);
		Assert.Null(GameObject.Find("PsychicWave"));
		Host.Wait(0.3f);
		Assert.Equal(Player_Combat.States.FightStates.idle, combat.states.currentFightState);
		// With SpDefense 20, the K key's wave leaves HP at 51. At 5 HP and SpDefense 6, a wave
		// destroys Charizard and the player gets 40 XP.
		charizard.SpDefense = 20;
		Host.Key(KeyCode.K);
		Host.Wait(0.6f);
		Assert.Equal(51, charizard.HP);
		charizard.SpDefense = 6;
		charizard.HP = 5;
		Host.Press("X");
		Host.Wait(0.3f);
		Assert.True(charizard == null);
		Assert.Equal(40, stats.XP);
	}

	[Fact]
	public void MeleeHurtsTheLockedTargetWithinEightAndCountsTheKill() {
		player = Game.Lab();
		int killed = Player_Combat.enemiesKilled;
		var charizard = Enemy("Charizard", 0, 9);
		// LB locks on, and A at distance 9 does no harm. At distance 3, the J key takes 60 - (12 -
		// 5), which is seven.
		Host.Press("LB");
		Host.Press("A");
		Assert.Equal(60, charizard.HP);
		Host.Wait(0.6f);
		charizard.transform.position = new Vector3(0, 5, 3);
		Host.Key(KeyCode.J);
		Assert.Equal(60 - (12 - 5), charizard.HP);
		Host.Wait(0.6f);
		// Defense 20 blocks the hit. At one HP, the next A destroys Charizard, adds one kill and
		// gives 40 XP.
		charizard.Defense = 20;
		Host.Press("A");
		Assert.Equal(53, charizard.HP);
		Host.Wait(0.6f);
		charizard.Defense = 5;
		charizard.HP = 1;
		Host.Press("A");
		Assert.True(charizard == null);
		Assert.Equal(killed + 1, Player_Combat.enemiesKilled);
		Assert.Equal(40, player.GetComponent<PlayerStats>().XP);
	}

	[Fact]
	public void TeleportHidesTheModelAndDisablesMovementForFourSeconds() {
		player = Game.Lab();
		var movement = player.GetComponent<Player_Movement>();
		// Y with a slight Horizontal tilt teleports. Two seconds in, movement is disabled, the
		// model is hidden and x lies between 4 and 6; by 4.1 seconds the model and movement are
		// back.
		Host.Axis("Horizontal", 0.1f);
		Host.Press("Y");
		Host.Axis("Horizontal", 0);
		Host.Wait(2);
		Assert.Equal(States.disabled, movement.cmv.currentMovementState);
		Assert.False(movement.mv.model.activeSelf);
		Assert.InRange(player.transform.position.x, 4, 6);
		Host.Wait(2.1f);
		Assert.True(movement.mv.model.activeSelf);
		Assert.Equal(States.idle, movement.cmv.currentMovementState);
	}

	[Fact]
	public void LockOnCyclesReleasesAndReplacesADestroyedTarget() {
		player = Game.Lab();
		var targeting = Game.Find<Player_Targeting>("Main Camera");
		var charizard = GameObject.Find("Charizard");
		var caterpie = GameObject.Find("Caterpie");
		var reticule = charizard.GetComponent<Enemy_TargetingReticule>().reticule;
		// F locks onto Charizard and shows its reticule, which is resized within 0.25 seconds
		// while the player turns toward it. RB cycles targets and hides the old reticule, and LB
		// releases the lock and then locks again.
		Host.Key(KeyCode.F);
		Assert.Equal(charizard, targeting.target);
		Assert.True(reticule.activeSelf);
		Host.Wait(0.25f);
		Assert.NotEqual(Vector3.one, reticule.transform.localScale);
		Assert.InRange(player.transform.eulerAngles.y, 1, 90);
		Host.Press("RB");
		Assert.Equal(caterpie, targeting.target);
		Assert.False(reticule.activeSelf);
		Host.Press("RB");
		Assert.Equal(charizard, targeting.target);
		Host.Press("LB");
		Assert.False(reticule.activeSelf);
		Host.Press("LB");
		// Destroying the target moves the lock to the other enemy within 0.1 seconds. With both
		// enemies gone, LB finds no targets and target is null.
		Object.Destroy(charizard);
		Host.Wait(0.1f);
		Assert.Equal(caterpie, targeting.target);
		Host.Press("LB");
		Object.Destroy(caterpie);
		Host.Frame();
		Host.Press("LB");
		Assert.Empty(targeting.targets);
		Assert.True(targeting.target == null);
	}

	[Fact]
	public void LevelUpReadsTheNextSheetRowPlusBonusPoints() {
		player = Game.Lab();
		var stats = player.GetComponent<PlayerStats>();
		Assert.Contains("Health: 100", Host.drawn);
		stats.bonusAttack = 3;
		// 100 XP at level 1 reaches level 2, with Attack 14 plus the 3 bonus points, XP back to 0,
		// 150 to the next level and one point to spend.
		stats.XP = 100;
		Host.Frame();
		Assert.Equal((2, 110, 14 + 3, 9, 18, 11), (stats.Level, stats.HP, stats.Attack, stats.Defense, stats.SpAttack, stats.SpDefense));
		Assert.Equal((0, 150, 1), (stats.XP, stats.xPToLevelUp, stats.lvlUpPoints));
		var reader = Game.Find<Excel_PlayerLevelingReader>("ExcelManager");
		// With the reader's level set to 11, the next level up lands on 12 with 210 HP and 1450 to
		// go. Then 1450 XP resets XP to 0 but keeps level 12, with points at 3.
		reader.sn.level = 11;
		stats.XP = 150;
		Host.Frame();
		Assert.Equal((12, 210, 1450), (stats.Level, stats.HP, stats.xPToLevelUp));
		stats.XP = 1450;
		Host.Frame();
		Assert.Equal((12, 0, 3), (stats.Level, stats.XP, stats.lvlUpPoints));
		// Holding RightShift for half a second gives 30 XP, shown on screen. Paralysis disables
		// movement on the next frame, and a missing sheet makes LevelUp throw OdbcException.
		Host.Hold(KeyCode.RightShift, true);
		Host.Wait(0.5f);
		Assert.Equal(30, stats.XP);
		Assert.Contains("Exp: 30", Host.drawn);
		stats.currentStatus = PlayerStats.Status.Paralyzed;
		Host.Frame();
		Assert.Equal(States.disabled, player.GetComponent<Player_Movement>().cmv.currentMovementState);
		reader.path = "/no/such/sheet.xls";
		Assert.Throws<OdbcException>(() => reader.LevelUp());
	}

	[Fact]
	public void HudFollowsTheStatsAndNamesTheObjective() {
		player = Game.Lab();
		player.GetComponent<PlayerStats>().XP = 7;
		Host.Frame();
		// After one frame, the HUD text shows level, HP and XP, and the objective reads Go to the
		// goal.
		Assert.Equal("Level: 1 HP:100 XP: 7", Game.Find<GUIText>("HUD Text").text);
		Assert.Equal("Go to the goal!", Game.Find<ObjectiveScript>("HUD").currentObjetive);
	}
}
