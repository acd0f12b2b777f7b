using UnityEngine;
using System.Collections;

[System.Serializable]
public class Loading : MonoBehaviour
{
	public string levelToLoad;
	public virtual IEnumerator Start()
	{
		AsyncOperation async = Application.LoadLevelAsync(levelToLoad);
		// Resumes once loading finishes, so the log line follows it.
		yield return async;
		Debug.Log("Loading complete");
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
