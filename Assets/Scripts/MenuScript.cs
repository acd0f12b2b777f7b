using UnityEngine;

/// <summary>
/// Holds the sound state that SoundOnOff writes when its ON/OFF text is clicked.
/// </summary>
public class MenuScript : MonoBehaviour {

	public static bool vol;
}
