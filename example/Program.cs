// Does Unity's part for the game's scripts: loads the menu scene, made in code (engine scenes are
// not written, and art is no more than a name), runs the lifecycle and the frames, and reads the
// player's input a typed line at a time.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each command is parsed in Execute, which sets one frame's input or calls a handler and then runs
/// a single Frame. Update and coroutines therefore see each command in the frame right after it.
/// </summary>
public class Program {

	/// <summary>
	/// wait counts whole frames of this length, so "wait 0.4" runs 20 frames.
	/// </summary>
	const float frameSeconds = 0.02f;

	public static void Main () {
		Run(Console.In);
	}

	public static void Run (TextReader input) {
		LoadMenu();
		string line;
		// quitting is tested before each read, so no line is run after Application.Quit.
		while (!Application.quitting && (line = input.ReadLine()) != null)
			Command(line);
	}

	public static void LoadMenu () {
		// All static engine state is cleared first, so a second call restarts the menu from
		// nothing. The PlayerPrefs file and the game's own static fields are left as they are.
		GameObject.scene.Clear();
		Coroutine.running.Clear();
		Coroutine.time = 0;
		Application.quitting = false;

		var soundObject = new GameObject("SoundController");
		var sound = soundObject.Attach<SoundController>();
		sound.bgSoundSource = soundObject.Attach<AudioSource>();
		sound.buttonSource = soundObject.Attach<AudioSource>();
		sound.menuBGClip = new AudioClip { name = "menuBGClip" };
		sound.buttonClip = new AudioClip { name = "buttonClip" };
		sound.startButtonBulletClip = new AudioClip { name = "startButtonBulletClip" };
		sound.enemyFireClip = new AudioClip { name = "enemyFireClip" };
		sound.soundSlider = new GameObject("soundSlider").Attach<UISlider>();
		// These two have no components; they are found by name, and the tests expect one at x 0
		// and the other at -3000.
		new GameObject("SoundOn");
		new GameObject("SoundOff");

		var menu = new GameObject("MenuController").Attach<MenuController>();
		menu.cameraUI = new GameObject("cameraUI");
		menu.soundController = soundObject;
		menu.menuPanel = new GameObject("menuPanel");
		// Hidden panels are made inactive, so Find skips them and Frame sends their behaviours no
		// Update until they are activated.
		menu.settingsPanel = Make<TweenScale>("settingsPanel", false);
		menu.settingsPanel.Attach<TweenAlpha>();
		menu.levelsPanel = Make<TweenPosition>("levelsPanel", false);
		menu.loadingPanel = Make<UISprite>("loadingPanel", false);
		menu.logo = Make<TweenScale>("logo", true);
		menu.logo.Attach<TweenPosition>();
		menu.playButton = Make<TweenPosition>("playButton", true);
		menu.playButton.Attach<TweenAlpha>();
		menu.levelsBG = Make<TweenAlpha>("levelsBG", true);
		menu.missionLabel = Make<TweenAlpha>("missionLabel", true);
		menu.levelsScrollView = new GameObject("levelsScrollView").Attach<UIScrollView>();
		// The spring starts at x -242, the first region's stop.
		menu.levelsScrollView.gameObject.Attach<SpringPanel>().target = new Vector3(-242, 0, 0);
		menu.lockSpritesLevels01 = Sprites("lock01_", 5);
		menu.lockSpritesLevels02 = Sprites("lock02_", 5);
		menu.lockSpritesLevels03 = Sprites("lock03_", 5);
		// Index 0 holds MissionsPanel01, for region 1.
		menu.MissionsPanels = Enumerable.Range(1, 5).Select(region => Make<TweenPosition>("MissionsPanel0" + region, true)).ToArray();
		foreach (var panel in menu.MissionsPanels) {
			// Out of sight until its tween plays forward.
			panel.GetComponent<TweenPosition>().from = panel.transform.localPosition = new Vector3(0, -3000, 0);
		}
		menu.map01On = Make<UISprite>("map01On", true);
		menu.map01Off = Make<UISprite>("map01Off", true);
		menu.map02On = Make<UISprite>("map02On", true);
		menu.map02Off = Make<UISprite>("map02Off", true);
		menu.rotationSenstivitySlider = new GameObject("rotationSlider").Attach<UISlider>();

		var soundText = new GameObject("soundText");
		soundText.Attach<SoundOnOff>().soundtext = soundText.Attach<TextMesh>();
		soundText.GetComponent<TextMesh>().text = "ON";

		// Components are gathered only after the whole scene is built, and every Awake runs before
		// any Start. Components attached during these calls are not in the array and get neither
		// message here.
		var components = GameObject.scene.SelectMany(gameObject => gameObject.components).ToArray();
		foreach (var component in components)
			component.SendMessage("Awake");
		foreach (var component in components)
			Start(component);
	}

	static GameObject Make<T> (string name, bool active) where T : Component, new() {
		var gameObject = new GameObject(name);
		gameObject.Attach<T>();
		gameObject.SetActive(active);
		return gameObject;
	}

	static GameObject[] Sprites (string name, int count) {
		return Enumerable.Range(1, count).Select(number => Make<UISprite>(name + number, true)).ToArray();
	}

	/// <summary>
	/// Calling an IEnumerator Start returns its iterator without running the body, and
	/// StartCoroutine then runs it up to its first yield at once. A void Start has already run and
	/// gives null.
	/// </summary>
	static void Start (Component component) {
		var routine = component.SendMessage("Start") as IEnumerator;
		if (routine != null)
			((MonoBehaviour)component).StartCoroutine(routine);
	}

	/// <summary>
	/// The order matters. The clock moves first, then Update goes to enabled behaviours on active
	/// objects, taken as a snapshot. Coroutines due by the new time resume, and a pending level
	/// load finishes. Input is cleared last, so both Update and coroutines see it.
	/// </summary>
	static void Frame () {
		Coroutine.time += frameSeconds;
		foreach (var behaviour in GameObject.scene.Where(gameObject => gameObject.activeSelf).SelectMany(gameObject => gameObject.GetComponents<MonoBehaviour>()).ToArray())
			if (behaviour.enabled)
				behaviour.SendMessage("Update");
		Coroutine.Step();
		Application.FinishLoading();
		Input.keyDown = null;
		Input.mouseButtonDown = false;
	}

	public static void Command (string line) {
		try {
			// GetBaseException unwraps the TargetInvocationException that reflection wraps around
			// a handler's error. A failing command skips its Frame.
			Execute(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		} catch (Exception e) {
			// As in Unity, an error is logged and the frames go on.
			Console.WriteLine("Error: " + e.GetBaseException().Message);
		}
	}

	static void Execute (string[] words) {
		// An empty line gives null and falls to default. A when guard that fails also falls to
		// default, but a missing second word throws and is caught in Command.
		switch (words.FirstOrDefault()) {
		case "press":
			// The button name defaults to the handler's name, so "press levelmethod 2" clicks a
			// button named 2.
			Press(words[1], words.Length > 2 ? words[2] : words[1]);
			break;
		case "key" when words[1] == "escape":
			Input.keyDown = KeyCode.Escape;
			break;
		case "slider" when words[1] == "rotation" || words[1] == "sound":
			// The value is set before the handler runs, so "slider sound 0.4" leaves soundSlider
			// at 0.4 when soundSliderMethod reads it.
			GameObject.Find(words[1] + "Slider").GetComponent<UISlider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
			Press(words[1] == "rotation" ? "rotationSenstivitySliderMethod" : "soundSliderMethod", words[1] + "Slider");
			break;
		case "click" when words[1] == "sound-text":
			// The flag is set before OnMouseOver, so GetMouseButtonDown(0) is true during that
			// call; Frame clears it afterwards.
			Input.mouseButtonDown = true;
			GameObject.Find("soundText").GetComponent<SoundOnOff>().SendMessage("OnMouseOver");
			break;
		case "wait":
			// The 0.0001 margin absorbs float drift in waited, so "wait 0.1" runs 5 frames and not
			// 6. wait returns without the extra Frame.
			for (float waited = 0; waited + 0.0001f < float.Parse(words[1], CultureInfo.InvariantCulture); waited += frameSeconds)
				Frame();
			return;
		case "loading":
			// Attach sends no Awake, so only Start runs, with levelToLoad already set.
			var loading = new GameObject("Loading").Attach<Loading>();
			loading.levelToLoad = words[1];
			Start(loading);
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("Unknown command: " + string.Join(" ", words));
			return;
		}
		Frame();
	}

	// A click on an NGUI button whose On Click calls that public method of MenuController or SoundController.
	static void Press (string handler, string button) {
		// The first MenuController or SoundController in scene order that declares a public
		// parameterless method of this name wins. A UIButton named after the button is current
		// during the call and is destroyed afterwards.
		foreach (var script in GameObject.scene.SelectMany(gameObject => gameObject.components).Where(component => component is MenuController || component is SoundController).ToArray()) {
			var method = script.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
			if (method != null) {
				var buttonObject = new GameObject(button);
				UIButton.current = buttonObject.Attach<UIButton>();
				method.Invoke(script, null);
				UnityEngine.Object.Destroy(buttonObject);
				return;
			}
		}
		Console.WriteLine("Unknown handler: " + handler);
	}

	static void Show () {
		foreach (var gameObject in GameObject.scene.Where(gameObject => gameObject.activeSelf)) {
			// For each component this prints a tween's last direction, a slider's value or a text
			// mesh's text. The PlayerPrefs file then follows as it is.
			Console.WriteLine(gameObject.name + " " + gameObject.transform.localPosition + string.Concat(gameObject.components.Select(component =>
				component is UITweener ? " " + component.GetType().Name + " " + ((UITweener)component).direction
				: component is UISlider ? " value " + ((UISlider)component).value.ToString(CultureInfo.InvariantCulture)
				: component is TextMesh ? " text " + ((TextMesh)component).text : "")));
		}
		if (File.Exists(PlayerPrefs.file))
			Console.Write(File.ReadAllText(PlayerPrefs.file));
	}
}
