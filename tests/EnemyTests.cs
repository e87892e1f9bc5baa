/*
 * Checks the scene's enemies through positions, touches and timed runs: the ninja, the hunter, the
 * soldiers and a wolf. Tests put the archer at chosen distances, step time forward and read back
 * clips, sounds, time scale, score and the NewObjeciveScript counters. Static flags on the scripts
 * are set before Play(), because they keep their values from one test to the next. Host.Print is
 * swapped for a list where a test needs to count logged lines.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 10 to 13: the enemy ninja, the hunter and the soldiers.</summary>
public class EnemyTests : GameTest {
	[Fact]
	public void NinjaInRangeAttacksAndThrowsShurikens() {
		ENinjaScript.pausCheck = false;
		Play();
		// The clone is placed at z 45, too far off to react. Only the scene's own ninja, with the
		// archer at z 8.5, starts its attack.
		GameObject far = (GameObject)Object.Instantiate(O("EnemyNinja"), new Vector3(-15, 0, 45), Quaternion.identity);
		O("Tiger").transform.position = new Vector3(-15, 0, 8.5f);
		Host.Step();
		Assert.True(Playing("EnemyNinja", "S_2W_R_swing_right"));
		Assert.False(far.animation.isPlaying);
		Assert.Contains("ninjaShout", O("EnemyNinja").audio.played);
		Assert.Contains("shuriken", Archer.audio.played);
		Host.Run(0.5f);
		GameObject shuriken = O("Shuriken(Clone)");
		Vector3 thrown = shuriken.transform.position;
		Host.Run(0.2f);
		// The shuriken must cover 6 units in 0.2 s, that is 30 units per second, and be destroyed
		// 0.3 s later.
		Assert.Equal(6, Vector3.Distance(thrown, shuriken.transform.position), 1);
		Host.Run(0.3f);
		Assert.False(shuriken);
	}

	[Fact]
	public void BowHitKillsTheNinja() {
		Play();
		// Here the arrow is the object being touched, the reverse order of the bow tests on
		// animals.
		Host.Hit(O("EnemyNinja"), Shoot());
		Assert.True(Playing("EnemyNinja", "S_Die_fall_backward"));
		Assert.Equal(1, NewObjeciveScript.totalNinjaCount);
		Assert.False(O("EnemyNinja").GetComponent<ENinjaScript>().enabled || O("EnemySword").activeSelf);
		Assert.Contains("ninjaDeath", Archer.audio.played);
	}

	[Fact]
	public void ZoneFightDrainsTheNinjaToASlowMotionDeath() {
		Play();
		// The test checks that a hurdle entering the ninja zone does not start the fight. Only the
		// archer turns the camera rig to 290 degrees.
		Host.Hit(O("NinjaArea"), O("Coffin_Box"));
		Assert.Equal(0, O("CameraRig").transform.localEulerAngles.y, 3);
		Host.Hit(O("NinjaArea"), Archer);
		Assert.Equal(290, O("CameraRig").transform.localEulerAngles.y, 3);
		Assert.True(O("FightButton").activeSelf && O("EnemyHealth").activeSelf && O("PlayerHealthbg").activeSelf);
		Assert.False(O("JumpButton").activeSelf);
		Assert.True(O("PlayerSword").GetComponent<MeshCollider>().enabled);
		Click("FightButton");
		Assert.True(Playing("archer_LOD1", "attack_idle") || Playing("archer_LOD1", "attack_shootreload"));
		Host.Hit(O("EnemyNinja"), O("PlayerSword"));
		// One sword hit lowers the ninja's health bar by twice Host.Frame.
		Assert.Equal(1 - 2 * Host.Frame, O("EnemyHealth").transform.localScale.x, 4);
		// The health bar is set almost empty, so the next hit kills the ninja. That hit drops the
		// time scale to 0.2, scores 15 and counts one ninja. One frame later the fight buttons
		// give way to jumping again.
		O("EnemyHealth").transform.localScale = new Vector3(0.02f, 1, 1);
		Host.Hit(O("EnemyNinja"), O("PlayerSword"));
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(Playing("EnemyNinja", "S_Die_fall_backward"));
		Assert.Equal(15, PlayerPrefs.GetInt("scoreValue"));
		Assert.Equal(1, NewObjeciveScript.totalNinjaCount);
		Host.Step();
		Assert.False(O("FightButton").activeSelf);
		Assert.True(O("JumpButton").activeSelf);
	}

	[Fact]
	public void HunterKillsTheArcherWithinElevenAfterFourSeconds() {
		var logged = new List<string>();
		Host.Print = logged.Add;
		Play();
		Transform tiger = O("Tiger").transform;
		// At z 14 the archer is out of the hunter's reach, and at z 9 it is within reach. A single
		// step within reach starts a four-second countdown that keeps running after the archer
		// moves back out. The archer's collider is still on at 3.9 s and the archer is dead by 4.1
		// s.
		tiger.position = new Vector3(0, 0, 14);
		Host.Run(2);
		tiger.position = new Vector3(0, 0, 9);
		Host.Step();
		tiger.position = new Vector3(0, 0, 14);
		Host.Run(3.9f);
		Assert.True(Archer.collider.enabled);
		Host.Run(0.2f);
		Assert.True(Playing("archer_LOD1", "Death2"));
		Assert.True(O("Cam2").camera.enabled && !O("Main Camera").camera.enabled);
		Assert.False(O("Tiger").GetComponent<Gorrila>().enabled);
		Assert.True(O("Hunter").GetComponent<Way_Points>().enabled);
		AssertGameOverAfter(4.9f);
		// The test counts the "8Seconds" lines that the run writes through Host.Print.
		Assert.Equal(2, logged.Count(line => line == "8Seconds"));
	}

	[Fact]
	public void ArcherReachingTheHunterFirstPlaysItsDeath() {
		Play();
		Host.Hit(O("Hunter"), O("Tiger"));
		Assert.True(Playing("Hunter", "Daying_on_belt"));
		Assert.Equal(0.1f, O("Hunter").animation["Daying_on_belt"].speed);
		Assert.True(Playing("archer_LOD1", "Attack2"));
		Assert.True(O("Cam2").camera.enabled);
		// The archer is moved back out of reach, so the only death that could play would come from
		// the hunter. The check at the end proves that none comes.
		O("Tiger").transform.position = new Vector3(0, 0, 14);
		Host.Run(3.1f);
		Assert.True(O("Main Camera").camera.enabled);
		Assert.True(O("Tiger").GetComponent<Gorrila>().enabled);
		Host.Run(2);
		Assert.False(Playing("archer_LOD1", "Death2"));
	}

	[Fact]
	public void KillButtonKillsTheSoldierInSlowMotionOnceAScene() {
		Play();
		Click("KillButton");
		Assert.Equal(0.4f, Time.timeScale);
		Assert.True(O("Cam2").camera.enabled && !O("Main Camera").camera.enabled);
		Assert.True(Playing("Soldier", "Daying_on_belt") && Playing("archer_LOD1", "attack_shootreload"));
		Assert.Contains("soldierDeath", O("Cam2").audio.played);
		Assert.Equal(15, PlayerPrefs.GetInt("scoreValue"));
		Assert.Equal("15", O("ScorePopup(Clone)").GetComponent<TextMesh>().text);
		Assert.Equal("1/2", O("SoldierIconLabel").GetComponent<TextMesh>().text);
		Assert.False(O("KillButton").renderer.enabled);
		Host.Run(7.6f);
		Assert.Equal(1, Time.timeScale);
		Assert.True(O("Main Camera").camera.enabled && O("Tiger").GetComponent<Gorrila>().enabled);
		// A second kill in the same scene counts nothing and scores nothing.
		Click("KillButton");
		Assert.Equal(1, NewObjeciveScript.totalSoldierCount);
		Assert.Equal(15, PlayerPrefs.GetInt("scoreValue"));

		// Restarting reloads GamePlay without Host.Reset. The label reads "1/2" again after the
		// new kill, so the soldier count starts over with the new scene instead of carrying
		// across.
		Click("PauseButton");
		Click("RestartButton");
		Assert.Equal(new[] { "GamePlay" }, Host.Loads);
		Play();
		Click("KillButton");
		Assert.True(Playing("Soldier", "Daying_on_belt"));
		Assert.Equal("1/2", O("SoldierIconLabel").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void SoldierShootsAnIdleWolfInRange() {
		Play();
		Host.Run(3);
		Assert.True(Playing("Wolf", "Run"));
		O("Tiger").transform.position = new Vector3(-60, 0, -60);
		Transform wolf = O("Wolf").transform;
		Vector3 inRange = wolf.position;
		// The wolf's running place is kept as the in-range spot. Taking the wolf far away for 1.5
		// s must not get it shot, but 2.1 s back at that spot must.
		Host.Run(1);
		wolf.position = new Vector3(60, 0, 60);
		Host.Run(1.5f);
		Assert.False(Playing("Wolf", "2LegsDeath"));
		wolf.position = inRange;
		Host.Run(2.1f);
		Assert.True(Playing("Wolf", "2LegsDeath") && Playing("SoldierFire", "FireReady_squat"));
		Assert.Contains("gunShot", O("SoldierFire").audio.played);
		Assert.False(O("Tiger").GetComponent<Gorrila>().enabled);
		Assert.Equal(0.7f, Time.timeScale);
		// The wait is 2 / 0.7 − 0.1 ≈ 2.76 s, which grows with the 0.7 time scale set by the shot.
		AssertGameOverAfter(2 / 0.7f - 0.1f);
	}
}
