using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a reset engine, builds scenes with the example's builders and fails when a
/// script threw.
/// </summary>
public abstract class GameTest : IDisposable {
	protected GameTest() {
		Host.Reset();
		Host.Print = line => { };
		Host.LevelLoaded = null;
	}

	public void Dispose() { Assert.Empty(Host.Errors); }

	/// <summary>The scene's object of that name, active or not.</summary>
	protected static GameObject O(string name) { return Host.SceneObjects.First(g => g.name == name); }

	/// <summary>Saves the level, builds the scene and runs its first frame.</summary>
	protected static void Open(string scene, int level = 1) {
		PlayerPrefs.SetInt("Level", level);
		Scenes.Build(scene);
		Host.Step();
	}

	protected static void Click(string name) { Player.Click(O(name)); }

	/// <summary>The gameplay scene at that level, after the briefing's Play.</summary>
	protected static void Play(int level = 1) {
		Open("GamePlay", level);
		Click("PlayButton");
	}

	/// <summary>Switches to the aiming view and fires the bow; the arrow.</summary>
	protected static GameObject Shoot() {
		Click("AimAttackButton");
		Click("BowButton");
		return O("Arrow(Clone)");
	}

	protected static GameObject Archer { get { return O("archer_LOD1"); } }

	/// <summary>Game Over with "over" comes after that many seconds, not before.</summary>
	protected static void AssertGameOverAfter(float seconds) {
		Host.Run(seconds - 0.1f);
		Assert.Empty(Host.Loads);
		Host.Run(0.2f);
		Assert.Equal("over", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(new[] { "Game Over" }, Host.Loads);
	}

	protected static bool Playing(string name, string clip) { return O(name).animation.IsPlaying(clip); }
}
