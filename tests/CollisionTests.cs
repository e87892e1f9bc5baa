/*
 * Touches the archer against scene objects through Host.Hit and Host.Leave and checks what each
 * contact triggers. The effects checked are sounds, score and pop-ups, deaths leading to Game
 * Over, cut-scene cameras, and ninja sword damage. Several tests hit the same object twice to
 * prove a second contact adds nothing. One test resets the host partway through to run a second
 * case from a fresh scene.
 */
using UnityEngine;
using Xunit;

/// <summary>What the archer runs into.</summary>
public class CollisionTests : GameTest {
	[Fact]
	public void NewHurdleHitPlaysSoundsScoresAndPopsUp() {
		Play();
		Host.Hit(Archer, O("Coffin_Box"));
		Assert.Equal(new[] { "wolfHitSound" }, O("Main Camera").audio.played);
		Assert.Equal(new[] { "woodHit" }, Archer.audio.played);
		Assert.Equal("35", O("ScoreValueText").GetComponent<TextMesh>().text);
		Assert.Equal(35, PlayerPrefs.GetInt("scoreValue"));
		GameObject popup = O("ScorePopup(Clone)");
		Assert.Equal("35", popup.GetComponent<TextMesh>().text);
		Assert.True(popup.renderer.enabled);
		float y = popup.transform.position.y;
		Host.Run(1.1f);
		Assert.Equal(y + 1, popup.transform.position.y, 3);
		Assert.Equal(0.4f, popup.transform.localScale.x, 3);
		Assert.Equal(0, popup.GetComponent<TextMesh>().color.a, 3);
		Host.Run(1);
		Assert.False(popup);
		Host.Hit(Archer, O("Coffin_Box"));
		Assert.Single(O("Main Camera").audio.played);
	}

	[Fact]
	public void NinjaBodyKillsTheArcher() {
		Play();
		Host.Hit(Archer, O("EnemyNinja"));
		Assert.Contains("archerDeath", Camera.main.audio.played);
		AssertGameOverAfter(1.5f);
	}

	[Fact]
	public void ShurikenOrBulletKillsTheArcher() {
		Play();
		// The test switches to aiming first, so that the bow and aim buttons are shown and the
		// check below can see them hidden by the death.
		Click("AimAttackButton");
		GameObject shuriken = (GameObject)Object.Instantiate(O("EnemyNinja").GetComponent<ENinjaScript>().EShuriken, Vector3.zero, Quaternion.identity);
		Host.Hit(Archer, shuriken);
		Assert.True(Playing("archer_LOD1", "death"));
		Assert.False(O("Tiger").GetComponent<Gorrila>().enabled);
		Assert.False(O("BowButton").activeSelf || O("AimAttackButton").activeSelf || O("HelpButton").activeSelf);
		AssertGameOverAfter(1.5f);

		// The bullet case needs a fresh engine and scene, so the shuriken's death does not carry
		// over into it.
		Host.Reset();
		Play();
		GameObject bullet = (GameObject)Object.Instantiate(Archer.GetComponent<GorrilaCollisionScript>().bullet, Vector3.zero, Quaternion.identity);
		Host.Hit(Archer, bullet);
		Assert.True(O("AnimatedCam").camera.enabled);
		Host.Step();
		Assert.False(bullet);
		AssertGameOverAfter(1.5f);
	}

	[Fact]
	public void ShieldStartsTheShotCutSceneWithOneBullet() {
		Play();
		Host.Hit(Archer, O("Shield"));
		Assert.False(O("Main Camera").camera.enabled);
		Assert.True(O("Cam2").camera.enabled);
		Assert.False(O("Tiger").GetComponent<Gorrila>().enabled);
		Assert.False(O("JumpButton").activeSelf || O("JoystickArea").activeSelf || O("PauseButton").activeSelf || O("AimAttackButton").activeSelf);
		Assert.Contains("fire", Camera.main.audio.played);
		Assert.False(O("BulletCam").camera.enabled);
		Host.Run(0.1f);
		Assert.True(O("BulletCam").camera.enabled);
		// Turning the shield into a solid collider and touching it again must still leave a single
		// bullet clone. A repeat touch starts no second shot.
		O("Shield").collider.isTrigger = false;
		Host.Hit(Archer, O("Shield"));
		Assert.Single(Host.SceneObjects, g => g.name == "AS_Bullet(Clone)");
	}

	[Fact]
	public void NinjaSwordDrainsHealthToDeath() {
		Play();
		GameObject ninja = O("EnemyNinja"), health = O("PlayerHealth"), other = new GameObject("OtherNinja");
		// A second ninja in the list plays the thrust clip, but its thrust alone must not hurt the
		// archer. Health stays at 1 until the sword's own ninja thrusts.
		other.AddComponent<Animation>().Play("S_1H_sword_thrust");
		Archer.GetComponent<GorrilaCollisionScript>().EnemyNinja = new[] { ninja, other };
		Host.Hit(Archer, O("EnemySword"));
		Assert.Equal(1, health.transform.localScale.x);
		ninja.animation.Play("S_1H_sword_thrust");
		Host.Hit(Archer, O("EnemySword"));
		Assert.Equal(0.8f, health.transform.localScale.x, 5);
		// Each thrust hit takes 0.2 off the health: 1 − 0.2 × 5 = 0 after the sixth hit. That hit
		// ends the fight, switches off the fight button and plays the death and bow clips.
		for (int i = 0; i < 4; i++) Host.Hit(Archer, O("EnemySword"));
		Assert.False(O("FightButton").GetComponent<DialogButton>().enabled);
		Assert.True(Playing("archer_LOD1", "S_Die_fall_backward") && Playing("EnemyNinja", "S_Bowing"));
		Assert.Equal("Untagged", ninja.tag);
	}

	[Fact]
	public void MapPlaceHomeWaterAndSlide() {
		// This static keeps its value across tests. Setting it to false first means the later true
		// can only come from the water touch.
		GorrilaCollisionScript.waterCheck = false;
		Play();
		Host.Hit(Archer, O("mapPlace"));
		Assert.True(O("MapCamera").activeSelf);
		Assert.False(O("mapPlace").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("mapPlace"));
		Host.Hit(Archer, O("Entry Stair"));
		Assert.Equal(1, GorrilaCollisionScript.HomeEntranceChek);
		Host.Hit(Archer, O("Water"));
		Host.Step();
		Assert.True(GorrilaCollisionScript.waterCheck);
		Host.Hit(Archer, O("Slide"));
		Host.Step();
		Assert.True(O("Cam2").camera.enabled && !O("Main Camera").camera.enabled);
		Assert.True(Playing("archer_LOD1", "M_Climbing_abyss_idle"));
		// Leaving the slide must give the view back to the main camera.
		Host.Leave(Archer, O("Slide"));
		Assert.True(O("Main Camera").camera.enabled && !O("Cam2").camera.enabled);
	}
}
