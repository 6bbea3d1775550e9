/*
 * Finds the object tagged Player once at start, then rewrites the GUI text every frame with its
 * level, HP and XP.
 */
using UnityEngine;

public class testGUIScript : MonoBehaviour {
    public GUIText text;
    PlayerStats playerStats;


    void Start() {
        playerStats = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerStats>();
    }

    void Update() {
        text.text = "Level: " + playerStats.Level + " HP:" + playerStats.HP + " XP: " + playerStats.XP;
    }
}
