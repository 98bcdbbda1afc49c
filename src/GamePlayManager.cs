/*
 * Runs one gameplay round in a Unity scene. Start reads the kill target and level number from
 * PlayerPrefs, or seeds level one's values, and shows them in the two text fields. Update then
 * polls a PlayerPrefs crash flag and the shared GameScore.R_T value to open the failed or complete
 * panel, firing an ad once for each. On completion it stores the next round's mission for the next
 * load. UI buttons call the public methods to pause, resume, reload or leave the scene. Rounds and
 * scenes share state only through PlayerPrefs keys and the static fields.
 */
using UnityEngine;
using UnityEngine.UI;


public class GamePlayManager : MonoBehaviour {

	/// <summary>
	/// Assigned only in Start, so on a first load it is still unset while other objects run Awake.
	/// </summary>
	public static GamePlayManager instance;
	public GameObject gamePlayCanvas;
	public GameObject pauseDialog;
	public GameObject levelCompletePanel;
	public GameObject levelFailedPanel;
	public GameObject levelDescriptionPanel;
	public GameObject Loading;
	int levelReward;
	int objectsDropped;
	bool isLevelComplete;
	public bool isLevelFailed;
	bool ispause;
	bool isLevelDescription;
	public static int animalsToKill;
	public static int LevelCount;
	public static int targetNumber;
	public Text leveltext, TargetText;
	bool canShowComplete;


	void Awake(){
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Reload and PlayNextLevel load scenes without restoring the time scale, and
		// LevelComplete, LevelFailed and Pause can leave it at zero, so each scene load resets it
		// here.
		Time.timeScale = 1.0f;
		PlayerPrefs.SetInt("FirstTimeSpawn", 0);
		PlayerPrefs.SetInt ("FirstTimeSpawntwo", 0);

	
	}

	void Start () {
		instance = this;
		isLevelComplete = false;
		isLevelFailed = false;
		ispause = false;
		isLevelDescription = true;

		//+------------------------------------------------------------------------------+
		//|................................Handle Missions...............................|
		//+------------------------------------------------------------------------------+
		if (PlayerPrefs.GetInt ("levelNo") == 1) {
			
			// A levelNo of 1 starts a fresh mission: a target of 5 kills at level 1, mirrored into
			// the AnimalKills and levelcount keys.
			print ("level start now");
			animalsToKill = 5;
			LevelCount = 1;
			PlayerPrefs.SetInt ("AnimalKills", animalsToKill);
			PlayerPrefs.SetInt ("levelcount", LevelCount);
			targetNumber = animalsToKill;
			TargetText.text = "" + animalsToKill.ToString ();
			leveltext.text = "" + LevelCount.ToString ();
		
			// Clearing levelNo sends every later load, including Reload, through the stored branch
			// below.
			PlayerPrefs.SetInt ("levelNo", 0);
			// Stored so a later round reads level one's mission until it is completed.
			PlayerPrefs.SetInt ("Target", animalsToKill);
			PlayerPrefs.SetInt ("Levels", LevelCount);
		} else {
			print ("level2 tow is run");
			// Target and Levels, which Update rewrites on completion, become this round's mission.
			// If neither key was ever stored, both read as 0, so the target and level show 0.
			PlayerPrefs.SetInt ("AnimalKills", PlayerPrefs.GetInt ("Target"));
			PlayerPrefs.SetInt ("levelcount", PlayerPrefs.GetInt ("Levels"));
			LevelCount = PlayerPrefs.GetInt ("levelcount");
			animalsToKill = PlayerPrefs.GetInt ("AnimalKills");
			targetNumber = animalsToKill;
			TargetText.text = "" + animalsToKill.ToString ();
			leveltext.text = "" + LevelCount.ToString ();
		}
		//+------------------------------------------------------------------------------+
		//+------------------------------------------------------------------------------+

		Loading.SetActive (false);
		// Lets Update open the complete panel and fire its ad once per scene load.
		canShowComplete = true;
	}
	
	// Update is called once per frame
	void Update () {


		// Pause ignores this key while time is already stopped.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Pause ();
		}


		// The crash flag is cleared after it is read, so the panel and ad fire once for each time
		// it is set. Unlike LevelFailed, this path keeps time running and leaves the gameplay
		// canvas visible.
		if (PlayerPrefs.GetInt ("crash") == 1){
			levelFailedPanel.SetActive(true);
			PlayerPrefs.SetInt ("crash", 0);
			print ("game is over");
			AdsFunction();
		}

		// The panel and ad fire once per load through canShowComplete, but Target and Levels are
		// rewritten every frame the value stays at or below zero. Both derive from values fixed in
		// Start, so each repeat stores the same result. Example: AnimalKills 5 and levelcount 1
		// give Target 10 and Levels 2 for the next load.
		if (GameScore.R_T <= 0) {
						if (canShowComplete) {
								levelCompletePanel.SetActive (true);
								canShowComplete = false;
				AdsFunction();
						}
						PlayerPrefs.SetInt ("Target", PlayerPrefs.GetInt ("AnimalKills") + 5);
						PlayerPrefs.SetInt ("Levels", PlayerPrefs.GetInt ("levelcount") + 1);

				}

		// Keeps at most one result panel visible, and the complete panel wins when both are open.
		if(levelCompletePanel.activeInHierarchy){
			levelFailedPanel.SetActive(false);
		}else if(levelFailedPanel.activeInHierarchy){
			levelCompletePanel.SetActive(false);
		}
	}


	

	public void Pause (){
		// The check needs exactly 1.0, so Pause does nothing after a result panel has stopped
		// time.
		if(Time.timeScale == 1.0f){
			gamePlayCanvas.SetActive(false);
			pauseDialog.SetActive(true);
			ispause=true;
			AudioListener.volume = 0.0f;
			Time.timeScale = 0.0f;
		}
	}
	public void Resume(){
		Time.timeScale = 1.0f;
		gamePlayCanvas.SetActive(true);
		pauseDialog.SetActive(false);
		ispause=false;
		AudioListener.volume = 1.0f;
	}

	public void LevelComplete(){

		
		// The flag only records completion. The panel, mute, unlock and time stop still run on
		// every call.
		if(!isLevelComplete){
			
			isLevelComplete = true;

		}
		gamePlayCanvas.SetActive(false);
		levelCompletePanel.SetActive(true);
		AudioListener.volume = 0.0f;

		// Unlocks the next level's key by scene name. A scene named level10 or any other name
		// unlocks nothing.
		if(Application.loadedLevelName == "level1"){
			PlayerPrefs.SetInt("level2",1);
		}
		else if(Application.loadedLevelName == "level2"){
			PlayerPrefs.SetInt("level3",1);
		}
		else if(Application.loadedLevelName == "level3"){
			PlayerPrefs.SetInt("level4",1);
		}
		else if(Application.loadedLevelName == "level4"){
			PlayerPrefs.SetInt("level5",1);
		}
		else if(Application.loadedLevelName == "level5"){
			PlayerPrefs.SetInt("level6",1);
		}
		else if(Application.loadedLevelName == "level6"){
			PlayerPrefs.SetInt("level7",1);
		}
		else if(Application.loadedLevelName == "level7"){
			PlayerPrefs.SetInt("level8",1);
		}
		else if(Application.loadedLevelName == "level8"){
			PlayerPrefs.SetInt("level9",1);
		}
		else if(Application.loadedLevelName == "level9"){
			PlayerPrefs.SetInt("level10",1);
		}

		PlayerPrefs.SetInt ("completeAdsShow", 0);
		Time.timeScale = 0.0f;

	}
	
	public void LevelFailed(){
		gamePlayCanvas.SetActive(false);
		
		levelFailedPanel.SetActive(true);
		// FailedAdsShow is reset only on the first failure of this load.
		if(!isLevelFailed){
			isLevelFailed = true;
			PlayerPrefs.SetInt ("FailedAdsShow", 0);

		}
		Time.timeScale = 0.0f;
	}

	public void AdsFunction()
	{
		if(PlayerPrefs.GetInt ("RemoveAllAds") == 0){
			
			print ("sadsd");
			AdsManager.Instance.showBanner();
			// Rotates through four ad calls. For example, a stored 1 shows the second call and
			// stores 2, and a stored 3 wraps back to 0. Any other stored value matches no branch
			// and is written back unchanged.
			int gameAdsValue = PlayerPrefs.GetInt("gameAdsValue");
			if(gameAdsValue == 0)
			{
				
				AdsManager.Instance.ShowInterstitail();
				gameAdsValue +=1;
			}
			else if(gameAdsValue == 1)
			{
				AdsManager.Instance.showHeyzapUnityApplovin();
				gameAdsValue +=1;
			}
			else if(gameAdsValue == 2)
			{
				AdsManager.Instance.ShowAppLovin();
				gameAdsValue +=1;
			}
			else if(gameAdsValue == 3)
			{
				AdsManager.Instance.showUnityApplovinAdmob();
				gameAdsValue =0;
			}
			
			
			
			PlayerPrefs.SetInt("gameAdsValue", gameAdsValue);
		}
	}


	// Button Action Listeners
	
	public void Home(){
		// LevelComplete, LevelFailed and Pause stop time, which would keep the Invokes below from firing.
		Time.timeScale = 1.0f;
		// The three branches differ only in which panel is hidden. Each one shows the loading
		// screen, fires ads after 1.5 s and loads the menu after 5 s.
		if(levelCompletePanel.activeInHierarchy){
			levelCompletePanel.SetActive(false);
			Loading.SetActive (true);
			Invoke ("Goto_Menu", 5.0f);
			Invoke ("loadingads", 1.5f);

		}else if(levelFailedPanel.activeInHierarchy){
			levelFailedPanel.SetActive(false);
			Loading.SetActive (true);
			Invoke ("Goto_Menu", 5.0f);
			Invoke ("loadingads", 1.5f);

		}
		else{
		
			Loading.SetActive (true);
			Invoke ("Goto_Menu", 5.0f);
			Invoke ("loadingads", 1.5f);
			
		}

	}

	void loadingads(){
		if(PlayerPrefs.GetInt ("RemoveAllAds") == 0){
			print ("zzzzzzzzzzzz");
			AdsManager.Instance.showBanner();
			AdsManager.Instance.ShowInterstitail();
		}
	}

	void Goto_Menu(){
		
		Application.LoadLevel ("MainMenu");
	}
	
	public void Reload(){
		AudioListener.volume = 1.0f;
		// Loads the same scene again, so Start reads the stored Target and Levels.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void PlayNextLevel(){
		// Opens the selection scene instead of loading a level directly.
		Application.LoadLevel("levelSelection");
	}

	public void levelDescriptionOK(){
		// Dismissing the description restores time and the gameplay canvas.
		Time.timeScale = 1.0f;
		gamePlayCanvas.SetActive(true);
		levelDescriptionPanel.SetActive(false);
		isLevelDescription = false;
	}
	
}
