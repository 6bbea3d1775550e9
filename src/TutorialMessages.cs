/*
 * Steps the player through a tutorial by showing entries of msgsToSay on a text mesh, so the list
 * needs at least eight entries. Start freezes time until the Horizontal2 axis moves. After that,
 * movement, X, LB, RB and A each unlock the next stage through one-way flags. Each Update
 * re-applies the current stage's text, and being below y 3 overrides it with entry 7.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialMessages : MonoBehaviour {

	public List < string > msgsToSay = new List<string>();
	public int msgSaid;
	public TextMesh tm;

	private bool hasLooked;
	private bool hasMoved;
	private bool hasAttacked;
	private bool hasLockedOn;
	private bool hasCycled;
	private bool hasPunched;
	public bool OnFirstFloor;

	// Use this for initialization
	void Start () {
		tm.text = msgsToSay [0];
		
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetAxis ("Horizontal2") != 0 && !hasLooked) {
		tm.text = msgsToSay [1];
			Time.timeScale = 1;
			hasLooked = true;
		}
		
		if(hasLooked){
			if(Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0) {
				if(!hasMoved){
				// Moving keeps entry 1 on screen, and the flag only opens the attack stage below.
				tm.text = msgsToSay[1];
					hasMoved = true;
					}
				}
			}
		
			if (hasMoved && !hasAttacked) { 
			tm.text = msgsToSay[2];
			
				if(Input.GetButtonDown("X")) {
				hasAttacked = true;
		}
		}
		
		if (hasAttacked && !hasLockedOn) { 
			tm.text = msgsToSay[3];
			
			if(Input.GetButtonDown("LB")) {
				hasLockedOn = true;
			}
		}
		
		if (hasLockedOn && !hasCycled) { 
			tm.text = msgsToSay[4];
			
			if(Input.GetButtonDown("RB")) {
				hasCycled = true;
			}
		}
		if (hasCycled && !hasPunched) { 
			tm.text = msgsToSay[5];
			
			if(Input.GetButtonDown("A")) {
				hasPunched = true;
			}
		}

		if (hasPunched) {
			if(transform.position.y >= 3f)
			{
				tm.text = msgsToSay[6]; 
			}
		}

		if(transform.position.y < 3f)
		{
			tm.text = msgsToSay[7]; 
		}


	}
	
	IEnumerator ClearText()
	{
		yield return new WaitForSeconds(5);
		tm.text = string.Empty;
	}
	
}
