using UnityEngine;
using Xunit;

public class MenuTests : Jobs {

	[Fact]
	public void OpeningTheMenuHidesLoadingAndShowsAdsUnlessRemoved () {
		var shown = Run ("load MainMenu");
		Assert.False (Shown ("Loading"));
		Assert.True (Shown ("menupanel"));
		Assert.Contains ("ad: banner", shown);
		Assert.Contains ("ad: interstitial", shown);
		PlayerPrefs.SetInt ("RemoveAllAds", 1);
		Assert.DoesNotContain ("ad:", Run ("load MainMenu"));
	}
}
