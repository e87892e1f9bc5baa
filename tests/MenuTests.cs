/*
 * Drives the GamePlay scene through its pause, resume, restart, main-menu and help buttons. The
 * checks cover which controls are shown, the archer's collider, the static flags on ENinjaScript
 * and GamePlay, the scene names collected in Host.Loads, and the banner and analytics calls
 * collected in Host.Records. Android and desktop runs expect different record lists.
 */
using UnityEngine;
using Xunit;

/// <summary>The pause menu, the banner and analytics; the buttons they rest on.</summary>
public class MenuTests : GameTest {
	/// <summary>
	/// Pausing shows the dialog and hides the pause button, joystick area and aim button. It turns
	/// off the archer's collider, sets pausCheck, and sets time_chek to 1. Resuming undoes each of
	/// these and also sets viewChek.
	/// </summary>
	[Fact]
	public void PauseHidesTheControlsAndResumeRestoresThem() {
		Play();
		Click("PauseButton");
		Assert.True(O("PauseDialog").activeSelf);
		Assert.False(O("PauseButton").activeSelf || O("JoystickArea").activeSelf || O("AimAttackButton").activeSelf);
		Assert.False(O("archer_LOD1").collider.enabled);
		Assert.True(ENinjaScript.pausCheck);
		Assert.Equal(1, GamePlay.time_chek);
		// HelpButton pressed under the pause dialog must leave the objective dialog closed.
		Click("HelpButton");
		Assert.False(O("ObjectiveDialog").activeSelf);
		Click("ResumeButton");
		Assert.False(O("PauseDialog").activeSelf);
		Assert.True(O("PauseButton").activeSelf && O("JoystickArea").activeSelf && O("AimAttackButton").activeSelf);
		Assert.True(O("archer_LOD1").collider.enabled);
		Assert.False(ENinjaScript.pausCheck);
		Assert.True(GamePlay.viewChek);
	}

	/// <summary>
	/// On level 2, opened without Play, a pause click changes nothing: controls, collider and
	/// viewChek stay as they were and time_chek stays 0. Host.Reset comes before level 0 is opened,
	/// and there the same click does show the dialog.
	/// </summary>
	[Fact]
	public void PauseShowsTheDialogOnlyInPlayOrOnLevelZero() {
		Open("GamePlay", 2);
		Click("PauseButton");
		Assert.True(O("JoystickArea").activeSelf && O("archer_LOD1").collider.enabled && GamePlay.viewChek);
		Assert.False(O("PauseDialog").activeSelf);
		Assert.Equal(0, GamePlay.time_chek);
		Host.Reset();
		Open("GamePlay", 0);
		Click("PauseButton");
		Assert.True(O("PauseDialog").activeSelf);
	}

	[Fact]
	public void RestartReloadsGamePlayAndMainMenuLoadsTheMenu() {
		// Building the scene on every load lets the test press buttons in the reloaded GamePlay,
		// and later find MenuArcher once Mainmenu2 is loaded.
		Host.LevelLoaded = level => Scenes.Build(level);
		Play();
		Click("PauseButton");
		Click("RestartButton");
		Assert.Equal(new[] { "GamePlay" }, Host.Loads);
		Assert.False(ENinjaScript.pausCheck);
		// Host.Loads keeps growing across the reload, so after the main-menu click it holds both
		// names in order, and timeScale is back at 1.
		Click("PlayButton");
		Click("KillButton");
		Click("PauseButton");
		Click("MainMenuButton");
		Assert.Equal(new[] { "GamePlay", "Mainmenu2" }, Host.Loads);
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(O("MenuArcher"));
	}

	[Fact]
	public void GameplayHidesTheBannerMainMenuShowsItAndAndroidLogsAnalytics() {
		// The expected records follow the calls in order. Starting level 2 hides the banner and
		// logs the level event. The pause closes analytics, the unpause opens it again, and the
		// quit closes it. Leaving for the main menu shows the banner.
		Host.SetPlatform(RuntimePlatform.Android);
		Play(2);
		Host.ApplicationPause(true);
		Host.ApplicationPause(false);
		Host.ApplicationQuit();
		Click("PauseButton");
		Click("MainMenuButton");
		Assert.Equal(new[] { "MoPubAds.hideBanner(True)", "FlurryAgent.logEvent(Level_2 Started)", "AGameUtils.closeAnalytics()", "AGameUtils.initAnalytics()", "AGameUtils.closeAnalytics()", "MoPubAds.hideBanner(False)" }, Host.Records);
	}

	/// <summary>
	/// Without the Android platform, the pause and quit add nothing, so only the banner hide from
	/// starting play is recorded.
	/// </summary>
	[Fact]
	public void DesktopSendsNoAnalytics() {
		Play();
		Host.ApplicationPause(true);
		Host.ApplicationQuit();
		Assert.Equal(new[] { "MoPubAds.hideBanner(True)" }, Host.Records);
	}

	/// <summary>
	/// A jump only plays when both the DialogButton component and its collider are enabled; turning
	/// off either one blocks the click.
	/// </summary>
	[Fact]
	public void ADisabledButtonOrColliderBlocksTheButton() {
		Play();
		DialogButton jump = O("JumpButton").GetComponent<DialogButton>();
		jump.enabled = false;
		Click("JumpButton");
		Assert.False(Playing("archer_LOD1", "jump"));
		jump.enabled = true;
		jump.collider.enabled = false;
		Click("JumpButton");
		Assert.False(Playing("archer_LOD1", "jump"));
		jump.collider.enabled = true;
		Click("JumpButton");
		Assert.True(Playing("archer_LOD1", "jump"));
	}
}
