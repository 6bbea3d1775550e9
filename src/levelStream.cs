using UnityEngine;
using System.Collections;

/// <summary>
/// Starts loading the scene named LabBuilding in the background when this object starts.
/// </summary>
public class levelStream : MonoBehaviour {

	IEnumerator Start()
	{
		AsyncOperation async = Application.LoadLevelAsync("LabBuilding");
		// Waited for, so the logs below come only once the load is done.
		yield return async;

		if (async.isDone) {
						print ("i've finished");
						yield return async;
				}

		Debug.Log ("Loading complete");
	}
}
