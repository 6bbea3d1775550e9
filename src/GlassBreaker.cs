using UnityEngine;

public class GlassBreaker : MonoBehaviour {
	
	private  Vector3 vel;
	private BreakGlass g;
	
	/// <summary>
	/// Cached every physics step so the collision handler scales the speed from before contact, not
	/// after.
	/// </summary>
	void FixedUpdate(){
		vel = rigidbody.velocity;
	}
	
	void OnCollisionEnter(Collision col) {
		if (col.gameObject.GetComponent<BreakGlass>() != null){
			g = col.gameObject.GetComponent<BreakGlass>();
			rigidbody.velocity = vel*g.SlowdownCoefficient;
		
			if (g.BreakByVelocity){
				if(col.relativeVelocity.magnitude >= g.BreakVelocity){
					col.gameObject.GetComponent<BreakGlass>().BreakIt();
					// Returning stops BreakIt running twice when impulse breaking is also enabled.
					return;
				}
			}
			if (g.BreakByImpulse){
				if (col.relativeVelocity.magnitude* rigidbody.mass >= g.BreakImpulse){
					col.gameObject.GetComponent<BreakGlass>().BreakIt();
				}
			}
		}	
	}
}
