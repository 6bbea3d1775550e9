/*
 * Turns the assigned reticule object on or off through two public methods.
 */
using UnityEngine;

public class Enemy_TargetingReticule : MonoBehaviour {

	public GameObject reticule;

	public void Activate()
	{
		reticule.SetActive (true);
	}

	public void DeActivate()
	{
		reticule.SetActive (false);
	}
}
