/*
 * Runs the main menu scene. On wake it resets time scale, audio volume and two spawn flags, and
 * unless the "RemoveAllAds" pref is nonzero it shows banner and interstitial ads. Escape or Exit
 * opens the close dialog and hides the menu panel, and the next Escape in the MainMenu scene or No
 * reverses that. Yes quits the app. Play shows the loading panel, then schedules an ad after 1.5
 * seconds and the level load after 5.
 */
using UnityEngine;

public class menuManager : MonoBehaviour {

	public GameObject closeDialog ;
	public GameObject Loading;
	public GameObject menupanel;
	public bool isQuit = false;
	public  bool isSetting;

	void Awake(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		// Both spawn flags go back to 0 each time this menu wakes.
		PlayerPrefs.SetInt ("FirstTimeSpawn", 0);
		PlayerPrefs.SetInt ("FirstTimeSpawntwo", 0);

	}

	void Start () {
		isSetting = false;
		isQuit = false;
		Loading.SetActive (false);
		if (PlayerPrefs.GetInt ("RemoveAllAds") == 0) {
			AdsManager.Instance.showBanner ();
			AdsManager.Instance.ShowInterstitail ();
		}


	}
	void Update(){
		// isQuit switches between the two Escape branches, so one press opens the dialog and the
		// next closes it.
		if (Input.GetKeyDown (KeyCode.Escape) && !isQuit) {
			closeDialog.SetActive (true);
			menupanel.SetActive (false);
			isQuit = true;
			AudioListener.volume = 0f;
			if (PlayerPrefs.GetInt ("RemoveAllAds") == 0) {
				AdsManager.Instance.showBanner ();
				// Rotates the ad type through four slots. A stored 0 shows an interstitial and
				// saves 1, and a stored 3 saves 0. Any other value shows no ad and is saved
				// unchanged.
				int ad = PlayerPrefs.GetInt ("adsValue");
				if (ad == 0) {
					ad++;
					AdsManager.Instance.ShowInterstitail ();
				} else if (ad == 1) {
					ad++;
					AdsManager.Instance.showHeyzapUnityApplovin ();
				} else if (ad == 2) {
					ad++;
					AdsManager.Instance.ShowAppLovin ();
				} else if (ad == 3) {
					ad = 0;
					AdsManager.Instance.showUnityApplovinAdmob ();
				}
				PlayerPrefs.SetInt ("adsValue", ad);
			}
		}
		else if (Input.GetKeyDown (KeyCode.Escape) && Application.loadedLevelName == "MainMenu" && isQuit ) {
			closeDialog.SetActive (false);
			menupanel.SetActive (true);
			isQuit = false;
			AudioListener.volume = 1f;
		}

	}
	public void RemoveAds() {
		InappPurchases.instance.Purchase (InappPurchases.removeAdId);
	}

	public void Play() {
		// Only the first press sets levelNo to 1, so later presses keep the saved progress.
		if (PlayerPrefs.GetInt("firstTime1") == 0) {
			print("play button");
		PlayerPrefs.SetInt("firstTime1", 1);
		PlayerPrefs.SetInt ("levelNo", 1);
		}
		Loading.SetActive (true);
		menupanel.SetActive (false);
		// Invoke runs on scaled time, so these calls stall while Setting holds timeScale at 0.
		Invoke ("loadingad",1.5f);
		Invoke ("Goto_Level",5f);


	}

	void loadingad()
	{
		if (PlayerPrefs.GetInt ("RemoveAllAds") == 0) {
			print ("yyyyyyyyyy");

			AdsManager.Instance.showBanner ();
			AdsManager.Instance.ShowInterstitail ();
		}
	}

	void Goto_Level(){
		Application.LoadLevel ("RailCrossing OK");
	}

	public void Share()
	{


		SocialNetworks.ShareURL("Rail Road Crossing","https://play.google.com/store/apps/details?id=com.example.railroadcrossing");

	}

	public void More(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
	}

	public void Setting(){
		isSetting = true;
		Time.timeScale = 0f;
	}

	public void SettingBack() {
		isSetting = false;
		Time.timeScale = 1f;
	}


	public void Exit(){
		// Unlike the Escape path, this leaves volume as it is. No still sets it to 1.
		closeDialog.SetActive (true);
		menupanel.SetActive (false);
		isQuit = true;
		if (PlayerPrefs.GetInt ("RemoveAllAds") == 0) {
			AdsManager.Instance.showBanner ();
			AdsManager.Instance.ShowInterstitail ();
		}
	}

	public void Yes(){
		Application.Quit();
	}

	public void No(){
		isQuit = false;
		closeDialog.SetActive (false);
		menupanel.SetActive (true);
		AudioListener.volume = 1f;
	}
}
