/*
 * Checks the objective briefing shown when a GamePlay level opens, and the completion rule driven
 * by the static kill counters on NewObjeciveScript. The tests write those counters directly and
 * step or run the Host. They then read the icon labels and the GameOver preference. That
 * preference stays empty while any target is short and becomes LevelComplete once all are met; a
 * load of the Game Over scene follows after a delay.
 */
using UnityEngine;
using Xunit;

/// <summary>The briefing, the objective icons and level completion.</summary>
public class ObjectiveTests : GameTest {
	[Fact]
	public void BriefingPlayCountAndComplete() {
		// Level 1 targets two soldiers and one lion. So before Play the labels read x2 and x1, the
		// unused ninja icon is hidden, the lion icon sits at Place2, and the tiger's Gorrila is
		// still disabled.
		Open("GamePlay", 1);
		Assert.Equal("x2", O("SoldierIconLabel").GetComponent<TextMesh>().text);
		Assert.Equal("x1", O("LionIconLabel").GetComponent<TextMesh>().text);
		Assert.Equal(O("Place2").transform.position, O("LionIcon").transform.position);
		Assert.False(O("NinjaIcon").activeSelf);
		Assert.False(O("Tiger").GetComponent<Gorrila>().enabled);

		// Play closes the briefing, enables the tiger and sets objective_chek to 1; HelpButton
		// reopens the briefing and Play closes it again.
		Click("PlayButton");
		Assert.False(O("ObjectiveDialog").activeSelf);
		Assert.True(O("Tiger").GetComponent<Gorrila>().enabled);
		Assert.Equal(1, NewObjeciveScript.objective_chek);
		Click("HelpButton");
		Assert.True(O("ObjectiveDialog").activeSelf);
		Click("PlayButton");

		// Once playing, labels switch to count/target form. Soldiers at 2/2 with the lion still at
		// 0/1 keep GameOver empty.
		NewObjeciveScript.totalSoldierCount = 2;
		Host.Step();
		Assert.Equal("2/2", O("SoldierIconLabel").GetComponent<TextMesh>().text);
		Assert.Equal("0/1", O("LionIconLabel").GetComponent<TextMesh>().text);
		Assert.Equal("", PlayerPrefs.GetString("GameOver"));
		NewObjeciveScript.totalLionCount = 1;
		// LevelComplete is set within 1.9 s of the last target. The Game Over load lands between
		// 1.9 s and 2.1 s.
		Host.Run(1.9f);
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
		Assert.Empty(Host.Loads);
		Host.Run(0.2f);
		Assert.Equal("Game Over", Host.Loads[0]);
	}

	/// <summary>
	/// Columns are the level, then the targets for soldiers, ninjas, apes, foxes and lions. For
	/// example, level 10 wants 4 soldiers, 2 ninjas and 2 foxes.
	/// </summary>
	[Theory]
	[InlineData(1, 2, 0, 0, 0, 1)]
	[InlineData(2, 2, 0, 0, 0, 0)]
	[InlineData(3, 0, 2, 0, 1, 0)]
	[InlineData(4, 0, 1, 1, 0, 0)]
	[InlineData(5, 2, 0, 1, 0, 1)]
	[InlineData(6, 2, 2, 0, 0, 1)]
	[InlineData(7, 3, 0, 2, 0, 0)]
	[InlineData(8, 3, 2, 1, 0, 1)]
	[InlineData(9, 0, 3, 1, 1, 1)]
	[InlineData(10, 4, 2, 0, 2, 0)]
	public void EachLevelsTargetsAndCompletion(int level, int soldiers, int ninjas, int apes, int foxes, int lions) {
		Play(level);
		int[] targets = { soldiers, ninjas, apes, foxes, lions };
		string[] icons = { "SoldierIcon", "NinjaIcon", "ApeIcon", "FoxIcon", "LionIcon" };
		for (int i = 0; i < 5; i++) {
			// A zero target hides its icon; any other target shows a label starting at 0/n.
			Assert.Equal(targets[i] > 0, O(icons[i]).activeSelf);
			if (targets[i] > 0) Assert.Equal("0/" + targets[i], O(icons[i] + "Label").GetComponent<TextMesh>().text);
		}
		// Each present target in turn is left one short while the rest are met. For level 3 that
		// means 1/2 ninjas with 1/1 fox, then 2/2 ninjas with 0/1 fox, and neither may complete.
		for (int shortOf = 0; shortOf < 5; shortOf++) {
			if (targets[shortOf] == 0) continue;
			Count(targets, shortOf);
			Host.Step();
			Assert.Equal("", PlayerPrefs.GetString("GameOver"));
		}
		Count(targets, -1);
		Host.Step();
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
	}

	/// <summary>
	/// Writes every counter from kills, taking one off the shortOf index; -1 matches no index, so
	/// all counters equal their targets.
	/// </summary>
	static void Count(int[] kills, int shortOf) {
		NewObjeciveScript.totalSoldierCount = kills[0] - (shortOf == 0 ? 1 : 0);
		NewObjeciveScript.totalNinjaCount = kills[1] - (shortOf == 1 ? 1 : 0);
		NewObjeciveScript.totalApeCount = kills[2] - (shortOf == 2 ? 1 : 0);
		NewObjeciveScript.totalFoxCount = kills[3] - (shortOf == 3 ? 1 : 0);
		NewObjeciveScript.totalLionCount = kills[4] - (shortOf == 4 ? 1 : 0);
	}

	/// <summary>
	/// Level 0 skips the briefing, enables the tiger and the aim button at once, and three seconds
	/// with no kills do not end the level.
	/// </summary>
	[Fact]
	public void LevelZeroStartsPlayAtOnce() {
		Open("GamePlay", 0);
		Assert.False(O("ObjectiveDialog").activeSelf);
		Assert.True(O("Tiger").GetComponent<Gorrila>().enabled);
		Assert.True(O("AimAttackButton").activeSelf);
		Host.Run(3);
		Assert.Equal("", PlayerPrefs.GetString("GameOver"));
	}
}
