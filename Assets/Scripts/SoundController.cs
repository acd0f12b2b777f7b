/*
 * Keeps one audio object alive across scenes. On Start it seeds the "enableSound" and
 * "SoundVolume" prefs, starts looping menu music, and applies mute and volume to every AudioSource
 * on the object named "SoundController". The mute state is saved in "enableSound". Each frame,
 * Update moves the SoundOn and SoundOff indicators on screen (x 0) or off screen (x -3000) to
 * match it. Click and effect sounds go through buttonSource via PlayOneShot at the saved volume.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	UISprite soundSprite;

	public AudioSource bgSoundSource;
	public AudioSource buttonSource;
	
	public AudioClip menuBGClip;
	public AudioClip buttonClip;
	public AudioClip startButtonBulletClip;
	public AudioClip enemyFireClip;

	bool toggleSoundOn;

	public UISlider soundSlider;

	// Use this for initialization
	void Start () {
		
		// A missing "sample" key reads as 0, so on first launch sound is forced on and "sample"
		// marks that seeding as done.
		if(PlayerPrefs.GetInt("sample") == 0)
		{
			PlayerPrefs.SetInt("enableSound" , 1);
			PlayerPrefs.SetInt("sample" , 1);
		}
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Keeps this object across scene loads, which is why MenuController can find it by name
		// after gameplay.
		DontDestroyOnLoad(gameObject);

		bgSoundSource.clip = menuBGClip;
		bgSoundSource.loop = true;

		buttonSource.clip = buttonClip;

		bgSoundSource.volume = 1f;
		buttonSource.volume = 1f;

		bgSoundSource.Play();

		if(PlayerPrefs.HasKey("enableSound"))
		{
			Debug.Log("if called");

			if( PlayerPrefs.GetInt("enableSound") == 1)
			{
				Debug.Log("if if called");

				PlayerPrefs.SetInt("enableSound", 1);
				
				toggleSoundOn = true;
				
				turnAudioSourcesOn();

				// SoundOn is placed at the local origin and SoundOff is parked at x -3000, off
				// screen; the else branch swaps them.
				GameObject.Find("SoundOn").transform.localPosition = new Vector3( 0, 0, 0);
				GameObject.Find("SoundOff").transform.localPosition = new Vector3( -3000, 0, 0);
			}
			else
			{
				Debug.Log("if else called");

				PlayerPrefs.SetInt("enableSound", 0);
				
				toggleSoundOn = false;
				
				turnAudioSourcesOff();

				GameObject.Find("SoundOn").transform.localPosition = new Vector3( -3000, 0, 0);
				GameObject.Find("SoundOff").transform.localPosition = new Vector3( 0, 0, 0);
			}
			
			PlayerPrefs.SetInt("enableSound" , PlayerPrefs.GetInt("enableSound"));
		}
		else
		{
			Debug.Log("else called");
			PlayerPrefs.SetInt("enableSound", 1);
			
			toggleSoundOn = true;
			
			turnAudioSourcesOn();
		}

		// The volume defaults to 1; the slider and every AudioSource on the sound object take the
		// saved value.
		if (PlayerPrefs.HasKey ("SoundVolume")) {
			
			PlayerPrefs.SetFloat ("SoundVolume", PlayerPrefs.GetFloat ("SoundVolume"));
			
			soundSlider.value = PlayerPrefs.GetFloat ("SoundVolume");

			setSoundVolume();
			
		} else {
			
			PlayerPrefs.SetFloat ("SoundVolume", 1f);
			
			soundSlider.value = PlayerPrefs.GetFloat ("SoundVolume");

			setSoundVolume();
			
		}
			
	}
	
	// Update is called once per frame
	void Update () {
		
		// Re-places the indicators from the saved key each frame. The null checks skip scenes
		// where GameObject.Find cannot locate them.
		if(PlayerPrefs.GetInt("enableSound") == 1)
		{
		
			if(GameObject.Find("SoundOn") != null)
			{
				
				GameObject.Find("SoundOn").transform.localPosition = new Vector3( 0,0,0);
			}
			
			if(GameObject.Find("SoundOff") != null)
			{
				
				GameObject.Find("SoundOff").transform.localPosition = new Vector3( -3000, 0, 0);
			}
			
			
			
		}
		else
		{
			if(GameObject.Find("SoundOn") != null)
			{
				
				GameObject.Find("SoundOn").transform.localPosition = new Vector3( -3000, 0, 0);
			}
			
			if(GameObject.Find("SoundOff") != null)
			{
				
				GameObject.Find("SoundOff").transform.localPosition = new Vector3( 0, 0, 0);
			}
		}
	}



	bool check = true;
	/// <summary>
	/// Toggles from the in-memory toggleSoundOn rather than the saved key, then updates the key,
	/// the mute state and the indicators to match.
	/// </summary>
	public void soundMethod()
	{
		
		// True means sound is on, so this press turns it off. The flag is flipped for the next press.
		if (!toggleSoundOn) 
		{
			PlayerPrefs.SetInt("enableSound" , 1);
			
			check = true;
			turnAudioSourcesOn();
			

			GameObject.Find("SoundOn").transform.localPosition = new Vector3( 0, 0, 0);
			GameObject.Find("SoundOff").transform.localPosition = new Vector3( -3000, 0, 0);

			toggleSoundOn = true;
		}
		else
		{
			
			PlayerPrefs.SetInt("enableSound", 0);
			
			check = false;
			turnAudioSourcesOff();


			GameObject.Find("SoundOn").transform.localPosition = new Vector3( -3000, 0, 0);
			GameObject.Find("SoundOff").transform.localPosition = new Vector3( 0, 0, 0);


			toggleSoundOn = false;
		}
	}
	
	/// <summary>
	/// Mutes every AudioSource on the object named "SoundController" without stopping them, so
	/// playback resumes in place when unmuted.
	/// </summary>
	void turnAudioSourcesOff()
	{
		
		AudioSource[] soundControllerSources = GameObject.Find("SoundController").GetComponents<AudioSource>();
		foreach (AudioSource audioSource in soundControllerSources)
		{
			
			audioSource.mute = true;
		}
	
	}
	
	void turnAudioSourcesOn()
	{
		AudioSource[] soundControllerSources = GameObject.Find("SoundController").GetComponents<AudioSource>();
		foreach (AudioSource audioSource in soundControllerSources)
		{
			
			audioSource.mute = false;
		}
	}
	
	/// <summary>
	/// Only stops the music; changeBGClipforMenus puts the menu clip back and restarts it.
	/// </summary>
	public void changeBGClipforGamePlay()
	{
		bgSoundSource.Stop();
		
	}
	
	public void changeBGClipforMenus()
	{
		bgSoundSource.Stop();

		bgSoundSource.clip = menuBGClip;

		bgSoundSource.Play();
		
	}

	/// <summary>
	/// Volume is re-read from prefs on every click. PlayOneShot plays the given clip regardless of
	/// what buttonSource.clip holds.
	/// </summary>
	public void playButtonsSound()
	{
		buttonSource.volume = PlayerPrefs.GetFloat ("SoundVolume");

		buttonSource.clip = buttonClip;
		
		buttonSource.PlayOneShot (buttonClip);
	}

	public void playButtonBulletSound()
	{
		
		buttonSource.volume = PlayerPrefs.GetFloat ("SoundVolume");

		buttonSource.clip = buttonClip;
		
		buttonSource.PlayOneShot (startButtonBulletClip);
	}

	public void playEnemyFireSound()
	{
		// Enemy fire plays at half the saved volume; for example, 0.8 becomes 0.4.
		buttonSource.volume = PlayerPrefs.GetFloat ("SoundVolume") * 0.5f;
		
		buttonSource.clip = buttonClip;
		
		buttonSource.PlayOneShot (enemyFireClip);
	}

	public void soundSliderMethod() {

		// Saves the slider position first, because setSoundVolume reads the volume back from
		// prefs.
		PlayerPrefs.SetFloat ("SoundVolume", soundSlider.value);
		
		setSoundVolume();
	}

	void setSoundVolume() {

		AudioSource[] soundControllerSources = GameObject.Find("SoundController").GetComponents<AudioSource>();
		foreach (AudioSource audioSource in soundControllerSources)
		{
			audioSource.volume = PlayerPrefs.GetFloat ("SoundVolume");
		}
	}

}
