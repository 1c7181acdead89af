/*
 * Fills four stat-screen labels from PlayerStats. Player calls UpdateText each time B toggles the
 * screen, so the labels show values as of the last toggle.
 */
using UnityEngine;
using UnityEngine.UI;

//updates player's stat screen with new values
public class StatManager : MonoBehaviour {
    public Text damageText;
    public Text defenceText;
    public Text speedText;
    public Text projectileLifetimeText;

    public void UpdateText(){
        damageText.text = "Damage: " + PlayerStats.minDamage + " - " + PlayerStats.maxDamage;
        defenceText.text = "Defence: " + PlayerStats.defence;
        speedText.text = "Speed: " + PlayerStats.speed;
        // Range shows lifetime, the seconds before a shot deactivates.
        projectileLifetimeText.text = "Range: " + PlayerStats.lifetime;
    }
}
