/*
 * Loops a ping-pong local scale tween on x and z between moveVal and the current scale, taking
 * moveTime per leg.
 */
using UnityEngine;

public class Reticule_Animation : MonoBehaviour {

	//Scale
	public float moveVal;
	public float moveTime;

	void Awake()
	{
		iTween.ScaleFrom (gameObject, iTween.Hash
				( "isLocal",true,
				"x",moveVal, "z",moveVal,
				"easeType","linear",
				"time",moveTime,"looptype","pingpong"));
	}
}
