/*
 * Runs the intro cut-scene, the tutorial and the main menu through simulated time. Host time is
 * advanced in slices that fall either side of the moments when animations change, sounds play,
 * objects spawn or scenes load. The checks read animation state, object activity, cameras,
 * Host.Loads and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The intro cut-scene, the tutorial and the main menu.</summary>
public class SceneTests : GameTest {
	[Fact]
	public void IntroTigerAttacksHissesThenLoadsGamePlay() {
		Open("ViewScene");
		// The tiger idles until between 4.9 s and 5.1 s and then attacks. The panther sound plays
		// by 6.1 s and Hiss2 by 6.6 s. GamePlay loads between 8.5 s and 8.6 s.
		Host.Run(4.9f);
		Assert.True(Playing("Tiger", "Idle"));
		Host.Run(0.2f);
		Assert.True(Playing("Tiger", "Jump_Attack2"));
		Assert.Empty(Camera.main.audio.played);
		Host.Run(1);
		Assert.Equal(new[] { "panther" }, Camera.main.audio.played);
		Host.Run(0.5f);
		Assert.True(Playing("Tiger", "Hiss2"));
		Host.Run(1.9f);
		Assert.Empty(Host.Loads);
		Host.Run(0.1f);
		Assert.Equal(new[] { "GamePlay" }, Host.Loads);
		Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));
	}

	[Fact]
	public void TutorialRunAimShootThenGameplayComesBack() {
		// The HUD starts hidden and aiming disabled. The joystick click starts the run and
		// disables itself. After 8 s the archer is past z 5, idle, with its waypoints off.
		Open("Tutorial");
		Assert.False(O("GameplayHUD").activeSelf);
		Assert.False(O("AimButton").collider.enabled);
		Click("JoystickButton");
		Assert.True(Playing("Archer", "run"));
		Assert.False(O("JoystickButton").collider.enabled);
		Host.Run(8);
		Assert.True(O("Archer").transform.position.z > 5);
		Assert.True(Playing("Archer", "alert_idle"));
		Assert.False(O("Archer").GetComponent<Way_Points>().enabled);
		// Aiming swaps to ArcherCamera and shows the bow, whose hint is gone within a second. An
		// arrow hitting the Hunter plays its death, and within 2.1 s the HUD and objective screen
		// return while the tutorial hides.
		Click("AimButton");
		Assert.True(O("ArcherCamera").camera.enabled);
		Assert.False(O("Main Camera").camera.enabled);
		Assert.True(O("BowButton").activeSelf);
		Host.Run(1);
		Assert.False(O("BowButtonHint").activeSelf);
		Click("BowButton");
		GameObject arrow = O("TutorialArrow(Clone)");
		Host.Hit(arrow, O("Hunter"));
		Assert.True(Playing("Hunter", "Daying_on_belt"));
		Host.Run(2.1f);
		Assert.True(O("GameplayHUD").activeSelf);
		Assert.False(O("Tutorial").activeSelf);
		Assert.True(O("ObjectiveScreen").activeSelf);
	}

	[Fact]
	public void TutorialTouchPointsObjectivePointAndSkip() {
		Open("Tutorial");
		// The aim hint gives way to the bow and joystick hints. Within 0.2 s the in-game aim
		// button's collider is off.
		Click("AimTouch");
		Assert.False(O("AimTouch").activeSelf);
		Assert.True(O("BowTouch").activeSelf);
		Assert.True(O("JoystickTutTouch").activeSelf);
		Host.Run(0.2f);
		Assert.False(O("AimAttackButton").collider.enabled);
		Click("BowTouch");
		Click("JoystickTutTouch");
		Assert.False(O("BowTouch").activeSelf || O("JoystickTutTouch").activeSelf);

		// Reaching the objective point hides it, enables aiming and disables the JoyStick.
		Host.Hit(O("Archer"), O("ObjectivePoint-1x"));
		Assert.False(O("ObjectivePoint-1x").activeSelf);
		Assert.True(O("AimButton").collider.enabled);
		Assert.False(O("Joystick").GetComponent<JoyStick>().enabled);

		Click("JoystickTouch");
		Assert.False(O("JoystickTouch").activeSelf);
		GameObject loading = O("Loading");
		// Skip stores tutorial as 1, shows the loading screen and ends with a GamePlay load.
		Click("SkipText");
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		Assert.True(loading.activeSelf);
		Assert.Equal("GamePlay", Host.Loads.Last());
	}

	[Fact]
	public void MainMenuArcherIdlesThenShootsEveryShot() {
		Open("Mainmenu2");
		// The archer idles, is already in its shoot animation by 1.9 s, and its arrow spawns
		// between 1.9 s and 2.0 s.
		Assert.True(Playing("MenuArcher", "attack_idle1"));
		Host.Run(1.9f);
		Assert.True(Playing("MenuArcher", "attack_forwardshootreload"));
		Assert.DoesNotContain(Host.SceneObjects, g => g.name == "MenuArrow(Clone)");
		Host.Run(0.1f);
		GameObject arrow = O("MenuArrow(Clone)");
		float z = arrow.transform.position.z;
		// The arrow travels about 10 units in z per second. A second arrow exists by 3.5 s, and
		// the first is gone by 4.0 s.
		Host.Run(1);
		Assert.InRange(arrow.transform.position.z - z, 9.9f, 10.1f);
		Host.Run(0.5f);
		Assert.Equal(2, Host.SceneObjects.Count(g => g.name == "MenuArrow(Clone)"));
		Host.Run(0.5f);
		Assert.False(arrow);
	}
}
