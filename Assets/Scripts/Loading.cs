/*
 * Asynchronously loads the scene named in levelToLoad at startup, then logs completion.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
	public string levelToLoad;
	public IEnumerator Start()
	{
		// Yielding the operation suspends Start until the level finishes loading.
		yield return Application.LoadLevelAsync(levelToLoad);
		Debug.Log("Loading complete");
	}
	
	public void Update()
	{
	}
}
