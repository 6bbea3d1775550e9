using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void TitleFadesToTheStartMenuOnAnyButton() {
		Game.Start(0);
		Assert.Contains("Press Any Button", Host.drawn);
		Host.Press("B");
		Host.Wait(1.1f);
		Assert.Equal("StartMenu", Host.scene);
	}
}
