/*
 * Slows a rigidbody that hits a BreakGlass object and breaks the object when the hit is fast or
 * hard enough.
 */
using UnityEngine;

public class GlassBreaker : MonoBehaviour {
	
	private  Vector3 vel;
	private BreakGlass glass;
	
	void FixedUpdate(){
		// Saved every physics step so the collision handler scales the speed from before contact.
		vel = rigidbody.velocity;
	}
	
	void OnCollisionEnter(Collision col) {
		if (col.gameObject.GetComponent<BreakGlass>() != null){
			glass = col.gameObject.GetComponent<BreakGlass>();
			rigidbody.velocity = vel*glass.SlowdownCoefficient;
		
			if (glass.BreakByVelocity){
				if(col.relativeVelocity.magnitude >= glass.BreakVelocity){
					col.gameObject.GetComponent<BreakGlass>().BreakIt();
					return;
				}
			}
			if (glass.BreakByImpulse){
				// For example, 4 m/s times 2 kg gives 8.
				if (col.relativeVelocity.magnitude* rigidbody.mass >= glass.BreakImpulse){
					col.gameObject.GetComponent<BreakGlass>().BreakIt();
				}
			}
		}	
	}
}
