/*
 * Drives the archer scene through GameTest's helpers and checks what the player sees and what the
 * game saves. Most tests start with Play(), which opens GamePlay at level 1 and presses
 * PlayButton. Input comes from Player drags and clicks or Host key presses, and time moves on
 * through Host.Step and Host.Run. Results are read back from animation clips, camera and button
 * states, PlayerPrefs and the static counters on NewObjeciveScript. Where a kill must score, the
 * test sets PlayerPrefs "tutorial" to 1 before Play().
 */
using UnityEngine;
using Xunit;

/// <summary>Moving and aiming the archer, the bow, the start position.</summary>
public class ArcherTests : GameTest {
	[Fact]
	public void DraggingTheJoystickRunsWalksAndTurns() {
		Play();
		Transform tiger = O("Tiger").transform;
		float z = tiger.position.z;
		Player.Drag(O("Joystick"), 0, 64);
		Host.Run(0.5f);
		Assert.InRange(tiger.position.z - z, 7, 8);
		Assert.True(Playing("archer_LOD1", "run"));
		Player.Release();
		Player.Drag(O("Joystick"), 32, 8);
		Host.Run(1);
		Assert.True(Playing("archer_LOD1", "walk"));
		Assert.InRange(tiger.rotation.eulerAngles.y, 85, 95);
	}

	[Fact]
	public void JumpButtonAndJumpKeyJump() {
		Play();
		Rigidbody body = Archer.rigidbody;
		Click("JumpButton");
		Assert.True(Playing("archer_LOD1", "jump"));
		// The button's jump speed is the unit for the key check below. A result of exactly twice
		// this speed means the Space key's jump adds as much again on top, and nothing of the
		// first jump is lost within that step.
		float once = body.velocity.y;
		Assert.True(once > 0);
		Host.PressKey(KeyCode.Space);
		Host.Step();
		Assert.Equal(2 * once, body.velocity.y, 4);
	}

	[Fact]
	public void AimPointIsRedOnlyWithATargetAhead() {
		Play();
		SpriteRenderer aim = O("AimPoint").GetComponent<SpriteRenderer>();
		Assert.Equal("green", aim.sprite.name);
		// The tiger is moved through three places. At (-15, 0, 8) the aim turns red, and at (20,
		// 0, -14) it turns back to green. The last pair of moves checks that red is dropped again
		// once the target leaves, instead of staying red.
		O("Tiger").transform.position = new Vector3(-15, 0, 8);
		Host.Step();
		Assert.Equal("red", aim.sprite.name);
		O("Tiger").transform.position = new Vector3(20, 0, -14);
		Host.Step();
		Assert.Equal("green", aim.sprite.name);
		O("Tiger").transform.position = new Vector3(-15, 0, 8);
		Host.Step();
		O("Tiger").transform.position = new Vector3(-60, 0, -60);
		Host.Step();
		Assert.Equal("green", aim.sprite.name);
	}

	[Fact]
	public void AnimalsIdleWhenNothingOnShipsLayerIsNear() {
		Play();
		Assert.True(Playing("LION", "run"));
		// Moving the archer far off to (-60, 0, -60) must send all four animals to their resting
		// clips. It must also switch off the lion's waypoint walking.
		O("Tiger").transform.position = new Vector3(-60, 0, -60);
		Host.Step();
		Assert.True(Playing("LION", "idle") && Playing("Gorilla", "Idle Seating") && Playing("Fox", "idle_eat") && Playing("Wolf", "Rest"));
		Assert.False(O("LION").GetComponent<Way_Points>().enabled);
	}

	[Fact]
	public void AimButtonAndArrowKeysSwapViews() {
		Play();
		Click("AimAttackButton");
		AssertAiming(true);
		// While aiming, the archer joystick turns the archer just as the run joystick does outside
		// aiming.
		Player.Drag(O("ArcherJoystick"), 32, 0);
		Host.Run(1);
		Assert.InRange(O("Tiger").transform.rotation.eulerAngles.y, 85, 95);
		Player.Release();
		Host.PressKey(KeyCode.DownArrow);
		Host.Step();
		AssertAiming(false);
		Host.PressKey(KeyCode.UpArrow);
		Host.Step();
		AssertAiming(true);
		Click("AimAttackButton");
		AssertAiming(false);
	}

	/// <summary>
	/// Every pair of views and controls must be in opposite states. Each line below fails if any
	/// one of them is left behind when the view swaps.
	/// </summary>
	static void AssertAiming(bool aiming) {
		Assert.Equal(!aiming, O("Main Camera").camera.enabled);
		Assert.Equal(aiming, O("ArcherCamera").camera.enabled);
		Assert.Equal(!aiming, O("JoystickArea").activeSelf);
		Assert.Equal(aiming, O("ArcherJoystickArea").activeSelf);
		Assert.Equal(!aiming, O("JumpButton").activeSelf);
		Assert.Equal(aiming, O("BowButton").activeSelf);
		Assert.Equal(aiming, O("Tiger").GetComponent<archerJoyStickControl>().enabled);
	}

	[Fact]
	public void BowShotKillsAndScoresAfterTheTutorial() {
		PlayerPrefs.SetInt("tutorial", 1);
		Play();
		GameObject arrow = Shoot();
		Assert.Contains("BowSound", Archer.audio.played);
		// The bow button's collider stays off while the arrow is in flight. After one second the
		// collider is back on and the arrow object is gone.
		Assert.False(O("BowButton").collider.enabled);
		Host.Hit(arrow, O("LION"));
		Assert.True(Playing("LION", "death"));
		Assert.Equal("Untagged", O("LION").tag);
		Assert.Equal(1, NewObjeciveScript.totalLionCount);
		Assert.Equal(15, PlayerPrefs.GetInt("newscoreValue"));
		Assert.Equal("15", O("ScoreText99").GetComponent<TextMesh>().text);
		Host.Run(1);
		Assert.True(O("BowButton").collider.enabled);
		Assert.False(arrow);
	}

	[Fact]
	public void ArrowCountsEachKindOfTarget() {
		PlayerPrefs.SetInt("tutorial", 1);
		Play();
		GameObject arrow = Shoot();
		Host.Hit(arrow, O("Gorilla"));
		Host.Hit(arrow, O("Fox"));
		Host.Hit(arrow, O("Hunter"));
		Assert.True(Playing("Gorilla", "Death Back") && Playing("Fox", "death") && Playing("Hunter", "Daying_on_belt"));
		Assert.Equal(1, NewObjeciveScript.totalApeCount);
		Assert.Equal(1, NewObjeciveScript.totalFoxCount);
		Assert.Equal(1, NewObjeciveScript.totalSoldierCount);
		Assert.False(O("Hunter").collider.enabled || O("HunterHead").collider.enabled);
		// The 45 points are three times the 15 that a lion earns, one share for each of the three
		// targets hit. The second fox hit must leave the fox count at 1, so a dead target is never
		// counted twice.
		Assert.Equal(45, PlayerPrefs.GetInt("newscoreValue"));
		Host.Hit(arrow, O("Fox"));
		Assert.Equal(1, NewObjeciveScript.totalFoxCount);
	}

	[Fact]
	public void HunterHitBeforeTheTutorialIsDoneEndsIt() {
		Play();
		Host.Hit(Shoot(), O("Hunter"));
		Assert.True(Playing("Hunter", "Daying_on_belt"));
		Assert.Equal(0, PlayerPrefs.GetInt("newscoreValue"));
		Assert.Equal(0, NewObjeciveScript.totalSoldierCount);
		Host.Run(0.3f);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		Assert.Equal(new[] { "GamePlay" }, Host.Loads);
	}

	[Fact]
	public void ArcherStartsAtTheSavedLevelsPosition() {
		// Opening at level 3 must place the archer on Start3's local position.
		Open("GamePlay", 3);
		Assert.Equal(O("Start3").transform.localPosition, O("Tiger").transform.localPosition);
	}
}
