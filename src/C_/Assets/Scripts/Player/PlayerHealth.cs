/*
 * Keeps the player's health bar, HP text and damage feedback in step with the shared PlayerStats
 * values. Start fills the slider and text once, and UpdateHealth is called per hit. It reduces
 * health by a defence-adjusted amount, resets the perfect-kill streak, plays the hit burst,
 * redraws the bar and its colour band, spawns a floating damage number, and hands over to the
 * death screen at zero health.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {

    public GameObject floatingTextPrefab;

    public Slider healthBarSlider;

    public Text healthText;

    public Image fill;

    public SpriteRenderer barSprite;
    public Transform bar;
    public Camera mainCamera;

    [HideInInspector]
    public ParticleSystem particleSystemBurst;

    void Start () {
        healthBarSlider.maxValue = PlayerStats.health;
        healthBarSlider.value = PlayerStats.health;
        healthText.text = PlayerStats.health.ToString() + "/" + PlayerStats.initialHealth.ToString() + " HP";
        // The burst is the first ParticleSystem found among this object's children and is moved to
        // the player before each play.
        particleSystemBurst = GetComponentInChildren<ParticleSystem>();
    }

    //updates health when player is damaged
    public void UpdateHealth(int damageAmount){
        //calculates amount of damage given defence value
        if (damageAmount - PlayerStats.defence <= damageAmount * 0.25f){
            // Damage never drops below a quarter of the raw hit, rounded up: damage 10 with
            // defence 8 gives 2 <= 2.5, so 3 is taken; with defence 5, 5 > 2.5, so 5 is taken.
            PlayerStats.health -= Mathf.CeilToInt(damageAmount * 0.25f);
        } else { //player takes regular damage
            PlayerStats.health -= damageAmount - PlayerStats.defence;
        }

        //plays particle system when player takes any damage
        if (damageAmount > 0){
            // Only a positive hit resets the streak and refreshes the quest text on the object
            // tagged "Guide".
            PlayerStats.perfectKills = 0;
            GameObject.FindGameObjectWithTag("Guide").GetComponent<Quests>().UpdateText();
            if (PlayerStats.particlesEnabled){
                particleSystemBurst.transform.position = transform.position;
                particleSystemBurst.Play();
            }
        }

        //updates health
        healthBarSlider.value = PlayerStats.health;
        healthText.text = PlayerStats.health.ToString() + "/" + PlayerStats.initialHealth.ToString() + " HP";
        bar.localScale = new Vector3(PlayerStats.health/PlayerStats.initialHealth, 1);

        // A Slider clamps value to its current max, so value is assigned again after the max is
        // raised to initialHealth.
        healthBarSlider.maxValue = PlayerStats.initialHealth;
        healthBarSlider.value = PlayerStats.health;

        //sets bar colour based on health percentage
        if (PlayerStats.health <= PlayerStats.initialHealth * 0.3){
            barSprite.color = Color.Lerp(new Color32(255, 0, 0, 255), new Color32(255, 124, 0, 255), PlayerStats.health / PlayerStats.initialHealth * 0.3f);
            ShowFloatingText(damageAmount, Color.red);

        } else if (PlayerStats.health <= PlayerStats.initialHealth * 0.6){
            // With initialHealth 100 and health 45, t = (45 - 30) / 30 = 0.5, halfway from orange
            // to yellow.
            barSprite.color = Color.Lerp(new Color32(255, 124, 0, 255), new Color32(255, 255, 0, 255), (PlayerStats.health - (PlayerStats.initialHealth * 0.3f)) / (PlayerStats.initialHealth * 0.3f));
            ShowFloatingText(damageAmount, Color.yellow);

        } else if (PlayerStats.health > PlayerStats.initialHealth * 0.6){
            barSprite.color = Color.Lerp(new Color32(255, 255, 0, 255), new Color32(0, 255, 0, 255), (PlayerStats.health - (PlayerStats.initialHealth * 0.6f)) / (PlayerStats.initialHealth * 0.6f));
            ShowFloatingText(damageAmount, Color.green);
        }

        //triggers death screen when health below 0
        if (PlayerStats.health <= 0){
            // This runs after the UI update, so the bar shows the final health.
            PlayerStats.gameManager.MainToDeath();
        }
    }

    //shows floating text of how much the player has been damaged for
    void ShowFloatingText(int damage, Color color){
        if (PlayerStats.damageNumbers){
            GameObject text = Instantiate(floatingTextPrefab, transform.position, Quaternion.identity);
            text.transform.parent = GameObject.Find("MainSceneHolder").transform; 
            // Shows the new health with the raw damage before defence, for example "45(-10)".
            text.transform.GetComponent<TextMesh>().text = PlayerStats.health.ToString() + "(-" + damage.ToString() + ")";  
            text.transform.GetComponent<TextMesh>().color = color;
        }
    }
}
