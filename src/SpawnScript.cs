/*
 * One-shot trigger: when the player enters, it spawns Enemy2 at the first two spawn points and
 * Enemy at the last two. It then sets OnFirstFloor on the player's TutorialMessages and destroys
 * itself so it cannot fire again.
 */
using UnityEngine;

public class SpawnScript : MonoBehaviour
{
	public GameObject Enemy;
	public GameObject Enemy2;
	
	public GameObject SpawnPoint;
	public GameObject SpawnPoint2;
	public GameObject SpawnPoint3;
	public GameObject SpawnPoint4;
	
	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.tag == "Player")
		{
			EnemySpawn();	
			Destroy(gameObject);
		}
	}
	
	void EnemySpawn()
	{
		Instantiate(Enemy2, SpawnPoint.transform.position, Quaternion.identity);
		Instantiate(Enemy2, SpawnPoint2.transform.position, Quaternion.identity);
		Instantiate(Enemy, SpawnPoint3.transform.position, Quaternion.identity);
		Instantiate(Enemy, SpawnPoint4.transform.position, Quaternion.identity);

		TutorialMessages tutMsg = GameObject.FindWithTag ("Player").GetComponent<TutorialMessages> ();
		tutMsg.OnFirstFloor = true;

	}
}
