/*
 * Starts the example's scenes, steers them only through Host input, object positions and frame
 * steps, and checks what the lab's scripts do: the tutorial's message order, enemy chasing,
 * attacks and deaths, the spawn trigger, doors, elevator, breaking glass and the goal line. Put
 * moves an object and then runs one frame, so trigger and distance checks see the new position
 * before the next assert. Each test that starts the lab reassigns the shared player field, and the
 * tests run one after another because the assembly turns off test parallelization.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests {
	static GameObject player;

	static void Put(GameObject go, float x, float y, float z) {
		go.transform.position = new Vector3(x, y, z);
		Host.Frame();
	}

	[Fact]
	public void TutorialWalksThroughItsEightMessages() {
		Game.Start(6);
		var tutorial = GameObject.FindWithTag("Player").GetComponent<TutorialMessages>();
		Assert.Equal((tutorial.msgsToSay[0], 0f), (tutorial.tm.text, Time.timeScale));
		Host.Axis("Horizontal2", 1);
		Host.Frame();
		Assert.Equal((tutorial.msgsToSay[1], 1f), (tutorial.tm.text, Time.timeScale));
		Host.Axis("Horizontal2", 0);
		Host.Axis("Vertical", 0.1f);
		Host.Frame();
		Host.Axis("Vertical", 0);
		Assert.Equal(tutorial.msgsToSay[2], tutorial.tm.text);
		int i = 3;
		foreach (var button in new[] { "X", "LB", "RB", "A" }) {
			Host.Press(button);
			Assert.Equal(tutorial.msgsToSay[i++], tutorial.tm.text);
		}
		Put(tutorial.gameObject, 0, 2.9f, 0);
		Assert.Equal(tutorial.msgsToSay[7], tutorial.tm.text);
	}

	[Fact]
	public void EnemiesFaceChaseAttackAndDie() {
		player = Game.Lab();
		var stats = player.GetComponent<PlayerStats>();
		var charizard = GameObject.Find("Charizard").GetComponent<PokemonScript>();
		Vector3 toPlayer = Vector3.Normalize(player.transform.position - charizard.transform.position);
		Assert.True((charizard.transform.forward - toPlayer).magnitude < 0.01f);
		// From z 10, Charizard closes about two units on the player in one second, ending between
		// 7.9 and 8.1.
		Put(charizard.gameObject, 0, 5, 10);
		Host.Wait(1);
		Assert.InRange(charizard.transform.position.z, 7.9f, 8.1f);
		Put(charizard.gameObject, 0, 5, 3);
		charizard.Attack2on = false;
		// Move 4's damage is set to the player's Defense, and every frame that ends with a Move 4
		// object alive must leave HP unchanged. The loop stops at the scene change or after 6000
		// frames.
		charizard.Move4Damage = stats.Defense;
		charizard.Counter = 199;
		Random.seed = 1;
		int hp = stats.HP;
		for (int frames = 0; Host.scene == "LabBuilding" && frames < 6000; frames++) {
			hp = stats.HP;
			Host.Frame();
			if (Host.Live().Any(g => g.name == "Move 4")) Assert.Equal(hp, stats.HP);
		}
		Assert.Equal("gameOver", Host.scene);
		// hp holds the HP from before the last frame, so the fatal hit in that frame took 22,
		// thirty less eight.
		Assert.Equal(hp - (30 - 8), stats.HP);

		player = Game.Lab();
		var caterpie = GameObject.Find("Caterpie").GetComponent<PokemonScript>();
		caterpie.HP = 0;
		Host.Frame();
		// Zero HP removes Caterpie on the next frame, leaving a Death Effect that is gone within
		// 2.1 seconds.
		Assert.True(caterpie == null);
		Assert.NotNull(GameObject.Find("Death Effect"));
		Host.Wait(2.1f);
		Assert.Null(GameObject.Find("Death Effect"));
		Assert.EndsWith("Charizard_XP_Sheet.xls", GameObject.Find("Charizard").GetComponent<EnemyStats>().path);
		player.GetComponent<PlayerStats>().HP = 1;
		charizard = GameObject.Find("Charizard").GetComponent<PokemonScript>();
		charizard.Counter = 199;
		Random.seed = 2;
		Put(charizard.gameObject, 0, 5, 3);
		// With one HP and seed 2, the single frame run by Put at z 3 is enough for Charizard to
		// bring up gameOver.
		Assert.Equal("gameOver", Host.scene);
	}

	[Fact]
	public void SpawnTriggerSpawnsItsWaveOnceForThePlayer() {
		player = Game.Lab();
		var trigger = GameObject.Find("SpawnTrigger");
		Put(GameObject.Find("Caterpie"), 0, 1, 35);
		// An enemy in the trigger spawns nothing: the count stays at 2 until the player enters,
		// and then it becomes 6.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Put(player, 0, 1, 35);
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Assert.True(player.GetComponent<TutorialMessages>().OnFirstFloor);
		Put(player, 0, 1, 30);
		Put(player, 0, 1, 35);
		// Leaving and re-entering finds the trigger destroyed, so no second wave is added.
		Assert.True(trigger == null);
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("Enemy").Length);
	}

	[Fact]
	public void ElevatorPromptsDescendsOnAAndTheDoorsOpen() {
		player = Game.Lab();
		var prompt = Game.Find<ElevatorsandDoors>("Elevator").pushAButton.gameObject;
		var floor = GameObject.Find("ElevatorFloors").transform;
		Assert.False(prompt.activeSelf);
		Assert.Null(GameObject.Find("ElevatorCollider"));
		// At z 16 the left door stands at its open spot and the elevator collider exists. At z 24
		// the A prompt shows and the floor sits at 3.5.
		Put(player, 0, 5, 16);
		Assert.Equal(new Vector3(-3, 5, 21.5f), GameObject.Find("LeftDoor").transform.position);
		Assert.NotNull(GameObject.Find("ElevatorCollider"));
		Put(player, 0, 5, 24);
		Assert.True(prompt.activeSelf);
		Assert.Equal(4, floor.position.y + 0.5f);
		Host.Press("A");
		Host.Wait(1);
		// One second after A, the floor has dropped below 3.4 and the player has ridden down with
		// it.
		Assert.InRange(floor.position.y, 1, 3.4f);
		Assert.InRange(player.transform.position.y, 2, 4.5f);
		Put(player, 0, 5, 10);
		Assert.False(prompt.activeSelf);
	}

	[Fact]
	public void DoorsAndElevatorMoveByDistance() {
		Game.Start(0);
		// Creates the named objects and a tagged player 20 units out before adding
		// DoorsandElevators, so the doors first stay shut.
		foreach (var name in new[] { "LeftDoors", "rightdoors", "DoorTrigger", "ElevatorFloors", "ElevatorTrigger" }) Scenes.Go(name);
		var body = Scenes.Go("Player", null, 0, 0, 20);
		body.tag = "Player";
		var doors = Scenes.Go("Doors").AddComponent<DoorsandElevators>();
		doors.tempNum = 3; doors.elevateNum = 3; doors.speed = 20;
		doors.leftDoorMoveTo = new Vector3(-2, 0, 0);
		Host.Wait(0.5f);
		Assert.Equal(Vector3.zero, GameObject.Find("LeftDoors").transform.position);
		// With the player one unit away, a second is enough for the left doors to reach
		// leftDoorMoveTo and for the floor to go down about one unit.
		Put(body, 0, 0, 1);
		Host.Wait(1);
		Assert.Equal(new Vector3(-2, 0, 0), GameObject.Find("LeftDoors").transform.position);
		Assert.InRange(GameObject.Find("ElevatorFloors").transform.position.y, -1.1f, -0.9f);
	}

	[Fact]
	public void GlassBreaksAtBreakVelocityAndSlowsTheBody() {
		// Each run starts a fresh scene. Both speeds lose 40 percent of their velocity within 1.5
		// seconds, but only 3 breaks the glass: 3 ends at 1.8 with the glass gone, and 1 ends at
		// 0.6 with it whole.
		foreach (var speed in new[] { 3f, 1f }) {
			Game.Start(0);
			var glass = Scenes.Go("Glass", null, 0, 0, 2);
			glass.AddComponent<Collider>();
			glass.AddComponent<BreakGlass>();
			var body = Scenes.Go("Body");
			body.AddComponent<Collider>();
			var rb = body.AddComponent<Rigidbody>();
			rb.velocity = new Vector3(0, 0, speed);
			body.AddComponent<GlassBreaker>();
			Host.Wait(1.5f);
			Assert.Equal(speed * 0.6f, rb.velocity.z, 3);
			Assert.Equal(speed >= 2, glass == null);
		}
	}

	[Fact]
	public void GoalLineLoadsTheAfterActionScreenForThePlayerOnly() {
		player = Game.Lab();
		// An enemy on the goal line leaves the lab in place after the fade time, while the player
		// on it fades to AAR.
		Put(GameObject.Find("Caterpie"), 0, 1, 48);
		Game.FadesTo("LabBuilding");
		Put(player, 0, 1, 48);
		Game.FadesTo("AAR");
	}
}
