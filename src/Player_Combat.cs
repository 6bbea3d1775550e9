/*
 * Reads player input each frame while unpaused and runs a small fight state machine: from idle,
 * buttons spawn a psychic-wave prefab, hit the camera's current target in melee, or start a
 * teleport. Each action starts a coroutine that keeps the state out of idle for a set time, so no
 * new action is read until it resets. While teleporting, the character controller moves each frame
 * along a direction captured at the start, with movement disabled and the model hidden. A melee
 * kill adds the target's XP to the player and counts in a static tally shared by all instances.
 */
using UnityEngine;
using System.Collections;

public class Player_Combat : MonoBehaviour {

    [System.Serializable]
	public class States {
		public FightStates currentFightState;

		public enum FightStates {
			idle, attacking, teleporting
		}
	}
	public States states = new States();


    [System.Serializable] 
	public class TimerVariables {
		public float psychicAttackWaitTime;
        public float meleeAttackWaitTime;
	}
	public TimerVariables timerVariables = new TimerVariables();

    [System.Serializable]
    public class Prefabs {
        public GameObject psychicWave;
    }
    public Prefabs prefabs = new Prefabs();

	private Vector3 teleportDirection;
    internal static int enemiesKilled;
    public AudioClip punchSound;
    

	void Update () {
		Player_Pausing p = gameObject.GetComponent<Player_Pausing>();
		if (!p.isPaused) {
			// Only idle and teleporting are handled; in attacking nothing happens, which blocks
			// new input until the coroutine returns the state to idle.
			switch (states.currentFightState) {
			case States.FightStates.idle:
				if (Input.GetButtonDown("X") || Input.GetKeyDown(KeyCode.K)) {
					PsychicAttack();
				}
				if (Input.GetButtonDown("A") || Input.GetKeyDown(KeyCode.J)) {
					MeleeAttack();
				}
				if (Input.GetButtonDown("Y") || Input.GetKeyDown(KeyCode.L)) {
                    // Each axis is divided by 0.375 and scaled by the facing vector's x or z; a
                    // full horizontal input with right.x of 1 gives x of about 2.67, then times 10
                    // in SimpleMove.
                    teleportDirection = new Vector3(Input.GetAxis("Horizontal") / 0.375f * transform.right.x, 0, Input.GetAxis("Vertical") / 0.375f * transform.forward.z);
					StartCoroutine(TeleportCounter());
				}
				break;
			case States.FightStates.teleporting:
				CharacterController cc = GetComponent<CharacterController>();
                cc.SimpleMove(teleportDirection * 10);
				break;
			}
		}
	}

	void PsychicAttack () {
        Instantiate(prefabs.psychicWave.gameObject, transform.position, transform.rotation);
        StartCoroutine(PsychicAttackCounter());

    }

    void MeleeHit(float distance, GameObject target) {
        // A hit lands only within 8 units; otherwise the sound, damage and kill check are all
        // skipped.
        if (distance < 8f) {
            audio.Play();
            int attackDamage = gameObject.GetComponent<PlayerStats>().Attack - target.GetComponent<PokemonScript>().Defense;
            // Only positive damage is dealt.
            if (attackDamage > 0) {
                target.GetComponent<PokemonScript>().HP -= attackDamage;
            }
            // Checked even when no damage was dealt, so a target already at or below zero HP is
            // destroyed and still gives XP.
            if (target.GetComponent<PokemonScript>().HP <= 0) {
                enemiesKilled++;
                gameObject.GetComponent<PlayerStats>().XP = gameObject.GetComponent<PlayerStats>().XP + target.GetComponent<PokemonScript>().XPtoGive;
                Destroy(target.gameObject);
            }

            try {
                target.transform.FindChild("Main Camera").GetComponent<Player_Targeting>().NewEnemy();
            } catch {

            }
        }
    }

    void MeleeAttack () {
        Camera cam = Camera.main;
        Player_Targeting pt = cam.GetComponent<Player_Targeting>();
        if (pt.target != null) {
            float targetDistance = Vector3.Distance(gameObject.transform.position, pt.target.gameObject.transform.position);
            MeleeHit(targetDistance, pt.target);
        }
        StartCoroutine(MeleeAttackCounter());
    }

	IEnumerator PsychicAttackCounter () {
		states.currentFightState = States.FightStates.attacking;
		yield return new WaitForSeconds(timerVariables.psychicAttackWaitTime);
		states.currentFightState = States.FightStates.idle;
	}

    IEnumerator MeleeAttackCounter() {
        states.currentFightState = States.FightStates.attacking;
        yield return new WaitForSeconds(timerVariables.meleeAttackWaitTime);
        states.currentFightState = States.FightStates.idle;
    }

    IEnumerator TeleportCounter () {
		states.currentFightState = States.FightStates.teleporting;
        Player_Movement pm = gameObject.GetComponent<Player_Movement>();
        pm.cmv.currentMovementState = ControllerMovementVariables.movementStates.disabled;
        pm.mv.model.SetActive(false);
        // This wait is fixed at four seconds rather than read from timerVariables.
        yield return new WaitForSeconds(4);
        pm.mv.model.SetActive(true);
        states.currentFightState = States.FightStates.idle;
        pm.cmv.currentMovementState = ControllerMovementVariables.movementStates.idle;
    }
}
