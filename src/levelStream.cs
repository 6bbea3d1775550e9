using UnityEngine;
using System.Collections;

/// <summary>
/// Starts loading the scene named LabBuilding in the background when this object starts.
/// </summary>
public class levelStream : MonoBehaviour {

	IEnumerator Start()
	{
		AsyncOperation async = Application.LoadLevelAsync("LabBuilding");

		// Checked right after the call, when the load has usually not finished, so the log below
		// normally prints before loading completes.
		if (async.isDone) {
						print ("i've finished");
						yield return async;
				}

		Debug.Log ("Loading complete");
	}
}
