/*
 * Static counters for potion and healing-item totals, shared across every instance.
 */
using UnityEngine;

public class PlayerItems : MonoBehaviour {

	public static int potions;
	public static int superPotions;
	public static int maxPotions;
	
	public static int fullHeal;
	public static int fullRestore;
}
