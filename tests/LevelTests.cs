/*
 * Drives a level scene through the host's typed lines and asserts on panel visibility,
 * Time.timeScale, AudioListener.volume, stored PlayerPrefs keys and printed ads. All tests but the
 * first start with Level, which stores levelNo 1 and loads the scene. Each line runs one frame
 * unless it is a wait, so "wait 1" runs 1 / 0.25 = 4 frames.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Jobs {

	[Fact]
	public void LevelStartsAsLevelOneOnAFirstRunThenFromTheStoredMission () {
		// Play runs one frame and "wait 5" runs 20 more. That brings Time.time to 5.25, past the
		// loading screen's 5 s, so the level scene is built.
		Run ("load MainMenu", "Play", "wait 5");
		Assert.Contains ("| level 1 | target 5 | R_T 5", Run ("levelDescriptionOK"));
		// Once the level has started, levelNo reads 0, so the first-run flag no longer applies.
		Assert.Equal (0, PlayerPrefs.GetInt ("levelNo"));
		Run ("Home", "wait 5", "Play", "wait 5");
		Assert.Contains ("| level 1 | target 5 | R_T 5", Run ("levelDescriptionOK"));
		// With Levels and Target stored, they supply the level number and target: here 3 and 15,
		// and R_T copies the target.
		PlayerPrefs.SetInt ("Levels", 3);
		PlayerPrefs.SetInt ("Target", 15);
		Run ("Home", "wait 5", "Play", "wait 5");
		Assert.Contains ("| level 3 | target 15 | R_T 15", Run ("levelDescriptionOK"));
	}

	[Fact]
	public void LevelDescriptionOKHidesTheDescriptionAndRunsTime () {
		Level ();
		// Even after Pause has stopped time, levelDescriptionOK leaves timeScale at 1.
		Run ("Pause", "levelDescriptionOK");
		Assert.False (Shown ("levelDescriptionPanel"));
		Assert.True (Shown ("gamePlayCanvas"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void ReachingTheTargetShowsTheCompletePanelOnceAndSetsTheNextMission () {
		Level ();
		// The target is 5, so four crossings take R_T from 5 to 1 and the complete panel stays
		// hidden.
		Run ("cross", "cross", "cross", "cross");
		Assert.False (Shown ("levelCompletePanel"));
		// The fifth crossing reaches 0. The panel shows with two ads counted, one of them the
		// interstitial.
		var shown = Run ("cross", "wait 1");
		Assert.True (Shown ("levelCompletePanel"));
		Assert.Contains ("ad: interstitial", shown);
		Assert.Equal (2, Ads (shown));
		// The next mission is stored: Target goes from 5 to 10 and Levels from 1 to 2.
		Assert.Equal (10, PlayerPrefs.GetInt ("Target"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Levels"));
	}

	[Fact]
	public void CrashShowsTheFailedPanelOnceWithTheNextAdOfTheRotation () {
		Level ();
		// PlayerPrefs are not cleared between rounds, so four crashes walk gameAdsValue 0, 1, 2, 3
		// and back to 0. Each crash is consumed, reading back as 0.
		foreach (var (ad, next) in rotation) {
			var shown = Run ("crash", "wait 1");
			Assert.True (Shown ("levelFailedPanel"));
			Assert.Equal (0, PlayerPrefs.GetInt ("crash"));
			Assert.Contains (ad, shown);
			Assert.Equal (2, Ads (shown));
			Assert.Equal (next, PlayerPrefs.GetInt ("gameAdsValue"));
		}
		PlayerPrefs.SetInt ("RemoveAllAds", 1);
		// With RemoveAllAds stored, a crash prints no ad at all.
		Assert.Equal (0, Ads (Run ("crash")));
	}

	[Fact]
	public void CompletePanelWinsOverTheFailedPanel () {
		Level ();
		Run ("crash", "cross", "cross", "cross", "cross", "cross");
		Assert.True (Shown ("levelCompletePanel"));
		Assert.False (Shown ("levelFailedPanel"));
	}

	[Fact]
	public void PauseStopsTheLevelOnlyFromNormalSpeedAndResumeRestartsIt () {
		Level ();
		// The second Pause finds time already stopped and leaves the dialog shown.
		Run ("Pause", "Pause");
		Assert.False (Shown ("gamePlayCanvas"));
		Assert.True (Shown ("pauseDialog"));
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal (0f, Time.timeScale);
		Run ("Resume");
		Assert.True (Shown ("gamePlayCanvas"));
		Assert.False (Shown ("pauseDialog"));
		Assert.Equal (1f, AudioListener.volume);
		Assert.Equal (1f, Time.timeScale);
		// LevelFailed stops time, so a later Pause shows no dialog.
		Run ("LevelFailed", "Pause");
		Assert.False (Shown ("pauseDialog"));
	}

	[Fact]
	public void BackKeyPausesTheLevelAndAgainChangesNothing () {
		Level ();
		Run ("esc", "esc");
		Assert.True (Shown ("pauseDialog"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteStopsTheLevelAndUnlocksTheNextByName () {
		// Each level stores level<n+1> as 1; after level10, level11 stays 0.
		for (var n = 1; n <= 10; n++) {
			Level ("level" + n);
			Run ("LevelComplete");
			Assert.True (Shown ("levelCompletePanel"));
			Assert.False (Shown ("gamePlayCanvas"));
			Assert.Equal (0f, AudioListener.volume);
			Assert.Equal (0f, Time.timeScale);
			Assert.Equal (n < 10 ? 1 : 0, PlayerPrefs.GetInt ("level" + (n + 1)));
		}
	}

	[Fact]
	public void LevelFailedShowsTheFailedPanelAndStopsTime () {
		Level ();
		Run ("LevelFailed");
		Assert.True (Shown ("levelFailedPanel"));
		Assert.False (Shown ("gamePlayCanvas"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void HomeShowsLoadingThenAnAdAndTheMenuAtFiveSeconds () {
		foreach (var panel in new[] { "LevelComplete", "LevelFailed", "Pause" }) {
			Level ();
			Run (panel, "Home");
			Assert.True (Shown ("Loading"));
			Assert.False (Shown ("levelCompletePanel") || Shown ("levelFailedPanel"));
			// AdThenLoad checks that the scene stays level1 until the menu loads.
			AdThenLoad ("level1", "MainMenu");
		}
	}

	[Fact]
	public void ReloadRestartsTheLevelAndPlayNextLevelOpensTheSelection () {
		Level ("level4");
		// After LevelComplete set volume and timeScale to 0, Reload runs level4 again with both
		// back at 1.
		Run ("LevelComplete", "Reload");
		Assert.Equal ("level4", Application.loadedLevelName);
		Assert.False (Shown ("levelCompletePanel"));
		Assert.Equal (1f, AudioListener.volume);
		Assert.Equal (1f, Time.timeScale);
		// PlayNextLevel goes to levelSelection, not to level5.
		Run ("PlayNextLevel");
		Assert.Equal ("levelSelection", Application.loadedLevelName);
	}
}
