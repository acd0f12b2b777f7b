/*
 * Drives the menu only through Program.LoadMenu and Program.Command and judges it by what it
 * leaves behind: scene objects looked up by name, values read back through PlayerPrefs, and the
 * Audio, OpenURL, LoadLevelAsync and Quit lines printed to the console. Start reloads the scene,
 * while Type sends further commands into the scene already loaded. Times in the tests count one
 * frame for each press, key or slider command, plus the frames of each wait.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the menu scene as the example does, from empty PlayerPrefs of its own, and types
// the example's commands.
public class MenuTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test. Changing the
	/// current directory moves the relative PlayerPrefs.txt path into an empty folder.
	/// isFromGamePlay is static and LoadMenu never resets it, so it is cleared here.
	/// </summary>
	public MenuTests () {
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		GameController.isFromGamePlay = false;
	}

	/// <summary>
	/// Console goes to a fresh writer for these commands only, so the returned text holds nothing
	/// printed before them.
	/// </summary>
	static string Type (params string[] lines) {
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (var line in lines)
			Program.Command(line);
		return output.ToString();
	}

	/// <summary>
	/// LoadMenu's Awake and Start output comes first. Type then switches Console to its own writer,
	/// so the two parts never overlap.
	/// </summary>
	static string Start (params string[] lines) {
		var output = new StringWriter();
		Console.SetOut(output);
		Program.LoadMenu();
		return output + Type(lines);
	}

	/// <summary>
	/// This is null when no MenuController is left in the scene, as after a level load has
	/// destroyed the menu.
	/// </summary>
	static MenuController Menu { get { return GameObject.scene.SelectMany(gameObject => gameObject.GetComponents<MenuController>()).FirstOrDefault(); } }

	/// <summary>
	/// Find matches active objects only.
	/// </summary>
	static GameObject SoundObject { get { return GameObject.Find("SoundController"); } }

	static float X (string name) {
		return GameObject.Find(name).transform.localPosition.x;
	}

	/// <summary>
	/// Sound on means enableSound is 1, neither AudioSource is muted, SoundOn sits at x 0 and
	/// SoundOff at -3000; sound off flips all four. Volume is compared to 3 decimal places.
	/// </summary>
	static void AssertSound (bool on, float volume) {
		Assert.Equal(on ? 1 : 0, PlayerPrefs.GetInt("enableSound"));
		Assert.All(SoundObject.GetComponents<AudioSource>(), source => { Assert.Equal(!on, source.mute); Assert.Equal(volume, source.volume, 3); });
		Assert.Equal(on ? 0 : -3000, X("SoundOn"));
		Assert.Equal(on ? -3000 : 0, X("SoundOff"));
	}

	/// <summary>
	/// Map on shows map01On and map02Off and hides the other two; map off flips each one.
	/// </summary>
	static void AssertMap (bool on) {
		Assert.Equal(new[] { on, !on, !on, on }, new[] { Menu.map01On, Menu.map01Off, Menu.map02On, Menu.map02Off }.Select(sprite => sprite.activeSelf));
	}

	[Fact]
	public void FirstStartSavesTheDefaults () {
		string output = Start();
		Assert.Equal(0.2f, Menu.rotationSenstivitySlider.value, 3);
		// The sensitivity saved is ten times the slider value, so the slider's 0.2 is stored as 2.
		Assert.Equal(2f, PlayerPrefs.GetFloat("RotationSenstibity"));
		Assert.All(new[] { "01", "02", "03" }, stage => Assert.Equal(1, PlayerPrefs.GetInt("unloackedLevelsStage" + stage)));
		Assert.All(Menu.lockSpritesLevels01.Concat(Menu.lockSpritesLevels02).Concat(Menu.lockSpritesLevels03), sprite => Assert.True(sprite.activeSelf));
		Assert.Equal(1, PlayerPrefs.GetInt("MapOn"));
		AssertMap(true);
		AssertSound(true, 1);
		// Only the last line starting with Audio is checked, so the menu music has to be the final
		// sound of the menu's start.
		Assert.EndsWith("Audio plays menuBGClip (volume 1, mute False)", output.Split('\n').Last(line => line.StartsWith("Audio")));
	}

	[Fact]
	public void SoundButtonFlipsTheSound () {
		// PlayerPrefs outlive a Start, so the second scene begins with sound off and the press
		// turns it back on. Two presses in one scene end where they began.
		Start("press soundMethod");
		AssertSound(false, 1);
		Start("press soundMethod");
		AssertSound(true, 1);
		Type("press soundMethod", "press soundMethod");
		AssertSound(true, 1);
	}

	[Fact]
	public void PlayButtonPlaysTheBulletSound () {
		Assert.Contains("Audio plays once startButtonBulletClip", Start("press playMethod"));
	}

	[Fact]
	public void LoadingScreenLoadsItsLevel () {
		string output = Start("loading GamePlayRegion02");
		// LoadLevelAsync is printed during Loading's Start. The same command's frame then ends the
		// load, which resumes Loading and lets FinishLoading destroy the unkept Loading object.
		Assert.True(output.IndexOf("LoadLevelAsync GamePlayRegion02") < output.IndexOf("Loading complete"));
		Assert.DoesNotContain("Loading", GameObject.scene.Select(gameObject => gameObject.name));
	}

	[Fact]
	public void SavedSettingsSurviveARestart () {
		Start("press mapSettingMethod", "press soundMethod", "slider sound 0.4", "slider rotation 0.35");
		// With stage 01 at 3, the first two lock sprites are hidden and the other three stay
		// shown.
		PlayerPrefs.SetInt("unloackedLevelsStage01", 3);
		Start();
		AssertMap(false);
		AssertSound(false, 0.4f);
		Assert.Equal(0.35f, Menu.rotationSenstivitySlider.value, 3);
		Assert.Equal(new[] { false, false, true, true, true }, Menu.lockSpritesLevels01.Select(sprite => sprite.activeSelf));
	}

	[Fact]
	public void PlayOpensTheLevelsAndEscapeGoesBack () {
		// The press frame plus 20 waited frames bring the clock to 0.42 s, and the levels panel is
		// still hidden. By 0.52 s it is shown.
		Start("press playMethod", "wait 0.4");
		Assert.False(Menu.levelsPanel.activeSelf);
		Type("wait 0.1");
		Assert.True(Menu.levelsPanel.activeSelf);
		Assert.Equal(Direction.Forward, Menu.MissionsPanels[0].GetComponent<TweenPosition>().direction);
		Assert.Equal(0, Menu.MissionsPanels[0].transform.localPosition.y);
		// The key frame plus 0.9 s leaves the panel shown at 0.92 s; it is hidden by 1.02 s.
		Type("key escape", "wait 0.9");
		Assert.True(Menu.levelsPanel.activeSelf);
		Type("wait 0.1");
		Assert.False(Menu.levelsPanel.activeSelf);
		Assert.Equal(Direction.Reverse, Menu.logo.GetComponent<TweenScale>().direction);
		Assert.Equal(Direction.Reverse, Menu.playButton.GetComponent<TweenAlpha>().direction);
		Type("press backToLevels", "wait 0.8");
		Assert.True(Menu.levelsPanel.activeSelf);
		Type("press backToMenuMethod", "wait 1");
		// From the main menu, escape prints Quit and sets quitting, which would end Run's read
		// loop.
		Assert.Contains("Quit", Type("key escape"));
		Assert.True(Application.quitting);
	}

	[Fact]
	public void QuitDialogQuitsOrShowsTheMenu () {
		Start();
		// The menu panel is hidden by hand before the press, so the test can see the no handler
		// show it again.
		Menu.menuPanel.SetActive(false);
		Assert.DoesNotContain("Quit", Type("press noMethon"));
		Assert.True(Menu.menuPanel.activeSelf);
		Assert.Contains("Quit", Type("press yesMethod"));
	}

	[Fact]
	public void RegionsSwitchTheMissionsPanels () {
		// Button name 2 chooses region 2. By 0.72 s panel 1 has played in reverse and panel 2 has
		// not played yet; by 0.82 s panel 2 has played forward.
		Start("press levelmethod 2", "wait 0.7");
		Assert.Equal(Direction.Reverse, Menu.MissionsPanels[0].GetComponent<TweenPosition>().direction);
		Assert.Equal(Direction.None, Menu.MissionsPanels[1].GetComponent<TweenPosition>().direction);
		Type("wait 0.1");
		Assert.Equal(Direction.Forward, Menu.MissionsPanels[1].GetComponent<TweenPosition>().direction);

		Start();
		var spring = Menu.levelsScrollView.GetComponent<SpringPanel>();
		// Each step holds the command, the spring target x and the region expected on screen. next
		// stops at region 3 (-1210) and previous at region 1 (-242), and exactly one missions
		// panel sits at y 0 after every step.
		foreach (var step in new[] { ("next", -725f, 2), ("next", -1210f, 3), ("next", -1210f, 3), ("previous", -725f, 2), ("previous", -242f, 1), ("previous", -242f, 1) }) {
			Type("press " + step.Item1 + "Method", "wait 0.8");
			Assert.Equal(step.Item2, spring.target.x);
			Assert.Equal(0, Menu.MissionsPanels[step.Item3 - 1].transform.localPosition.y);
			Assert.Single(Menu.MissionsPanels, panel => panel.transform.localPosition.y == 0);
		}
	}

	[Fact]
	public void UnlockedMissionLoadsItsRegion () {
		// On a first start each stage unlocks only mission 1, so mission 2 saves nothing and
		// starts no load.
		string output = Start("press levelMissionsMethod02 2", "wait 1");
		Assert.False(PlayerPrefs.HasKey("currentLevel"));
		Assert.DoesNotContain("LoadLevelAsync", output);

		// Mission 1 of region 2 saves currentLevel 1 and isFromStage02 1. The load has not begun
		// 0.92 s after the press.
		Type("press levelMissionsMethod02 1", "wait 0.9");
		Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal(new[] { 0, 1, 0, 0, 0 }, Enumerable.Range(1, 5).Select(region => PlayerPrefs.GetInt("isFromStage0" + region)));
		Assert.True(MenuController.setSoundSprites && Menu.menuPanel.activeSelf);
		// The controller is held here because Menu turns null once the load finishes within the
		// same frame.
		var menu = Menu;
		Assert.Contains("LoadLevelAsync GamePlayRegion02", Type("wait 0.1"));
		Assert.True(!menu.levelsPanel.activeSelf && !menu.menuPanel.activeSelf && menu.loadingPanel.activeSelf);
		Assert.Null(Menu);
		Assert.False(MenuController.setSoundSprites);
		// Only objects marked by DontDestroyOnLoad survive FinishLoading, so the sound object must
		// have been kept.
		Assert.NotNull(SoundObject);

		foreach (int region in new[] { 1, 3, 4, 5 }) {
			PlayerPrefs.SetInt("unloackedLevelsStage0" + region, 1);
			Assert.Contains("LoadLevelAsync GamePlayRegion0" + region, Start("press levelMissionsMethod0" + region + " 1", "wait 1.1"));
		}
	}

	[Fact]
	public void SettingsPanelOpensAndCloses () {
		Start("press settingMethod", "wait 0.5");
		Assert.True(Menu.settingsPanel.activeSelf);
		// Closing plays the scale tween in reverse. The panel is still active 0.72 s after the
		// second press and hidden by 0.82 s.
		Type("press settingMethod", "wait 0.7");
		Assert.Equal(Direction.Reverse, Menu.settingsPanel.GetComponent<TweenScale>().direction);
		Assert.True(Menu.settingsPanel.activeSelf);
		Type("wait 0.1");
		Assert.False(Menu.settingsPanel.activeSelf);
	}

	[Fact]
	public void SlidersStoreTheirValues () {
		Start("slider rotation 0.35", "slider sound 0.5");
		Assert.Equal(3.5f, PlayerPrefs.GetFloat("RotationSenstibity"), 3);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SoundVolume"));
		AssertSound(true, 0.5f);
		Assert.Contains("Audio plays once buttonClip (volume 0.5,", Type("press settingMethod"));
		// Button clicks play at the slider volume (0.5), and the enemy fire sound at half of it
		// (0.25).
		Assert.Contains("Audio plays once enemyFireClip (volume 0.25,", Type("press playEnemyFireSound"));
	}

	[Fact]
	public void MapSwitchHoldsOverARestart () {
		Start("press mapSettingMethod");
		Assert.Equal(0, PlayerPrefs.GetInt("MapOn"));
		Start();
		AssertMap(false);
		Type("press mapSettingMethod");
		Assert.Equal(1, PlayerPrefs.GetInt("MapOn"));
		AssertMap(true);
	}

	[Fact]
	public void StoreLinksOpenTheirPages () {
		Start();
		// Only moreGamesMethod plays the button clip before opening its page.
		Assert.Equal("Audio plays once buttonClip (volume 1, mute False)\nOpenURL https://play.google.com/store/apps/developer?id=Allato\n", Type("press moreGamesMethod"));
		Assert.Equal("OpenURL https://play.google.com/store/apps/developer?id=Allato\n", Type("press moreGameMethod"));
		Assert.Equal("OpenURL https://play.google.com/store/apps/details?id=com.allato.elite.commando\n", Type("press rateUsMethod"));
	}

	[Fact]
	public void BackToRegionTweensTheCamera () {
		Start("press backToRegionMethod");
		var tween = Menu.cameraUI.GetComponent<TweenPosition>();
		// The press adds a TweenPosition to cameraUI, moving x from 4000 to 2000, and the test
		// expects that component to be gone within 1 s.
		Assert.Equal((4000f, 2000f, Direction.Forward), (tween.from.x, tween.to.x, tween.direction));
		Type("wait 1");
		Assert.Null(Menu.cameraUI.GetComponent<TweenPosition>());
	}

	[Fact]
	public void ReturnFromGamePlayAddsAListener () {
		// The flag is set before LoadMenu. The menu is expected to add an AudioListener and clear
		// the flag, so the following Start adds none.
		GameController.isFromGamePlay = true;
		Start();
		Assert.NotNull(SoundObject.GetComponent<AudioListener>());
		Assert.False(GameController.isFromGamePlay);
		Start();
		Assert.Null(SoundObject.GetComponent<AudioListener>());
	}

	[Fact]
	public void MusicAndEffectsPlay () {
		Start();
		Assert.StartsWith("Audio stops menuBGClip", Type("press changeBGClipforGamePlay"));
		Assert.EndsWith("Audio plays menuBGClip (volume 1, mute False)\n", Type("press changeBGClipforMenus"));
		Assert.Equal("Audio plays once enemyFireClip (volume 0.5, mute False)\n", Type("press playEnemyFireSound"));
	}

	[Fact]
	public void SoundTextTogglesOnAndOff () {
		Start("click sound-text");
		// MenuScript.vol is static and LoadMenu does not reset it, so the text and the flag are
		// checked together after each click.
		Assert.Equal(("OFF", false), (GameObject.Find("soundText").GetComponent<TextMesh>().text, MenuScript.vol));
		Type("click sound-text");
		Assert.Equal(("ON", true), (GameObject.Find("soundText").GetComponent<TextMesh>().text, MenuScript.vol));
	}
}
