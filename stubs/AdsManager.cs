// A stand-in for the ad networks: nothing is reached over a network; each call prints the ad it
// would show.
using UnityEngine;

public class AdsManager {

	public static AdsManager Instance = new AdsManager ();

	public void showBanner () {
		MonoBehaviour.print ("ad: banner");
	}

	public void ShowInterstitail () {
		MonoBehaviour.print ("ad: interstitial");
	}

	public void showHeyzapUnityApplovin () {
		MonoBehaviour.print ("ad: Heyzap, Unity or AppLovin");
	}

	public void ShowAppLovin () {
		MonoBehaviour.print ("ad: AppLovin");
	}

	public void showUnityApplovinAdmob () {
		MonoBehaviour.print ("ad: Unity, AppLovin or AdMob");
	}
}
