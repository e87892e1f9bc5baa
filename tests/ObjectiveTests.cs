using UnityEngine;
using Xunit;

/// <summary>Job 3: the briefing, the objective icons and level completion.</summary>
public class ObjectiveTests : GameTest {
	[Fact]
	public void BriefingPlayCountAndComplete() {
		Open("GamePlay", 1);
		Assert.Equal("x2", O("SoldierIconLabel").GetComponent<TextMesh>().text);
		Assert.Equal("x1", O("LionIconLabel").GetComponent<TextMesh>().text);
		Assert.Equal(O("Place2").transform.position, O("LionIcon").transform.position);
		Assert.False(O("NinjaIcon").activeSelf);
		Assert.False(O("Tiger").GetComponent<Gorrila>().enabled);

		Click("PlayButton");
		Assert.False(O("ObjectiveDialog").activeSelf);
		Assert.True(O("Tiger").GetComponent<Gorrila>().enabled);
		Assert.Equal(1, NewObjeciveScript.objective_chek);
		Click("HelpButton");
		Assert.True(O("ObjectiveDialog").activeSelf);
		Click("PlayButton");

		NewObjeciveScript.totalSoldierCount = 2;
		Host.Step();
		Assert.Equal("2/2", O("SoldierIconLabel").GetComponent<TextMesh>().text);
		Assert.Equal("0/1", O("LionIconLabel").GetComponent<TextMesh>().text);
		Assert.Equal("", PlayerPrefs.GetString("GameOver"));
		NewObjeciveScript.totalLionCount = 1;
		Host.Run(1.9f);
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
		Assert.Empty(Host.Loads);
		Host.Run(0.2f);
		Assert.Equal("Game Over", Host.Loads[0]);
	}
}
