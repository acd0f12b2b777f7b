using UnityEngine;

/// <summary>
/// Gameplay's controller, of which the menu reads one flag: gameplay sets it before it loads the
/// menu again. The gameplay scenes are not part of this program.
/// </summary>
public class GameController : MonoBehaviour {

	public static bool isFromGamePlay;
}
