/*
 * Projectile that plays its clip when it starts and moves along its own forward axis every frame.
 * When it touches an Enemy-tagged collider, it deals damage from the player's SpAttack against the
 * enemy's SpDefense and awards XP on a kill.
 */
using UnityEngine;

public class BlastScript : MonoBehaviour {
	public AudioClip SoundEffect;
	private GameObject player;
	public float MovementSpeed = 200.0f;
	public float LifeSpan = 3.0f;
	public float Damage = 10.0f;
	public string DamageType = "Psychic";

	void Awake(){
		player = GameObject.FindGameObjectWithTag ("Player");
	}
	void Start () {
		//Sound Effect added
		audio.clip = SoundEffect;
		audio.Play ();
	}

	void Update () {
		//makes it come out of the player
		Destroy (gameObject, LifeSpan);		
		transform.Translate (Vector3.forward * MovementSpeed * Time.deltaTime);
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Enemy")
		{
				// Only positive damage is dealt.
				int	attackDamage = player.GetComponent<PlayerStats>().SpAttack - other.GetComponent<PokemonScript>().SpDefense;
				// Example: SpAttack 30 against SpDefense 12 deals 18, while 10 against 15 gives -5
				// and HP is left alone.
				if(attackDamage > 0)
				{
			other.GetComponent<PokemonScript>().HP -= attackDamage; 
				}
			
			if(other.GetComponent<PokemonScript>().HP <= 0)
			{ 
				player.GetComponent<PlayerStats>().XP = player.GetComponent<PlayerStats>().XP + other.GetComponent<PokemonScript>().XPtoGive;
				
				Destroy(other.gameObject);
			}
			// Any enemy hit ends the blast, kill or not, while colliders without the Enemy tag are
			// passed through.
			Destroy(gameObject);	
		}
	}
}
