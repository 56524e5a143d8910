using UnityEngine;

/// <summary>
/// Loads a scene additively in the background; async is the load in progress.
/// </summary>
public class AsyncLoader : MonoBehaviour
{
	public AsyncOperation async;

	public void AsyncLoadLevelAdditive(string levelName)
	{
		async = Application.LoadLevelAdditiveAsync(levelName);
	}
}
