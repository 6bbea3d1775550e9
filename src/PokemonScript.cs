/*
 * Controls an enemy that finds the object tagged Player on Start and measures its distance to it
 * each frame. Beyond ChaseRange it only turns toward the player; inside it, the NavMeshAgent is
 * sent to the player's position. Inside AttackRange it attacks once Counter has reached 200, and
 * Counter grows by one per frame, so attacks are at least 200 frames apart. Each attack spawns the
 * move's prefab and subtracts damage minus the player's Defense from PlayerStats.HP. It loads the
 * gameOver scene when HP reaches 0 or below.
 */
using UnityEngine;

public class PokemonScript : MonoBehaviour {
	
	public string PokemonName;
	public float LookAtDistance = 25f;
	public float ChaseRange = 15f;
	public float AttackRange = 5f;
	
	public int HP;
	public int Defense;
	public int SpDefense;
	public int Speed;
	public int XPtoGive;
	private float Distance;
	
	private GameObject Mewtwo;
	
	public int MaxAttackTime;
	
	public string Move1Name;
	public Transform Move1;
	public int Move1Damage;
	public string Move2Name;
	public Transform Move2;
	public int Move2Damage;
	public bool Attack2on = false;

	public string Move3Name;
	public Transform Move3;
	public int Move3Damage;
	public bool Attack3on = false;

	public string Move4Name;
	public Transform Move4;
	public int Move4Damage;
	public bool attack4on = false;
	
	
	public Transform DeathEffect;
	public int Counter = 0;
	
	// Use this for initialization
	void Start () {
		Mewtwo = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		
		
		AttackCount();
		
		// At a distance exactly equal to ChaseRange neither branch below matches, so the enemy
		// neither turns nor chases that frame.
		Distance = Vector3.Distance(Mewtwo.transform.position, transform.position);
		// Destroy takes effect after the frame's updates, so the rest of this Update still runs.
		if (HP < 1){
		Die();
		}
		
		if (Distance > ChaseRange){
		LookAt ();
		}
		
		if (Distance < ChaseRange){
		Chase ();
		}
		
		if (Distance < AttackRange){
			if (Counter == 200){
			PokemonAttack();
			}
		}
		
	}
	
	void LookAt(){
		transform.LookAt(Mewtwo.transform.position);
	}
	
	void Chase(){
		GetComponent<NavMeshAgent>().destination = Mewtwo.transform.position;
	}
	
	void Idle(){
	
	}
	void AttackCount(){
		
		if (Counter < 200){
		Counter = Counter + 1;
		} else {
			Counter = 200;
		}
		
	}
	
	
	void PokemonAttack(){
		
		// The integer Random.Range excludes its upper bound, so num is 1 to 4, each with a
		// one-in-four chance. If the rolled move is switched off, nothing fires and Counter stays
		// at 200, so the enemy rolls again next frame.
		int num = Random.Range(1, 5);
		print(num);
		
	if (Attack2on == true){
			if (num == 2){
			AttackTwo();
			}
		}
		
	if (Attack3on == true){
			if (num == 3){
			AttackThree();
			}
		}
		
	if (attack4on == true){
			if (num == 4){
			AttackFour();
			}
		}
		
	if (num == 1){
			AttackOne();
		}
		
		
	}
	
	void AttackOne(){
	Instantiate(Move1, transform.position, transform.rotation);
	print("Enemy used " + Move1Name + " attack");
	// Damage is the move's damage minus the player's Defense, never below 0. For example, 30
	// against Defense 10 removes 20 HP.
	Mewtwo.GetComponent<PlayerStats>().HP = (Mewtwo.GetComponent<PlayerStats>().HP - Mathf.Max(Move1Damage - Mewtwo.GetComponent<PlayerStats>().Defense, 0));
	
		if (Mewtwo.GetComponent<PlayerStats>().HP <= 0){
		Application.LoadLevel ("gameOver");
		}
	
	Counter = 0;
	}
	
	void AttackTwo(){
	Instantiate(Move2, transform.position, transform.rotation);
	print("Enemy used " + Move2Name + " attack");
	Mewtwo.GetComponent<PlayerStats>().HP = (Mewtwo.GetComponent<PlayerStats>().HP - Mathf.Max(Move2Damage - Mewtwo.GetComponent<PlayerStats>().Defense, 0));
	
		if (Mewtwo.GetComponent<PlayerStats>().HP <= 0){
		Application.LoadLevel ("gameOver");
		}
	
	Counter = 0;
	}
	
	void AttackThree(){
	Instantiate(Move3, transform.position, transform.rotation);
	print("Enemy used " + Move3Name + " attack");
	Mewtwo.GetComponent<PlayerStats>().HP = (Mewtwo.GetComponent<PlayerStats>().HP - Mathf.Max(Move3Damage - Mewtwo.GetComponent<PlayerStats>().Defense, 0));
	
		if (Mewtwo.GetComponent<PlayerStats>().HP <= 0){
		Application.LoadLevel ("gameOver");
		}
	
	Counter = 0;
	}
	
	void AttackFour(){
	Instantiate(Move4, transform.position, transform.rotation);
	print("Enemy used " + Move4Name + " attack");
	Mewtwo.GetComponent<PlayerStats>().HP = (Mewtwo.GetComponent<PlayerStats>().HP - Mathf.Max(Move4Damage - Mewtwo.GetComponent<PlayerStats>().Defense, 0));
	
		if (Mewtwo.GetComponent<PlayerStats>().HP <= 0){
		Application.LoadLevel ("gameOver");
		}
	
	Counter = 0;
	}
	
	void Die(){
	Destroy(gameObject);
	Instantiate(DeathEffect, transform.position, transform.rotation);
	}
}
