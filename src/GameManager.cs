/*
 * Runs one level of the game. On load it turns on the chosen horse and level objects from GameData
 * and starts a countdown whose length depends on the stored level. Each frame it updates the timer
 * text and handles the Escape key. Coins and stars picked up during play are counted here.
 * Finishing the level stops the timer, turns the seconds left into a score and saves coins, best
 * score, stars and the next level's unlock through GameData. When time runs out, a save-me panel
 * gives a short window to pay or watch a video for five more seconds before the failure panel
 * appears. isPageThere marks that a save-me or results page is up, and last_Panel holds the one
 * popup OnClosePopUp will animate out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so it refers to the GameManager that woke most recently.
	/// </summary>
	public static GameManager instance;

	/// <summary>
	/// Stays true until StartTimer runs and is set again at the finish; while true, TimerHandler
	/// does nothing and OnLevelCompleted returns at once.
	/// </summary>
	[HideInInspector]
	public bool stopTimer = true;

	public GameObject[] horse;

	public GameObject[] level;
	/// <summary>
	/// Holds the object from the latest CollectStar call, so the same star reported twice in a row
	/// counts once.
	/// </summary>
	GameObject last_Star_Obj = null;

	public GameObject[] inGameContent;
	public GameObject topInGamecontent;

	private float _startTime;
	/// <summary>
	/// Countdown length in seconds. SetTimer picks it from the stored level, and
	/// ContinueWithExtraSec replaces it with 5.
	/// </summary>
	private float levelTime = 60f;
	/// <summary>
	/// TimerHandler writes the seconds left here every frame, and AnimateText_Com later reads it as
	/// the score base.
	/// </summary>
	private float currentTime;

	public Text timerText;
	Coroutine beepRoutine = null;
	bool isStartedBeep = false;

	public GameObject saveMe_Panel;
	Coroutine saveMe_Routine = null;
	public Image progressBar_SaveMe;

	public GameObject pause_Panel;

	public GameObject exit_Panel;
	GameObject last_Panel = null;

	public GameObject levelCompleted_Panel;
	public GameObject panel_T_Com;
	public GameObject btoom_T_Com;

	public GameObject nextButton;
	public Text[] coinsEarn_Txt;
	public Text[] levelScore_Txt;
	public Text[] levelBest_Txt;
	public Text[] totalScore_Txt;
	/// <summary>
	/// Grows by 10 per coin for the results screen and is added to the stored coins at the finish,
	/// on top of the 1 per coin CollectCoin stores at once.
	/// </summary>
	int coinsEarned = 0;
	int levelScore = 0;
	int noOfStarEarned = 0;

	public GameObject[] star;

	public GameObject themeUnlock_Panel;

	public GameObject levelFailed_Panel;
	public GameObject PanelT_Failed;
	public GameObject bottom_Failed;

	/// <summary>
	/// True while the save-me, failed or completed page is up; it blocks the pause page, the beep,
	/// a second save-me and a second result.
	/// </summary>
	bool isPageThere = false;

	/// <summary>
	/// Set just before a rewarded video is requested so OnCallBackVideo knows which reward to
	/// grant.
	/// </summary>
	string rewardType = string.Empty;

	public GameObject success_PanelCoins_Panel;

	public GameObject loading_Page;
	public Image progressBar_LP;
	public Text[] loadingInt_LP;

	public static bool forwardHorse = false;
	/// <summary>
	/// 1 while forward is held, -1 while backward is held, 0 once released.
	/// </summary>
	public static float forwardSpeed = 0f;
	Coroutine horseWalkingSoundRoutine = null;
	public AudioSource[] stepSource;
	bool isWalking = false;
	public static bool jump = false;
	public GameObject jumpClipPref;
	public GameObject restingClipPref;

	/// <summary>
	/// Cycles 0 to 2; it picks the gap between step sounds and the sprite in runImage.
	/// </summary>
	public int runType = 0;
	public Sprite[] runSprite;
	public Image runImage;


	void Awake()
	{
		instance = this;
		EnableHorse ();
	}

	void EnableHorse()
	{
		// The index from GameData must fall inside the horse array.
		horse [GameData.GetCurrentHorse ()].SetActive(true);
	}
	
	void Start ()
	{
		HideGPlus ();
		HideBanner ();
		StartTimer ();
		SetLevel ();

	}

	void SetLevel ()
	{
		// The stored level number is used directly as an index into level.
		level [GameData.GetLevel()].SetActive (true);
	}

	public void CollectCoin ()
	{
		// The stored total goes up by 1 straight away, while the results figure goes up by 10.
		GameData.SetCoins (GameData.GetCoins() + 1);
		coinsEarned = 10 + coinsEarned;

		GameObject particle = Instantiate(Resources.Load("Coin")) as GameObject;
		if(Camera.main)
		particle.transform.position = Camera.main.transform.position;
	}

	public void CollectStar (GameObject lastStarObj)
	{
		// Compares object references, so only a different star object raises the count.
		if (last_Star_Obj!=lastStarObj) 
		{
			noOfStarEarned++;
		}

		last_Star_Obj = lastStarObj;
		Debug.Log (noOfStarEarned + " Star Earn");

		GameObject particle = Instantiate(Resources.Load("Star")) as GameObject;
		if(Camera.main)
			particle.transform.position = Camera.main.transform.position;
	}

	void HideInGameContent ()
	{
		for (int i=0; i<inGameContent.Length; i++) 
		{
			inGameContent [i].SetActive (false);
		}
	}

	void ShowInGameContent ()
	{
		for (int i=0; i<inGameContent.Length; i++) 
		{
			inGameContent [i].SetActive (true);
		}
	}

	void TweenInGameContent ()
	{
		// Springs the top bar to local y 0, back into view; DeTweenInGameContent moves it to 586,
		// off screen.
		iTween.MoveTo (topInGamecontent.gameObject, iTween.Hash ("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "spring"));
	}

	void DeTweenInGameContent ()
	{
		iTween.MoveTo (topInGamecontent.gameObject, iTween.Hash ("y", 586, "islocal", true, "time", 1, "delay", 0, "easetype", "spring"));
	}

	void SetTimer ()
	{
		// Reads the "Level" key straight from PlayerPrefs. The ranges do not overlap, so at most
		// one branch applies; for example, level 20 gives 160 seconds. A missing key reads as 0
		// and gives 60.
		if (PlayerPrefs.GetInt ("Level") < 5) {

			levelTime = 60f;

		} 

		if (PlayerPrefs.GetInt ("Level") >= 5 && PlayerPrefs.GetInt ("Level") <= 15) {

			levelTime = 120f;

		} 
		if (PlayerPrefs.GetInt ("Level") >= 16 && PlayerPrefs.GetInt ("Level") <= 25) {
			
			levelTime = 160f;

		} 
		if (PlayerPrefs.GetInt ("Level") >= 26 && PlayerPrefs.GetInt ("Level") <= 30) {
			
			levelTime = 180f;

		} 

		if (PlayerPrefs.GetInt ("Level") >= 31) {

			levelTime = 240f;

		} 
	}

	public void StartTimer()
	{
		SetTimer ();
		stopTimer = false;
		// Both the countdown and GetTimeTaken measure from this moment.
		_startTime = Time.time;
	}

	string GetTimeTaken()
	{
		// Counts up from the start rather than down; for example, 75.4 s gives min 1 and sec 15,
		// shown as "1:15".
		currentTime = Time.time - _startTime;
	
		int min = Mathf.FloorToInt(currentTime / 60);
		int sec = Mathf.FloorToInt(currentTime - min * 60);
		
		string timerText = string.Format("{0:0}:{1:00}",min, sec);
		return timerText;
	}

	void TimerHandler()
	{
		if (stopTimer)
			return;

		// Example: a 60 s limit after 45.2 s gives 14.8, so min 0 and sec 14, shown as "0:14".
		currentTime = levelTime - (Time.time - _startTime);
		int min = Mathf.FloorToInt(currentTime / 60);
		int sec = Mathf.FloorToInt(currentTime - min * 60);
		
		string timerText = string.Format("{0:0}:{1:00}",min, sec);

		// Runs every frame under five seconds, but BeepFiveSecond starts the red-text coroutine
		// only once until ContinueWithExtraSec clears isStartedBeep.
		if(currentTime <= 5f && !isPageThere)
		{
			BeepFiveSecond();
		}

		if(currentTime <= 0)
		{
			this.timerText.text = "00:00";

			if(Time.time - _startTime > 2)
			{
			// Called on every frame once the clock reads zero, because stopTimer stays false;
			// OnSaveMe's isPageThere check turns the repeats into no-ops.
			CheckForLevelFailedByTime ();
			}
		}
		else
		this.timerText.text = timerText;
		
	}

	void BeepFiveSecond()
	{
		if (isStartedBeep)
			return;
		isStartedBeep = true;

		beepRoutine = StartCoroutine (BeepNow ());
	}
	
	IEnumerator BeepNow()
	{
		// The coroutine only turns the text red and then waits; the colour goes back to white only
		// in ContinueWithExtraSec.
		this.timerText.color = Color.red;

		for (int i = 0; i < 5; i++) 
		{	
			yield return new WaitForSeconds (1f);
		}
	}

	void CheckForLevelFailedByTime()
	{
		OnSaveMe ();
	}

	void OnSaveMe()
	{
		if (isPageThere)
			return;
		DeTweenInGameContent ();
		isPageThere = true;
		
		saveMe_Panel.SetActive (true);
		
		ShowPanel (saveMe_Panel);
		
		// The bar waits 1.25 s, then fills in 101 steps of 0.03 s, then waits 0.23 s, so about 4.5
		// s before the level fails unless the routine is stopped.
		saveMe_Routine = StartCoroutine (StartSaveMeToEnd ());
	}
	
	IEnumerator StartSaveMeToEnd ()
	{
		progressBar_SaveMe.fillAmount = 0;
		yield return new WaitForSeconds (1.25f);
		
		for (int i = 0; i < 101; i++) 
		{	
			progressBar_SaveMe.fillAmount = i / 100f; 
			yield return new WaitForSeconds (0.03f);
		}

		yield return new WaitForSeconds (0.23f);
		OnClosePopUp ();
		// This must be cleared first, because OnLevelFailed returns while isPageThere is set.
		isPageThere = false;
		OnLevelFailed ();
	}

	void ContinueWithExtraSec ()
	{
		// Stopping the save-me routine here keeps it from calling OnLevelFailed later.
		if (saveMe_Routine != null)
			StopCoroutine (saveMe_Routine);

		OnClosePopUp ();
		// Gives five seconds counted from now. Because that is already at or under five, the next
		// frame's TimerHandler starts the red beep again.
		levelTime = 5;
		stopTimer = false;
		_startTime = Time.time;
		isPageThere = false;
		isStartedBeep = false;
		this.timerText.color = Color.white;
		TweenInGameContent ();
	}

	public void OnContinueWithCoins ()
	{
		// Costs 200 coins. With fewer coins nothing happens and the save-me bar keeps running.
		if (GameData.GetCoins () >= 200) 
		{
			GameData.SetCoins (GameData.GetCoins () - 200);
			ContinueWithExtraSec ();
		}
	}

	public void OnWatchToContinue ()
	{
		rewardType = "Continue";
		if (JAllCalls.instance)
			JAllCalls.instance.ShowRewardedVideo ();
	}

	public void ShowPausePage ()
	{
		if(!pause_Panel.activeInHierarchy)
		{
			OnClick ();
			AudioListener.volume = 0;
		StartCoroutine (ShowAd("pause",0,0));
		pause_Panel.SetActive (true);
		HideInGameContent ();
		// Time.time stops advancing at time scale 0, so the countdown uses up no time while
		// paused.
		Time.timeScale = 0;
		}
	}

	public void HidePausePage ()
	{
		if(pause_Panel.activeInHierarchy)
		{
		// Time scale is restored before CheckSound sets the volume back from the saved sound
		// setting.
		Time.timeScale = 1;
		pause_Panel.SetActive (false);
		ShowInGameContent ();
			CheckSound ();
		}
	}

	void CheckSound ()
	{
		// Any stored value other than "On", or no stored value, keeps the game muted.
		if (PlayerPrefs.GetString ("Sound") != "On") {
			AudioListener.volume = 0;
		}
		else
			AudioListener.volume = 1;
	}

	public void OnHome_Pause ()
	{
		pause_Panel.SetActive (false);
		// WaitForSeconds runs on scaled time, so the time scale must be 1 again or LoadMenu would
		// stall on its first wait.
		Time.timeScale = 1;
		StartCoroutine (LoadMenu ());
		CheckSound ();
	}

	public void OnRetry_Pause ()
	{
		pause_Panel.SetActive (false);
		Time.timeScale = 1;
		StartCoroutine (ReLoadGame ());
		CheckSound ();
	}

	void ShowExitPage ()
	{
		if (JAllCalls.instance)
			JAllCalls.instance.ShowExitMoreGame1 ();
		ShowPanel (exit_Panel);
	}

	void HideExitPage ()
	{
		if (JAllCalls.instance)
			JAllCalls.instance.HideAllHouseAds ();
		OnClosePopUp ();
	}

	void ShowPanel (GameObject toActivePanel)
	{
		// The panel needs a child named "PanelT" with an Animator. The panel shown last replaces
		// last_Panel, so only one popup is tracked at a time.
		GameObject obj = toActivePanel.transform.Find ("PanelT").transform.gameObject;
		obj.GetComponent <Animator> ().SetTrigger ("In");
		last_Panel = toActivePanel;
	}

	public void OnClosePopUp ()
	{
		if (JAllCalls.instance)
			JAllCalls.instance.HideAllHouseAds ();
		// With no tracked panel, only the house ads are hidden.
		if (last_Panel) 
		{
			GameObject obj = last_Panel.transform.Find ("PanelT").transform.gameObject;
			obj.GetComponent <Animator> ().SetTrigger ("Out");
		}

		last_Panel = null;
	}

	public void OnExitGame ()
	{
		Application.Quit ();
	}

	public void OnLevelCompleted ()
	{
		// Returns if a page is already showing, or if the timer is stopped, which is before
		// StartTimer or after an earlier finish.
		if (isPageThere || stopTimer)
			return;
		// The timer stops at the finish, so the score counts the time up to it, and a second finish
		// or the time running out during the delay below changes nothing.
		stopTimer = true;

		GameObject particle = Instantiate(Resources.Load("HorseCom")) as GameObject;
		if(Camera.main)
			particle.transform.position = Camera.main.transform.position;

		// Waits two seconds for the completion effect before the results screen; isPageThere is
		// set only then.
		Invoke ("TakeTimeToLoad",2);
	}

	public void TakeTimeToLoad ()
	{
		// Reached through Invoke by name, so renaming this method would silently break level
		// completion.
		isPageThere = true;
		levelCompleted_Panel.SetActive (true);
		TweenLevelCompleted ();
		DeTweenInGameContent ();

		SetScore ();  
		
	}

	void TweenLevelCompleted ()
	{
		ShowPanel (panel_T_Com);
		StartCoroutine (AnimateText_Com());
	}

	void DeTweenLevelCompleted ()
	{
		OnClosePopUp ();
		// Moves the bottom bar to local y -550, off screen, after the top popup has been told to
		// animate out.
		iTween.MoveTo (btoom_T_Com.gameObject, iTween.Hash ("y", -550, "islocal", true, "time", 1, "delay", 0, "easetype", "spring"));
	}

	IEnumerator AnimateText_Com ()
	{
		yield return new WaitForSeconds (2);
		for (int i=0; i<coinsEarn_Txt.Length; i++) 
		{
			coinsEarn_Txt [i].text = ": " + coinsEarned;
		}

		// The coins from this run are stored only at this point, two seconds into the results
		// screen.
		GameData.SetCoins (GameData.GetCoins () + coinsEarned);

		yield return new WaitForSeconds (0.15f);
		
		// currentTime is the time left when the finish stopped the timer. The cast applies before
		// the multiply, so whole remaining seconds count; e.g. 60 s limit finished in 42.7 s gives
		// (int)17.3 = 17, so 850.
		levelScore = (int)currentTime * 50; 

		for (int i=0; i<levelScore_Txt.Length; i++) 
		{
			levelScore_Txt [i].text = ": " + levelScore;
		}

		yield return new WaitForSeconds (0.15f);

		// ">=" means an equal score also writes the best again.
		if (levelScore >= GameData.GetLevelBest (GameData.GetLevel())) 
		{
				GameData.SetLevelBest (levelScore, GameData.GetLevel());
		}

		for (int i=0; i<levelBest_Txt.Length; i++) 
		{
			levelBest_Txt [i].text = ": " + GameData.GetLevelBest (GameData.GetLevel());
		}

		yield return new WaitForSeconds (0.15f);

		// Every completion adds to the total, replays included.
		GameData.SetTotalScore (GameData.GetTotalScore () + levelScore);

		for (int i=0; i<totalScore_Txt.Length; i++) 
		{
			totalScore_Txt [i].text = ": " + GameData.GetTotalScore ();
		}

		Debug.Log (noOfStarEarned);

		// star needs at least as many entries as the stars collected.
		for (int i=0; i<noOfStarEarned; i++) 
		{
			yield return new WaitForSeconds (0.25f);
			star [i].SetActive (true);
		}

		// Fewer stars on a replay keep the level's stored stars.
		if (noOfStarEarned > GameData.GetCurrentLevelStar (GameData.GetLevel()))
		{
			GameData.SetCurrentLevelStar (GameData.GetLevel(),noOfStarEarned);
		}
		// Unlocks the following level on every completion, even one already unlocked.
		GameData.UnlockLevel (GameData.GetLevel () + 1);
		UnlockAch ();

		// SubmitScore is called by name a quarter second later and sends the total score, not this
		// level's score.
		Invoke ("SubmitScore",0.25f);
		yield return new WaitForSeconds (0.15f);

		// When the bottom bar arrives, iTween calls ShowAdsStuffCom by name on this object, and
		// that shows the next button.
		iTween.MoveTo (btoom_T_Com.gameObject, iTween.Hash ("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "spring","onComplete","ShowAdsStuffCom","oncompletetarget",this.gameObject));
	}

	void SetScore ()
	{
		

	}
	
	void ShowAdsStuffCom ()
	{
		nextButton.SetActive (true);
		StartCoroutine (ShowAd("levelCom",0,0.85f));
		ShowCBannerAd ();
		ShowGPlus ();
	}

	void ShowAdsStuffFail ()
	{
		StartCoroutine (ShowAd("levelFail",0,0.65f));
		ShowCBannerAd ();
		ShowGPlus ();
	}

	public void OnRetryLevel ()
	{
		OnClick ();
		DeTweenLevelCompleted ();
		StartCoroutine (ReLoadGame ());
		HideCBannerAd ();
	}

	public void OnNext_Com ()
	{
		OnClick ();
		// The level goes up before the checks, so 21, 41, 61 and 81 are hit right after levels 20,
		// 40, 60 and 80 are cleared.
		GameData.SetLevel (GameData.GetLevel () + 1);
		DeTweenLevelCompleted ();

		if (GameData.GetLevel() == 21 || GameData.GetLevel() == 41 || GameData.GetLevel() == 61 || GameData.GetLevel() == 81) {

			// The check also unlocks the theme as a side effect when it passes.
			if (CanUnlockableTheme ()) {
				Debug.Log ("Theme unlock");
				StartCoroutine (LoadTheme_Unlock ());
				// Skips the direct menu load; OnTheme_Next loads the menu after the theme panel
				// closes.
				return;
			} else {
				GameData.SetComeFrom ("ComToTheme");
				StartCoroutine (LoadMenu ());
			}
		} 
		else
		{
			GameData.SetComeFrom ("Com");
			StartCoroutine (LoadMenu ());
			 HideCBannerAd ();
		}
	}

	IEnumerator LoadTheme_Unlock ()
	{
		yield return new WaitForSeconds (0.25f);
		GameData.SetComeFrom ("ComToTheme");
		themeUnlock_Panel.SetActive (true);
		ShowPanel (themeUnlock_Panel);
	}

	bool CanUnlockableTheme ()
	{

		// Level 21 needs 58 total stars for theme 2, 41 needs 118 for theme 3, 61 needs 180 for
		// theme 4 and 81 needs 235 for theme 5. A theme that is already unlocked, or any other
		// level, gives false.
		switch (GameData.GetLevel()) {

		case 21:
			if(GameData.IsThemeUnlock(2))
				return false;

			if (GameData.GetTotalNoOfStars () >= 58) {
				GameData.UnlockTheme (2);
				return true;
			} else
				return false;

		case 41:

			if(GameData.IsThemeUnlock(3))
				return false;

			if (GameData.GetTotalNoOfStars () >= 118) {
				GameData.UnlockTheme (3);
				return true;
			} else
				return false;
				
		case 61:

			if(GameData.IsThemeUnlock(4))
				return false;

			if (GameData.GetTotalNoOfStars () >= 180) {
				GameData.UnlockTheme (4);
				return true;
			} else
				return false;

		case 81:

			if(GameData.IsThemeUnlock(5))
				return false;

			if (GameData.GetTotalNoOfStars () >= 235) {
				GameData.UnlockTheme (5);
				return true;
			} else
				return false;

			
		}
		return false;
	}

	public void OnTheme_Next ()
	{
		OnClosePopUp ();

		

		StartCoroutine (LoadMenu ());
		HideCBannerAd ();
	}


	public void OnHome ()
	{
		OnClick ();
		DeTweenLevelCompleted ();
		StartCoroutine (LoadMenu ());
		HideCBannerAd ();
	}

	public void OnLevelFailed ()
	{
		if (isPageThere)
			return;
		// Set here so a second failure or finish call does nothing.
		isPageThere = true;
		
		levelFailed_Panel.SetActive (true);

		DeTweenInGameContent ();
		
		TweenLevelFailed ();
		
		
	}
	
	void TweenLevelFailed ()
	{
		ShowPanel (PanelT_Failed);
		// After a 0.285 s delay the bar springs up, and on arrival iTween calls ShowAdsStuffFail
		// by name.
		iTween.MoveTo (bottom_Failed.gameObject, iTween.Hash ("y", 0, "islocal", true, "time", 1, "delay", 0.285, "easetype", "spring","onComplete","ShowAdsStuffFail","oncompletetarget",this.gameObject));
	}
	
	void DeTweenLevelFailed ()
	{
		OnClosePopUp ();
		iTween.MoveTo (bottom_Failed.gameObject, iTween.Hash ("y", -550, "islocal", true, "time", 1, "delay", 0, "easetype", "spring"));
	}

	public void OnRetryLevelFailed ()
	{
		DeTweenLevelFailed ();
		StartCoroutine (ReLoadGame ());
		HideCBannerAd ();
	}

	public void OnHome_Failed ()
	{
		DeTweenLevelFailed ();
		StartCoroutine (LoadMenu ());
		HideCBannerAd ();
	}
	
	void Update ()
	{
		TimerHandler ();
		HandleExitPage ();
	}

	void HandleExitPage ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{

			// Escape closes the pause page if it is open, opens it if no page is up, and otherwise
			// toggles the exit panel. Opening the exit panel replaces last_Panel, so closing it
			// leaves no panel tracked.
			if (pause_Panel.activeInHierarchy) {
				HidePausePage ();
				return;
			}

			if(!pause_Panel.activeInHierarchy && !isPageThere)
			{
				ShowPausePage ();
				return;
			}

			if (last_Panel == exit_Panel && isPageThere)
		 {
				HideExitPage ();
		} else if ((last_Panel != exit_Panel && isPageThere)) {
				ShowExitPage ();
		}
		}
	}

	public void Share ()
	{
		OnShare ();
	}

	public void MoreGames ()
	{
		OnMoreGame ();
	}

	public void Feedback ()
	{
		Application.OpenURL ("market://details?id=com.example.ridinggame");
	}

	public void OnLeaderBoard ()
	{
		if (JAllCalls.instance)
			JAllCalls.instance.ShowLeaderboard ();
	}

	public void OnAchievments ()
	{
		OnAchievements ();
	}

	public void OnQuest ()
	{
		
	}

	public void WatchVideoForCoins ()
	{
		rewardType = "Coins";
		if (JAllCalls.instance)
			JAllCalls.instance.ShowRewardedVideo ();
	}

	void OnSuccessGetCoins ()
	{
		ShowPanel (success_PanelCoins_Panel);
	}

	/// <summary>
	/// The bar is timed: 0.25 s, then 101 steps of 0.01 s, then 0.2 s. It does not follow the scene
	/// load, which starts only after the loop.
	/// </summary>
	IEnumerator LoadMenu ()
	{
		if (JAllCalls.instance)
			JAllCalls.instance.ShowInterestitial ();
		yield return new WaitForSeconds (0.25f);
		progressBar_LP.fillAmount = 0;
		loading_Page.SetActive (true);

		for (int i = 0; i < 101; i++) 
		{	
			progressBar_LP.fillAmount = i / 100f; 
			for (int j=0; j<loadingInt_LP.Length ; j++) 
			{
				loadingInt_LP [j].text = string.Empty + i + "%";
			}

			yield return new WaitForSeconds (0.01f);
		}
	
		yield return new WaitForSeconds (0.2f);
		SceneManager.LoadScene ("Menu");
	}

	IEnumerator ReLoadGame ()
	{
		if (JAllCalls.instance)
			JAllCalls.instance.ShowInterestitial ();
		yield return new WaitForSeconds (0.25f);
		progressBar_LP.fillAmount = 0;
		loading_Page.SetActive (true);

		for (int i = 0; i < 101; i++) 
		{	
			progressBar_LP.fillAmount = i / 100f; 
			for (int j=0; j<loadingInt_LP.Length; j++) 
			{
				loadingInt_LP [j].text = string.Empty + i + "%";
			}
			
			yield return new WaitForSeconds (0.01f);
		}

		yield return new WaitForSeconds (0.2f);
		// Loads the scene named "InGame" once the same timed bar finishes.
		SceneManager.LoadScene ("InGame");
	}

	void OnClick ()
	{
		GameObject particle = Instantiate(Resources.Load("Click")) as GameObject;
		if(Camera.main)
			particle.transform.position = Camera.main.transform.position;
	}


	//------------CallBackFunctionsStart-------------------
	public void OnCallBackVideo ()
	{

		// Any other rewardType value, including the starting empty one, grants nothing.
		switch (rewardType) {
			
		case "Coins":
			
			OnSuccessGetCoins ();
			
			break;
			
		case "Continue":
			
			ContinueWithExtraSec ();
			
			break;
		}
	}
	public void OnAchievements ()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.ShowAchievement();
		}
	}

	public void OnShare ()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.Share ();
		}
	}

	public void OnMoreGame ()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.ShowMoreGames ();
		}
	}
	void ShowCBannerAd ()
	{
		if (JAllCalls.instance)
			JAllCalls.instance.ShowBannerAd ();
	}
	
	void HideCBannerAd ()
	{
		if (JAllCalls.instance)
			JAllCalls.instance.HideAllHouseAds ();
	}	
	
	void UnlockAch ()
	{
		if (!JAllCalls.instance)
			return;
		
		// GetLevel is still the level just cleared here, since OnNext_Com raises it only later;
		// levels 1, 2, 4, 6, 8 and 10 unlock achievements 0 to 5.
		switch (GameData.GetLevel()) {
		case 1:
			JAllCalls.instance.UnlockAchievment (0);
			break;
			
		case 2:
			JAllCalls.instance.UnlockAchievment (1);
			break;
			
		case 4:
			JAllCalls.instance.UnlockAchievment (2);
			break;
			
		case 6:
			JAllCalls.instance.UnlockAchievment (3);
			break;

		case 8:
			JAllCalls.instance.UnlockAchievment (4);
			break;

		case 10:
			JAllCalls.instance.UnlockAchievment (5);
			break;

		}
	}
	
	
	void SubmitScore ()
	{
		if (JAllCalls.instance)
			JAllCalls.instance.SubmitScore (GameData.GetTotalScore());
	}
	
	IEnumerator ShowAd (string at,float xval,float yval)
	{
		// Waits a random time between xval and yval seconds, then passes the same bounds on with
		// the placement name.
		yield return new WaitForSeconds (Random.Range(xval,yval));
	if (JAllCalls.instance)
		JAllCalls.instance.ShowAdAt(at,xval,yval);
	}
	
	void ShowGPlus()
	{
	}
	
	void HideGPlus ()
	{
	}
	
	void ChangeCBannerPos(string type)
	{
	}
	
	void ShowBanner ()
	{
		if (JAllCalls.instance)
			JAllCalls.instance.ShowBanner();
	}
	void HideBanner ()
	{
		if (JAllCalls.instance)
			JAllCalls.instance.HideBanner();
	}
	//------------CallBackFunctionsEnd---------------------

	public void OnForwardDown ()
	{
		Debug.Log ("Its down");
		forwardHorse = true;
		forwardSpeed = 1;
		// The isWalking check keeps a held button from starting a second sound loop.
		if (!isWalking)
			horseWalkingSoundRoutine = StartCoroutine (WalkSound ());
	}

	/// <summary>
	/// The move buttons start it only while isWalking is clear, so a second button press starts no
	/// second sound loop; only OnForwardUp clears it.
	/// </summary>
	IEnumerator WalkSound ()
	{
		isWalking = true;

		// Each pass plays source i and then source i+1 after 0.035 s. The pause after that is 0.5
		// s for run type 0 or backward movement, 0.25 s for type 1 and 0.2 s for type 2; for
		// example, type 1 forward repeats about every 0.285 s.
		for (int i = 0; i < stepSource.Length - 2; i++) 
		{
			stepSource[i].Play ();
			yield return new WaitForSeconds (0.035f);
			stepSource[i+1].Play ();

			if(runType == 0 || forwardSpeed == -1f)
			{
				yield return new WaitForSeconds (0.5f);
			}
			else if(runType == 1)
			{
				yield return new WaitForSeconds (0.25f);
			}
			else if(runType == 2)
			{
				yield return new WaitForSeconds (0.2f);
			}
		}

		// The handle is replaced so that OnForwardUp stops whichever routine is currently running.
		horseWalkingSoundRoutine = StartCoroutine (WalkSound2 ());
	}

	IEnumerator WalkSound2 ()
	{
		for (int i = 0; i < stepSource.Length - 2; i++) 
		{
			stepSource[i].Play ();
			yield return new WaitForSeconds (0.035f);
			stepSource[i+1].Play ();
			
			if(runType == 0 || forwardSpeed == -1f)
			{
				yield return new WaitForSeconds (0.5f);
			}
			else if(runType == 1)
			{
				yield return new WaitForSeconds (0.25f);
			}
			else if(runType == 2)
			{
				yield return new WaitForSeconds (0.2f);
			}
		}
		
		// Restarts itself with no end, so the steps keep sounding until OnForwardUp stops the
		// latest handle.
		horseWalkingSoundRoutine = StartCoroutine (WalkSound2 ());
	}

	public void OnBackWardDown ()
	{
		forwardHorse = true;
		// A speed of -1 forces the slow 0.5 s step gap in the sound loop, whatever the run type.
		forwardSpeed = -1;
		if (!isWalking)
			horseWalkingSoundRoutine = StartCoroutine (WalkSound ());
	}

	public void OnJump ()
	{
		GameObject pref = (GameObject)Instantiate(jumpClipPref);
		pref.transform.position = Camera.main.transform.position;
		// Stays true until OnJumpUp clears it.
		jump = true;
	}

	public void PlayRestingClip ()
	{
		GameObject pref = (GameObject)Instantiate(restingClipPref);
		pref.transform.position = Camera.main.transform.position;
	}

	public void OnJumpUp ()
	{
		jump = false;
	}

	public void OnForwardUp ()
	{
		if (horseWalkingSoundRoutine!=null)
			StopCoroutine (horseWalkingSoundRoutine);
		// Cleared so that the next forward or backward press starts a new sound loop.
		isWalking = false;
		forwardHorse = false;
		forwardSpeed = 0;
	}

	public void RunTypePlusPlus ()
	{
		// Steps 0, 1, 2 and back to 0, so runSprite needs three entries.
		runType ++;
		if (runType > 2) 
		{
			runType = 0;
		}

		runImage.sprite = runSprite [runType];

		// Sends the new type to the first HorseController found in the scene.
		FindObjectOfType<HorseController> ().RunType (runType);
	}
}
