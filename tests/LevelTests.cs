using UnityEngine;
using Xunit;

public class LevelTests {
	[Fact]
	public void ReaderReadsLevelOne() {
		Game.Start(6);
		var reader = Game.Find<Excel_PlayerLevelingReader>("ExcelManager");
		Assert.Equal(1, reader.sn.level);
		Assert.Equal(100, reader.sn.xpLevelUp);
	}
}
