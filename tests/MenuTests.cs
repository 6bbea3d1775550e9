/*
 * Clicks the immediate GUI by button text, moves its sliders, or presses and tilts the pad through
 * Host, then checks the recorded screen and the scene reached after any fade.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void TitleFadesToTheStartMenuOnAnyButton() {
		Game.Start(0);
		Assert.Contains("Press Any Button", Host.drawn);
		Host.Press("B");
		Game.FadesTo("StartMenu");
	}

	[Fact]
	public void StartMenuStickMovesOneRowPerSlideAndAOpensTheRow() {
		Game.Start(1);
		var rows = Game.Find<StartMenuScript>("TitleMenuCam").menuItems;
		// An Up tilt at the top row stays on row 0. Holding DVert down for 0.4 seconds steps
		// twice, to row 2, whose A fades to the options. After a restart, four slides down reach
		// the row whose A quits.
		Host.Wait(0.3f);
		Host.Axis("Vertical", 1);
		Host.Wait(0.3f);
		Assert.Equal(0, Game.Selected(rows));
		Host.Axis("DVert", -1);
		Host.Axis("Vertical", 0);
		Host.Wait(0.4f);
		Host.Axis("DVert", 0);
		Host.Wait(0.3f);
		Assert.Equal(2, Game.Selected(rows));
		Host.Press("A");
		Game.FadesTo("OptionsMenu");
		Game.Start(1);
		Host.Wait(0.3f);
		Game.Down(4);
		Host.Press("A");
		Assert.True(Host.quit);
	}

	[Fact]
	public void StartMenuButtonsOpenTheirScreensAndContinueIsDisabled() {
		Game.Start(1);
		// Continue is drawn disabled, so clicking it leaves the start menu where it is.
		Assert.Contains("[Continue Game] (disabled)", Host.drawn);
		Host.Click("Continue Game");
		Game.FadesTo("StartMenu");
		Host.Click("Credits");
		Game.FadesTo("CreditsMenu");
		Game.Start(1);
		Host.Click("Start Game");
		Game.FadesTo("Cinematic");
		Game.Start(1);
		Host.Click("Quit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void OptionsSlidersStopAtTheirEndsAndGoBackLoadsAtOnce() {
		Game.Start(3);
		Assert.Contains("slider 0: 5", Host.drawn);
		Assert.Contains("slider 2: 50", Host.drawn);
		// 12 is past the top end and is held at 10. By the next frame, slider 3's value of 70 is
		// also written out as a label of its own.
		Host.Slide(0, 12);
		Assert.Contains("slider 0: 10", Host.drawn);
		Host.Slide(3, 70);
		Host.Frame();
		Assert.Contains("70", Host.drawn);
		Host.Click("On/Off");
		Assert.Contains("[x] On/Off", Host.drawn);
		// Go Back changes scene in this same frame, with no fade to wait for.
		Host.Click("Go Back");
		Assert.Equal("StartMenu", Host.scene);
	}

	[Fact]
	public void CreditsFadeBackOnA() {
		Game.Start(4);
		Host.Press("A");
		Game.FadesTo("StartMenu");
	}

	[Fact]
	public void CinematicPlaysTake1ThenFadesToTheLab() {
		Game.Start(5);
		Host.Wait(4.5f);
		Assert.Equal("Cinematic", Host.scene);
		Host.Wait(1.6f);
		Assert.Equal("LabBuilding", Host.scene);
	}

	[Fact]
	public void LevelStreamLoadsTheLabInTheBackground() {
		Game.Start(0);
		Scenes.Go("Stream").AddComponent<levelStream>();
		Host.Frame();
		Assert.Equal("LabBuilding", Host.scene);
	}

	[Fact]
	public void GameOverRetriesOrReturnsToTitle() {
		Game.Start(7);
		Host.Press("A");
		Game.FadesTo("LabBuilding");
		Game.Start(7);
		Host.Click("Return B to return to Title");
		Game.FadesTo("StartMenu");
	}

	[Fact]
	public void AfterActionShowsTheKillsAndReturnsToTitle() {
		// The kill count is static, so it is set before the scene starts, and the after action
		// screen shows it as 3.
		Player_Combat.enemiesKilled = 3;
		Game.Start(8);
		Assert.Equal("3", Game.Find<GUIText>("Enemies Killed").text);
		Host.Press("A");
		Game.FadesTo("StartMenu");
	}
}
