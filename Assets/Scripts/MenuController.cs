/*
 * Runs the main menu: it restores saved settings (rotation sensitivity, map toggle, unlocked-level
 * counts) from PlayerPrefs, then moves between the menu, settings, levels list and mission panels
 * with NGUI tweens, and finally loads a gameplay scene. sceneCounter records which screen Escape
 * should back out of. currentActiveMissionsPanel is a 1-based index into MissionsPanels, and every
 * coroutine that shows or hides a mission panel uses it. Mission buttons write the chosen level
 * and a one-hot set of isFromStage keys to PlayerPrefs. callTheScene then picks the scene name
 * from the matching isFromStage flag. Most handlers find the object named "SoundController" to
 * play click sounds.
 */
using UnityEngine;
using System.Collections;

public class MenuController : MonoBehaviour {

	public GameObject cameraUI;

	public GameObject settingsPanel;
	public bool moveSettingsPanelDown;

	public GameObject soundController;

	int currentRegionClicked;
	/// <summary>
	/// Set true in Start and false in OnDestroy, so it is true only while a menu instance has
	/// started and not been destroyed.
	/// </summary>
	public static bool setSoundSprites;

	public GameObject levelsPanel;

	public GameObject menuPanel;

	public GameObject loadingPanel;

	public GameObject logo;
	public GameObject playButton;

	public GameObject nextButton;
	public GameObject previousButton;
	public GameObject missionLabel;

	public GameObject levelsBG;

	public UIScrollView levelsScrollView;

	/// <summary>
	/// The lock sprite at index i belongs to level i+1 of its stage; lockLevelsMethod decides
	/// whether it is shown.
	/// </summary>
	public GameObject[] lockSpritesLevels01;
	public GameObject[] lockSpritesLevels02;
	public GameObject[] lockSpritesLevels03;

	/// <summary>
	/// Indexed with currentActiveMissionsPanel-1, so element 0 is mission panel 1.
	/// </summary>
	public GameObject[] MissionsPanels;

	int levelCounter;

	/// <summary>
	/// Read by Update on Escape: 1 quits, 2 returns to the menu, 3 returns to the levels list.
	/// </summary>
	int sceneCounter = 1;

	public UISlider rotationSenstivitySlider;

	public GameObject map01On;
	public GameObject map01Off;
	public GameObject map02On;
	public GameObject map02Off;
	/// <summary>
	/// Mirrors the "MapOn" key (1 on, 0 off) and decides which sprite pair mapSettingMethod shows
	/// next.
	/// </summary>
	bool mapIsOn = true;

	int currentActiveMissionsPanel = 1;


	/// <summary>
	/// Read only by callTheScene, which checks them in order 01 to 05 and takes the first true one;
	/// Start is the only place they are cleared.
	/// </summary>
	bool isFromStage01;
	bool isFromStage02;
	bool isFromStage03;
	bool isFromStage04;
	bool isFromStage05;

	string levelToLoad;


	public GameObject crossSettings;

	#region REGIONS
	
	/// <summary>
	/// Tells levelmethod that nextMethod or previousMethod has already set currentLevelClicked, so
	/// it must not parse the clicked button's name.
	/// </summary>
	bool isFromNextPreviousButtons;
	
	int currentLevelClicked;
	#endregion

	// Use this for initialization
	void Awake () {

		if( PlayerPrefs.HasKey("RotationSenstibity"))
		{
			// The saved value is ten times the slider value. For example, a stored 2.0 shows as
			// slider 0.2, and rotationSenstivitySliderMethod multiplies by 10 again when saving.
			rotationSenstivitySlider.value = PlayerPrefs.GetFloat("RotationSenstibity")/10;
		}
		else
		{
			// First run seeds 2.0, which the next line turns into a slider position of 0.2.
			PlayerPrefs.SetFloat("RotationSenstibity",20f/10);
			
			rotationSenstivitySlider.value = PlayerPrefs.GetFloat("RotationSenstibity")/10;
		}
		// When returning from gameplay, an AudioListener is added to the persistent sound object
		// and the flag is reset, so this happens once per return.
		if(GameController.isFromGamePlay)
		{
			GameObject.Find("SoundController").AddComponent<AudioListener>();
			
			GameController.isFromGamePlay = false;
		}

		// Restarts the menu music, which may have been stopped in gameplay by
		// changeBGClipforGamePlay.
		GameObject.Find("SoundController").GetComponent<SoundController>().changeBGClipforMenus();
	}

	void Start () {

		levelCounter = 0;

		sceneCounter = 1;
		
		moveSettingsPanelDown = true;
		
		currentRegionClicked = 0;

		currentLevelClicked = 0;
		setSoundSprites = true;

		currentActiveMissionsPanel = 1;

		isFromStage01 = false;
		isFromStage02 = false;
		isFromStage03 = false;
		isFromStage04 = false;
		isFromStage05 = false;

		isFromNextPreviousButtons = false;

		// Each key keeps its saved value or is seeded with 1, so level 1 of every stage starts
		// unlocked; lockLevelsMethod and the mission handlers read these exact key spellings.
		PlayerPrefs.SetInt("unloackedLevelsStage01", PlayerPrefs.HasKey("unloackedLevelsStage01")? PlayerPrefs.GetInt("unloackedLevelsStage01") : 1);
		PlayerPrefs.SetInt("unloackedLevelsStage02", PlayerPrefs.HasKey("unloackedLevelsStage02")? PlayerPrefs.GetInt("unloackedLevelsStage02") : 1);
		PlayerPrefs.SetInt("unloackedLevelsStage03", PlayerPrefs.HasKey("unloackedLevelsStage03")? PlayerPrefs.GetInt("unloackedLevelsStage03") : 1);

		// Must come after the seeding above, because it reads the unlocked counts.
		lockLevelsMethod();

		// A missing key, or any value other than 0, counts as map on, and the key is rewritten as
		// a clean 0 or 1.
		if (PlayerPrefs.HasKey("MapOn")) {
			
			if (PlayerPrefs.GetInt ("MapOn") == 0) {
				
				// The two maps show as opposite pairs. Map off shows map01Off and map02On; map on
				// shows map01On and map02Off.
				map01On.SetActive (false);
				
				map01Off.SetActive (true);
				
				map02On.SetActive (true);
				
				map02Off.SetActive (false);
				
				mapIsOn = false;
				
				PlayerPrefs.SetInt ("MapOn", 0);
				
			} else {
				
				map01On.SetActive (true);
				
				map01Off.SetActive (false);
				
				map02On.SetActive (false);
				
				map02Off.SetActive (true);
				
				mapIsOn = true;
				
				PlayerPrefs.SetInt ("MapOn", 1);
				
			}
			
		} else {
			
			map01On.SetActive (true);
			
			map01Off.SetActive (false);
			
			map02On.SetActive (false);
			
			map02Off.SetActive (true);
			
			mapIsOn = true;
			
			PlayerPrefs.SetInt ("MapOn", 1);
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// Escape acts according to the screen recorded in sceneCounter.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			
			switch(sceneCounter) 
			{
				
			case 1:
				GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
				Application.Quit();
				menuPanel.SetActive(false);
				break;
				
			case 2:
				GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
				backToMenuMethod();
				break;
			
			case 3:
				GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
				backToLevels();
				break;
			}
		}
	}

	public void yesMethod()
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		Application.Quit();
		
	}
	
	/// <summary>
	/// Cancels quitting: shows the menu again and resets sceneCounter so Escape means quit once
	/// more.
	/// </summary>
	public void noMethon()
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		menuPanel.SetActive(true);
		sceneCounter = 1;
		
	}
	
	public void playMethod() // opens levels panel
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		
		StartCoroutine(waitOnPlayButton());

		// Set at once, although the levels panel only appears after the 0.5 s wait in the
		// coroutine.
		sceneCounter = 2;
	}
	
	/// <summary>
	/// The logo and play button tween away first. After 0.5 s the levels panel, background, current
	/// mission panel and label tween in, so currentActiveMissionsPanel must be at least 1 here.
	/// </summary>
	IEnumerator waitOnPlayButton()
	{
		logo.GetComponent<TweenScale>().PlayForward();
		logo.GetComponent<TweenPosition>().PlayForward();

		playButton.GetComponent<TweenPosition>().PlayForward();
		playButton.GetComponent<TweenAlpha>().PlayForward();

		yield return new WaitForSeconds(0.5f);

		levelsPanel.SetActive(true);
		levelsPanel.GetComponent<TweenPosition>().PlayForward();

		levelsBG.GetComponent<TweenAlpha>().PlayForward();

		MissionsPanels[currentActiveMissionsPanel-1].SetActive(true);
		MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayForward();

		missionLabel.GetComponent<TweenAlpha>().PlayForward();
	}


	public void backToMenuMethod() // on back button level pannel
	{
		sceneCounter = 1;
		StartCoroutine(waitOnBackToMenuButton());

	}

	/// <summary>
	/// Waits 1 s before deactivating the levels panel, so its reverse tween can finish while
	/// visible; then the logo and play button tween back.
	/// </summary>
	IEnumerator waitOnBackToMenuButton()
	{
		levelsPanel.GetComponent<TweenPosition>().PlayReverse();

		levelsBG.GetComponent<TweenAlpha>().PlayReverse();

		MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayReverse();

		yield return new WaitForSeconds(1f);

		levelsPanel.SetActive(false);
		MissionsPanels[currentActiveMissionsPanel-1].SetActive(true);

		logo.GetComponent<TweenScale>().PlayReverse();
		logo.GetComponent<TweenPosition>().PlayReverse();

		playButton.GetComponent<TweenPosition>().PlayReverse();
		playButton.GetComponent<TweenAlpha>().PlayReverse();
	}

	public void backToLevels()
	{
		sceneCounter = 2;

		StartCoroutine(waitOnBackToLevels());
	}

	/// <summary>
	/// Slides the current mission panel out, hides it after 0.8 s, then slides the levels panel
	/// back in.
	/// </summary>
	IEnumerator waitOnBackToLevels()
	{
		MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayReverse();
		yield return new WaitForSeconds(0.8f);
		MissionsPanels[currentActiveMissionsPanel-1].SetActive(false);

		levelsPanel.SetActive(true);
		levelsPanel.GetComponent<TweenPosition>().PlayForward();
	}

	public void settingMethod() // on setting button from menu pannel
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

		// moveSettingsPanelDown true means the panel is closed, so this press opens it; each
		// coroutine flips the flag.
		if(moveSettingsPanelDown) // if button clicked then settings move to center
		{
			StartCoroutine(settingsMoveForward());
		}
		else // else reverse settings
		{
			StartCoroutine(settingsMoveReverse());
		}
	}

	/// <summary>
	/// Clears the logo and play button like waitOnPlayButton, then scales and fades the settings
	/// panel in. The flag flips only after the 0.5 s wait.
	/// </summary>
	IEnumerator settingsMoveForward()
	{
		logo.GetComponent<TweenScale>().PlayForward();
		logo.GetComponent<TweenPosition>().PlayForward();
		
		playButton.GetComponent<TweenPosition>().PlayForward();
		playButton.GetComponent<TweenAlpha>().PlayForward();
		
		yield return new WaitForSeconds(0.5f);

		settingsPanel.SetActive(true);
		
		settingsPanel.GetComponent<TweenScale>().PlayForward();
		settingsPanel.GetComponent<TweenAlpha>().PlayForward();

		moveSettingsPanelDown = false;
	}

	/// <summary>
	/// The flag is set back before the 0.8 s wait; the panel is deactivated only after its reverse
	/// tween has had time to run.
	/// </summary>
	IEnumerator settingsMoveReverse()
	{
		settingsPanel.GetComponent<TweenScale>().PlayReverse();
		settingsPanel.GetComponent<TweenAlpha>().PlayReverse();

		moveSettingsPanelDown = true;

		yield return new WaitForSeconds(0.8f);
		
		settingsPanel.SetActive(false);

		logo.GetComponent<TweenScale>().PlayReverse();
		logo.GetComponent<TweenPosition>().PlayReverse();
		
		playButton.GetComponent<TweenPosition>().PlayReverse();
		playButton.GetComponent<TweenAlpha>().PlayReverse();
	}

	/// <summary>
	/// Plays the click sound and opens the developer's store page in the external browser.
	/// </summary>
	public void moreGamesMethod()
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Allato");
	}

	/// <summary>
	/// A lock sprite is hidden only when the stored unlocked count is greater than i+1. For
	/// example, with a count of 3, indices 0 and 1 are hidden and index 2 and above are shown.
	/// </summary>
	void lockLevelsMethod()
	{
		// For stage 1 levels
		for(int i=0; i<lockSpritesLevels01.Length; i++)
		{
			lockSpritesLevels01[i].SetActive( PlayerPrefs.GetInt("unloackedLevelsStage01")>i+1?false:true );
		}

		// For stage 2 levels
		for(int i=0; i<lockSpritesLevels02.Length; i++)
		{
			lockSpritesLevels02[i].SetActive( PlayerPrefs.GetInt("unloackedLevelsStage02")>i+1?false:true );
		}

		// For stage 3 levels
		for(int i=0; i<lockSpritesLevels03.Length; i++)
		{
			lockSpritesLevels03[i].SetActive( PlayerPrefs.GetInt("unloackedLevelsStage03")>i+1?false:true );
		}
	}

	#region Levels

	/// <summary>
	/// For a button click, the button's name is parsed as the panel number, so a name such as "2"
	/// selects MissionsPanels[1]. int.Parse throws if the name is not an integer.
	/// </summary>
	public void levelmethod() // On level mission panels 01, 02, 03 before clicking missions button
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

		if (!isFromNextPreviousButtons) {
			
			currentLevelClicked = int.Parse (UIButton.current.name);

		}
		else
		{
			isFromNextPreviousButtons = false;
		}

		// Slides the old panel out only when the target changes; clicking the shown panel again
		// just replays its forward tween.
		if (currentActiveMissionsPanel != currentLevelClicked) {
			
			MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayReverse();
		}

		// Must be updated before the coroutine starts, because activeMissionsPanel reads it after
		// its 0.8 s wait.
		currentActiveMissionsPanel = currentLevelClicked;

		StartCoroutine(activeMissionsPanel());
	}

	/// <summary>
	/// The 0.8 s delay lets the outgoing panel's reverse tween run before the new one slides in.
	/// </summary>
	IEnumerator activeMissionsPanel()
	{
		yield return new WaitForSeconds(0.8f);
		
		MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayForward();
	}

	
	#endregion



	#region Level Missions methods

	/// <summary>
	/// The button name is the mission number. It is accepted only when it is no greater than the
	/// stage's unlocked count, so a count of 3 accepts missions 1 to 3 and ignores 4. Before
	/// loading, it saves currentLevel and marks only this stage's isFromStage key as 1.
	/// </summary>
	public void levelMissionsMethod01() // On level mission panels 01 clicking missions
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

		int currentMission = int.Parse(UIButton.current.name);

		if (currentMission <= PlayerPrefs.GetInt("unloackedLevelsStage01")) {

			PlayerPrefs.SetInt ("currentLevel", currentMission);

			isFromStage01 = true;
			
			PlayerPrefs.SetInt("isFromStage01", 1);
			
			PlayerPrefs.SetInt("isFromStage02", 0);
			
			PlayerPrefs.SetInt("isFromStage03", 0);

			PlayerPrefs.SetInt("isFromStage04", 0);

			PlayerPrefs.SetInt("isFromStage05", 0);

			StartCoroutine(callTheScene());
		}
	}

	/// <summary>
	/// Same flow as levelMissionsMethod01, checked against and marking stage 02.
	/// </summary>
	public void levelMissionsMethod02() // On level mission panels 02 clicking missions
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

		int currentMission = int.Parse(UIButton.current.name);
		
		if( currentMission <= PlayerPrefs.GetInt("unloackedLevelsStage02"))
		{
			
			PlayerPrefs.SetInt ("currentLevel", currentMission);

			isFromStage02 = true;
			
			PlayerPrefs.SetInt("isFromStage01", 0);
			
			PlayerPrefs.SetInt("isFromStage02", 1);
			
			PlayerPrefs.SetInt("isFromStage03", 0);

			PlayerPrefs.SetInt("isFromStage04", 0);

			PlayerPrefs.SetInt("isFromStage05", 0);
			
			StartCoroutine(callTheScene());
		}
	}

	/// <summary>
	/// Same flow as levelMissionsMethod01, checked against and marking stage 03.
	/// </summary>
	public void levelMissionsMethod03() // On level mission panels 03 clicking missions
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

		int currentMission = int.Parse(UIButton.current.name);
		
		if( currentMission <= PlayerPrefs.GetInt("unloackedLevelsStage03"))
		{
			
			PlayerPrefs.SetInt ("currentLevel", currentMission);

			isFromStage03 = true;
			
			PlayerPrefs.SetInt("isFromStage01", 0);
			
			PlayerPrefs.SetInt("isFromStage02", 0);
			
			PlayerPrefs.SetInt("isFromStage03", 1);

			PlayerPrefs.SetInt("isFromStage04", 0);

			PlayerPrefs.SetInt("isFromStage05", 0);
			
			StartCoroutine(callTheScene());
		}

	}

	/// <summary>
	/// Same flow as levelMissionsMethod01, keyed to stage 04.
	/// </summary>
	public void levelMissionsMethod04() // On level mission panels 04 clicking missions
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		
		int currentMission = int.Parse(UIButton.current.name);
		
		if( currentMission <= PlayerPrefs.GetInt("unloackedLevelsStage04"))
		{
			
			PlayerPrefs.SetInt ("currentLevel", currentMission);
			
			isFromStage04 = true;
			
			PlayerPrefs.SetInt("isFromStage01", 0);
			
			PlayerPrefs.SetInt("isFromStage02", 0);
			
			PlayerPrefs.SetInt("isFromStage03", 0);
			
			PlayerPrefs.SetInt("isFromStage04", 1);
			
			PlayerPrefs.SetInt("isFromStage05", 0);
			
			StartCoroutine(callTheScene());
		}
		
	}

	/// <summary>
	/// Same flow as levelMissionsMethod01, keyed to stage 05.
	/// </summary>
	public void levelMissionsMethod05() // On level mission panels 05 clicking missions
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();
		
		int currentMission = int.Parse(UIButton.current.name);
		
		if( currentMission <= PlayerPrefs.GetInt("unloackedLevelsStage05"))
		{
			
			PlayerPrefs.SetInt ("currentLevel", currentMission);
			
			isFromStage05 = true;
			
			PlayerPrefs.SetInt("isFromStage01", 0);
			
			PlayerPrefs.SetInt("isFromStage02", 0);
			
			PlayerPrefs.SetInt("isFromStage03", 0);
			
			PlayerPrefs.SetInt("isFromStage04", 0);
			
			PlayerPrefs.SetInt("isFromStage05", 1);
			
			StartCoroutine(callTheScene());
		}
		
	}

	/// <summary>
	/// Reverses the level tweens and waits 1 s. It then hides the menu panels, shows the loading
	/// panel and loads the scene chosen by the first true isFromStage flag.
	/// </summary>
	IEnumerator callTheScene()
	{
		levelsPanel.GetComponent<TweenPosition>().PlayReverse();
		
		levelsBG.GetComponent<TweenAlpha>().PlayReverse();
		
		MissionsPanels[currentActiveMissionsPanel-1].GetComponent<TweenPosition>().PlayReverse();

		yield return new WaitForSeconds(1f);

		levelsPanel.SetActive(false);
		
		menuPanel.SetActive(false);

		loadingPanel.SetActive(true);

		if (isFromStage01) {
			
			levelToLoad = "GamePlayRegion01";

		} else if (isFromStage02) {
			
			levelToLoad = "GamePlayRegion02";

		} else if (isFromStage03) {
			
			levelToLoad = "GamePlayRegion03";
		
		} else if (isFromStage04) {
			
			levelToLoad = "GamePlayRegion04";
			
		} else if (isFromStage05) {
			
			levelToLoad = "GamePlayRegion05";
			
		}

		// Yields until the asynchronous scene load completes.
		yield return Application.LoadLevelAsync(levelToLoad);

	}

	/// <summary>
	/// The scroll view snaps to x targets -242, -725 and -1210 for pages 1 to 3, each matched
	/// within ±2 units. For example, a target of -242 becomes -725 and mission panel 2 is selected.
	/// Re-enabling SpringPanel makes it animate to the new target. On the last page nothing
	/// happens.
	/// </summary>
	public void nextMethod()
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		
		if (levelsScrollView.GetComponent<SpringPanel> ().target.x <= -240f && levelsScrollView.GetComponent<SpringPanel> ().target.x >= -244f) {
			
			levelsScrollView.GetComponent<SpringPanel>().target.x = -725f;
			
			levelsScrollView.GetComponent<SpringPanel>().enabled = true;

			// Set together with currentLevelClicked before calling levelmethod, so levelmethod
			// uses the page number instead of UIButton.current's name.
			isFromNextPreviousButtons = true;

			currentLevelClicked = 2;
			
			levelmethod ();

		} else if (levelsScrollView.GetComponent<SpringPanel> ().target.x <= -723f && levelsScrollView.GetComponent<SpringPanel> ().target.x >= -727f) {
			
			levelsScrollView.GetComponent<SpringPanel>().target.x = -1210f;
			
			levelsScrollView.GetComponent<SpringPanel>().enabled = true;

			isFromNextPreviousButtons = true;

			currentLevelClicked = 3;

			levelmethod ();
			
		}
		
	}
	
	/// <summary>
	/// Mirror of nextMethod: -1210 goes to -725 (panel 2) and -725 goes to -242 (panel 1); on the
	/// first page nothing happens.
	/// </summary>
	public void previousMethod()
	{
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonBulletSound();
		
		if (levelsScrollView.GetComponent<SpringPanel> ().target.x <= -1208f && levelsScrollView.GetComponent<SpringPanel> ().target.x >= -1212f) {
			
			levelsScrollView.GetComponent<SpringPanel>().target.x = -725f;
			
			levelsScrollView.GetComponent<SpringPanel>().enabled = true;

			currentLevelClicked = 2;

			isFromNextPreviousButtons = true;
			
			levelmethod ();
			
		} else if (levelsScrollView.GetComponent<SpringPanel> ().target.x <= -723f && levelsScrollView.GetComponent<SpringPanel> ().target.x >= -727f) {
			
			levelsScrollView.GetComponent<SpringPanel>().target.x = -242f;
			
			levelsScrollView.GetComponent<SpringPanel>().enabled = true;

			currentLevelClicked = 1;

			isFromNextPreviousButtons = true;
			
			levelmethod ();
		}
	}

	#endregion



	#region Settings Methods

	public void backToRegionMethod()
	{
		
		GameObject.Find("SoundController").GetComponent<SoundController>().playButtonsSound();

		// Slides the UI camera root from x 4000 to x 2000.
		tweenPanel(4000, 2000);


	}

	public void rotationSenstivitySliderMethod() {
		
		PlayerPrefs.SetFloat("RotationSenstibity", rotationSenstivitySlider.value * 10);

	}

	/// <summary>
	/// Adds a fresh TweenPosition on each call, plays it from fromX to toX along the x axis, and
	/// destroys the component after 1 s.
	/// </summary>
	void tweenPanel(float fromX, float toX)
	{
		cameraUI.AddComponent<TweenPosition>();
		cameraUI.GetComponent<TweenPosition>().from = new Vector3(fromX, 0f, 0f);
		cameraUI.GetComponent<TweenPosition>().to = new Vector3(toX, 0, 0);
		cameraUI.GetComponent<TweenPosition>().PlayForward();
		
		Destroy(cameraUI.GetComponent<TweenPosition>(), 1);
	}

	/// <summary>
	/// Adds a temporary TweenAlpha, then waitAndDeactivate removes it after 1 s and applies
	/// setActive to the object.
	/// </summary>
	void tweenAlpha(GameObject tweenGameobject, float fromValue, float toValue, bool setActive)
	{
		tweenGameobject.AddComponent<TweenAlpha>();
		tweenGameobject.GetComponent<TweenAlpha>().from = fromValue;
		tweenGameobject.GetComponent<TweenAlpha>().to = toValue;
		tweenGameobject.GetComponent<TweenAlpha>().PlayForward();

		StartCoroutine(waitAndDeactivate(tweenGameobject, setActive));
	}

	IEnumerator waitAndDeactivate(GameObject GO,bool setActive)
	{
		yield return new WaitForSeconds(1);
		
		Destroy(GO.GetComponent<TweenAlpha>());
		
		GO.SetActive(setActive);
	}

	void OnDestroy()
	{
		setSoundSprites = false;
	}



	#region map setting

	/// <summary>
	/// Swaps the visible sprite pair, flips mapIsOn and saves the new state as 0 or 1 under
	/// "MapOn".
	/// </summary>
	public void mapSettingMethod()
	{
		
		if (mapIsOn) {
			
			map01On.SetActive (false);
			
			map01Off.SetActive (true);
			
			map02On.SetActive (true);
			
			map02Off.SetActive (false);
			
			mapIsOn = false;
			
			PlayerPrefs.SetInt ("MapOn", 0);
			
		} else {
			
			map01On.SetActive (true);
			
			map01Off.SetActive (false);
			
			map02On.SetActive (false);
			
			map02Off.SetActive (true);
			
			mapIsOn = true;
			
			PlayerPrefs.SetInt ("MapOn", 1);
			
		}
	}

	#endregion

	/// <summary>
	/// Opens the same page as moreGamesMethod, but without the click sound.
	/// </summary>
	public void moreGameMethod()
	{
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Allato");
		
	}
	
	/// <summary>
	/// Opens this game's store listing.
	/// </summary>
	public void rateUsMethod()
	{
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.allato.elite.commando");
	}
	#endregion
}
