/*
 * Lock-on targeting for objects tagged Enemy: LB or F toggles it, and while it is active the
 * parent transform yaws toward the current target. targets holds the candidates sorted nearest
 * first by distance from the parent, curTargetNumber indexes the current one, and point caches its
 * position for Aiming. RB cycles through the list and moves the reticule along with it. Any
 * exception while aiming, such as a destroyed target, rebuilds and re-sorts the list and restarts
 * at the nearest enemy.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player_Targeting : MonoBehaviour {

	public float lockOnSpeed;
	public GameObject target;
	public List<GameObject> targets = new List<GameObject>();
	private int curTargetNumber;
	public Vector3 point;
	
	private bool targeting;

	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("LB") || Input.GetKeyDown (KeyCode.F)){
		    LockOn();
		}
		
		Aiming();
	}

	void Aiming(){
		if (targeting == true){
			if (targets.Count == 0){
				targeting = false;
			}
			
			try{
				// The target point takes the parent's own height, so only yaw changes; lockOnSpeed
				// 5 at a 0.02 s frame closes 10% of the remaining angle.
				Quaternion targetRot = Quaternion.LookRotation(new Vector3(point.x, transform.parent.transform.position.y, point.z) - 
				                                               transform.parent.transform.position);
				transform.parent.transform.rotation = Quaternion.Slerp(transform.parent.transform.rotation, targetRot, Time.deltaTime*lockOnSpeed);
				CycleTargets();		
			}catch{
				targets.Clear();
				AddAllEnemies();
				SortTargetsByDistance();
				curTargetNumber = 0;
				if (targets.Count > 0){
					target = targets[curTargetNumber];
					point = target.transform.position;
				}
				
				try{
					Enemy_TargetingReticule etr0 = targets[curTargetNumber].GetComponent<Enemy_TargetingReticule>();
					etr0.Activate();
					print ("blah");
				}catch{}
			}
		}
	}
	
	void CycleTargets(){
		if (Input.GetButtonDown("RB")){
			// Get rid of the target reticle on the targeted object
			Enemy_TargetingReticule etr = targets[curTargetNumber].GetComponent<Enemy_TargetingReticule>();
			etr.DeActivate();
			
			curTargetNumber++;
			
			// Wraps past the end, so with three targets the index goes 0, 1, 2, 0.
			if (curTargetNumber > targets.Count - 1){
				curTargetNumber = 0;
			}
			
			target = targets[curTargetNumber];
			
			Enemy_TargetingReticule etr2 = targets[curTargetNumber].GetComponent<Enemy_TargetingReticule>();
			etr2.Activate();
		}
		
		point = target.transform.position;
	}
	
	public void NewEnemy(){
		// Drops index 0, the nearest at the last sort, then re-sorts the rest.
		targets.Remove(targets[0].gameObject);
		
		SortTargetsByDistance();
	}
	
	void LockOn(){
		if (targeting == true){
			// Get rid of the target reticle on the targeted object
			Enemy_TargetingReticule etr = targets[curTargetNumber].GetComponent<Enemy_TargetingReticule>();
			etr.DeActivate();
			targeting = false;
			targets.Clear();
		}else if(targeting == false){
			// With no enemies targets[0] throws, the catch swallows it, and targeting stays false.
			try{
				AddAllEnemies();
				SortTargetsByDistance();
				curTargetNumber = 0;
				target = targets[curTargetNumber];
				point = target.transform.position;
				targeting = true;
				
				Enemy_TargetingReticule etr = targets[curTargetNumber].GetComponent<Enemy_TargetingReticule>();
				etr.Activate();
			}catch{}
		}
	}
	
	void AddAllEnemies(){
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		
		foreach (GameObject enemy in enemies){
			if (!targets.Contains(enemy)){
				targets.Add(enemy);
			}
		}
	}
	
	public void SortTargetsByDistance(){
		targets.Sort(delegate(GameObject g1, GameObject g2){
			return Vector3.Distance(g1.transform.position, transform.parent.transform.position).CompareTo(
			Vector3.Distance(g2.transform.position, transform.parent.transform.position));
		});
	}
}
