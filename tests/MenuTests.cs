/*
 * Drives the main menu scene by button names and esc. Tests assert which of menupanel, closeDialog
 * and Loading are shown, plus the sound and time settings, the PlayerPrefs keys written, and the
 * ads, share text and pages printed.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Jobs {

	[Fact]
	public void OpeningTheMenuHidesLoadingAndShowsAdsUnlessRemoved () {
		// The menu prints a banner and an interstitial. Once RemoveAllAds is stored, reopening
		// prints no ad line.
		var shown = Run ("load MainMenu");
		Assert.False (Shown ("Loading"));
		Assert.True (Shown ("menupanel"));
		Assert.Contains ("ad: banner", shown);
		Assert.Contains ("ad: interstitial", shown);
		PlayerPrefs.SetInt ("RemoveAllAds", 1);
		Assert.DoesNotContain ("ad:", Run ("load MainMenu"));
	}

	[Fact]
	public void BackKeyOpensTheCloseDialogWithTheNextAdAndClosesIt () {
		Run ("load MainMenu");
		// An esc from the menu opens closeDialog, mutes sound and prints the next rotation ad,
		// storing its index in adsValue. A second esc closes it with no ad and leaves adsValue
		// unchanged. Four rounds bring adsValue back to 0.
		foreach (var (ad, next) in rotation) {
			Assert.Contains (ad, Run ("esc"));
			Assert.True (Shown ("closeDialog"));
			Assert.False (Shown ("menupanel"));
			Assert.Equal (0f, AudioListener.volume);
			Assert.Equal (next, PlayerPrefs.GetInt ("adsValue"));
			Assert.DoesNotContain ("ad:", Run ("esc"));
			Assert.False (Shown ("closeDialog"));
			Assert.True (Shown ("menupanel"));
			Assert.Equal (1f, AudioListener.volume);
			Assert.Equal (next, PlayerPrefs.GetInt ("adsValue"));
		}
	}

	[Fact]
	public void PlayShowsLoadingThenAnAdAndTheLevelAtFiveSeconds () {
		Run ("load MainMenu", "Play");
		// Play stores firstTime1 and levelNo as 1 before the loading screen runs.
		Assert.Equal (1, PlayerPrefs.GetInt ("firstTime1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("levelNo"));
		Assert.True (Shown ("Loading"));
		Assert.False (Shown ("menupanel"));
		AdThenLoad ("MainMenu", "RailCrossing OK");
	}

	[Fact]
	public void RemoveAdsStaysUnpaidAndTheAdsGoOn () {
		// The purchase answers unpaid, so RemoveAllAds stays 0 and Exit still prints an
		// interstitial.
		Run ("load MainMenu", "RemoveAds");
		Assert.Equal (0, PlayerPrefs.GetInt ("RemoveAllAds"));
		Assert.Contains ("ad: interstitial", Run ("Exit"));
	}

	[Fact]
	public void ShareSendsTheGameAndMoreOpensTheDeveloperPage () {
		Run ("load MainMenu");
		Assert.Contains ("Rail Road Crossing: https://play.google.com/store/apps/details?id=com.example.railroadcrossing", Run ("Share"));
		Assert.Contains ("https://play.google.com/store/apps/developer?id=Example+Developer", Run ("More"));
	}

	[Fact]
	public void SettingStopsTimeAndSettingBackStartsIt () {
		Run ("load MainMenu", "Setting");
		Assert.Equal (0f, Time.timeScale);
		Run ("SettingBack");
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void ExitOpensTheCloseDialogNoGoesBackWithSoundAndYesQuits () {
		Run ("load MainMenu");
		Assert.Contains ("ad: interstitial", Run ("Exit"));
		Assert.True (Shown ("closeDialog"));
		Assert.False (Shown ("menupanel"));
		// After two esc presses, No leaves the menu shown with volume 1.
		Run ("esc", "esc", "No");
		Assert.False (Shown ("closeDialog"));
		Assert.True (Shown ("menupanel"));
		Assert.Equal (1f, AudioListener.volume);
		Run ("Yes");
		// Yes ends the host's read loop by setting Engine.quit.
		Assert.True (Engine.quit);
	}
}
