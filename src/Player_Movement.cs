/*
 * Moves a CharacterController from the Horizontal and Vertical axes and turns a separate model
 * toward the travel direction. Each frame Update lines the model up with the body, then runs Move
 * and then Direction unless the movement state is disabled; nothing here clears disabled, because
 * only Move writes that state. Move sorts grounded input into movement and facing states, turns it
 * into world velocity and applies gravity, while Direction yaws the body with Horizontal2 and aims
 * the model. The two serializable classes hold tuning values, the controller and the model.
 */
using UnityEngine;

/* Player "stance" isn't where the are facing, this is just the angle of the model.
 * We want the player to control the model to face where they are moving, but not when
 * they are facing a specific direction.
 * 
 * "idle"
 * "walking-forward"
 * "walking-backward"
 * "running-forward"
 * "running-backward"
 * 
*/

public class Player_Movement : MonoBehaviour {
	
	public ControllerMovementVariables cmv = new ControllerMovementVariables();
	public ModelVariables mv = new ModelVariables();
	
	void Update () {
		// Runs even while disabled, so a frozen player's model still snaps to the body's facing.
		mv.model.transform.forward = Vector3.Normalize(transform.forward);
		
		if (cmv.currentMovementState != ControllerMovementVariables.movementStates.disabled){
			Move ();
			Direction();
		}
	}
	
	void Move(){
		// Input is read only on the ground; airborne frames keep the last grounded horizontal
		// velocity, and only gravity changes it.
		if (cmv.controller.isGrounded == true){
			cmv.moveDirection = new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
			
				// Movement State Setting
			if (cmv.moveDirection.z > 0.50f){
				// Above 0.5 counts as running, so Vertical 0.8 runs and 0.3 walks.
				cmv.currentMovementState = ControllerMovementVariables.movementStates.runningForward;
			}
			else if(cmv.moveDirection.z < -0.50f){
				cmv.currentMovementState = ControllerMovementVariables.movementStates.runningBackward;
			}
			else if (cmv.moveDirection.z > 0){
				cmv.currentMovementState = ControllerMovementVariables.movementStates.walkingForward;
			}
			else if (cmv.moveDirection.z < 0){
				cmv.currentMovementState = ControllerMovementVariables.movementStates.walkingBackward;
			}
			else if (cmv.moveDirection.z == 0 && cmv.moveDirection.x == 0){
				// Pure sideways input, such as x 0.8 with z 0, matches no branch and keeps the
				// previous state.
				cmv.currentMovementState = ControllerMovementVariables.movementStates.idle;
			}
			
				// Direction State Setting
				
			if (cmv.moveDirection.x > 0 && cmv.moveDirection.z > 0){
				cmv.currentDirection = ControllerMovementVariables.facingStates.facingForwardRight;
			}
			else if (cmv.moveDirection.x < 0 && cmv.moveDirection.z > 0){
				cmv.currentDirection = ControllerMovementVariables.facingStates.facingForwardLeft;
			}
			else if (cmv.moveDirection.x > 0 && cmv.moveDirection.z < 0){
				cmv.currentDirection = ControllerMovementVariables.facingStates.facingBackwardRight;
			}
			else if (cmv.moveDirection.x < 0 && cmv.moveDirection.z < 0){
				cmv.currentDirection = ControllerMovementVariables.facingStates.facingBackwardLeft;
			}
			else if (cmv.moveDirection.x == 0 && cmv.moveDirection.z > 0){
				cmv.currentDirection = ControllerMovementVariables.facingStates.facingForward;
			}
			else if (cmv.moveDirection.x > 0 && cmv.moveDirection.z == 0){
				cmv.currentDirection = ControllerMovementVariables.facingStates.facingRight;
			}
			else if (cmv.moveDirection.x == 0 && cmv.moveDirection.z < 0){
				cmv.currentDirection = ControllerMovementVariables.facingStates.facingBackward;
			}
			else if (cmv.moveDirection.x < 0 && cmv.moveDirection.z == 0){
				cmv.currentDirection = ControllerMovementVariables.facingStates.facingLeft;
			}
			
			// Local input becomes world space, so Vertical follows the body's facing; with
			// maxMoveSpeed 6, full input gives 6 units per second.
			cmv.moveDirection = transform.TransformDirection(cmv.moveDirection);
			cmv.moveDirection *= cmv.maxMoveSpeed;
		}
		
		// Applying the input to the player controller
		cmv.moveDirection.y -= cmv.gravity * Time.deltaTime;
		// On the ground y restarts at 0 each frame, so with gravity 20 and a 0.02 s frame it is
		// only -0.4; in the air it keeps growing.
		cmv.controller.Move (cmv.moveDirection * Time.deltaTime);
	}
	
	void Direction(){
		Vector3 camMod = new Vector3(Input.GetAxis("Horizontal2"), 0, 0);
		
		if (camMod.x != 0){
			transform.Rotate (Vector3.up * camMod.x*cmv.rotateSpeed * Time.deltaTime);
		}else{
			transform.Rotate (Vector3.up *0);
		}
	
		// moveDirection is world velocity here, so x and z are both zero only after a grounded
		// frame without horizontal input.
		if (cmv.moveDirection.x == 0 && cmv.moveDirection.z == 0){
			mv.model.transform.forward = transform.forward;
		}else if(cmv.moveDirection != Vector3.zero){
			if (transform.forward.z >=0){
				Vector3 movementRef = new Vector3(Input.GetAxis("Horizontal")/ 0.375f * transform.right.x, 0, Input.GetAxis("Vertical") / 0.375f * transform.forward.z);
				Quaternion rotationRef = Quaternion.LookRotation(movementRef, transform.up);
				// The look rotation built from the weighted input is applied on top of the body's
				// rotation, so the model turns relative to the body.
				mv.model.transform.rotation = Quaternion.Euler(transform.eulerAngles) * rotationRef;
			}else{
				Vector3 movementRef = new Vector3(Input.GetAxis("Horizontal")/ 0.375f * -transform.right.x, 0, Input.GetAxis("Vertical") / 0.375f * -transform.forward.z);
				Quaternion rotationRef = Quaternion.LookRotation(movementRef, transform.up);
				mv.model.transform.rotation = Quaternion.Euler(transform.eulerAngles) * rotationRef;
			}
		}
		
		
	}
}

[System.Serializable]
public class ControllerMovementVariables{
	
	public float maxMoveSpeed;
	public float curMoveSpeed;
	public float gravity = 20.0f;
	public Vector3 moveDirection = Vector3.zero;	// What direction we should try to move in
	public float rotateSpeed;			// The rotational speed ( experimental )
	public CharacterController controller;	// Our Character Controller
	public movementStates currentMovementState;
	public facingStates currentDirection;
	
	public enum movementStates{
		walkingForward,
		walkingBackward,
		runningForward,
		runningBackward,
		idle,
		disabled
	}
	
	public enum facingStates{
		facingForward,
		facingForwardRight,
		facingForwardLeft,
		facingRight,
		facingLeft,
		facingBackward,
		facingBackwardRight,
		facingBackwardLeft
	}
}

// Holds the model in question
[System.Serializable]
public class ModelVariables{
	public GameObject model;
}
