// Stand-in for the BreakGlass asset: the settings GlassBreaker reads; BreakIt breaks the pane (it is removed).
using UnityEngine;

public class BreakGlass : MonoBehaviour {
	public float SlowdownCoefficient = 0.6f;
	public bool BreakByVelocity = true;
	public float BreakVelocity = 2;
	public bool BreakByImpulse;
	public float BreakImpulse = 2;

	public void BreakIt() => Destroy(gameObject);
}
