/*
 * Tracks an enemy's health, redraws its health bar and colour on each hit, shows damage numbers
 * and plays a hit particle effect. On the first drop to zero or below it pays out gold and XP,
 * bumps the kill and quest counters in PlayerStats, refreshes the guide's quest text and destroys
 * the object. UpdateHealth is the single entry for damage, and DamageOverTime repeats it on a
 * timer. The noMove flag is read by the movement state behaviours, which skip motion while it is
 * set.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour
{

	public GameObject floatingTextPrefab;

	public float health;
	public Transform bar;
	public SpriteRenderer barSprite;

	/// <summary>
	/// Captured in Start from the Inspector health value; every bar scale and colour band below is
	/// a ratio against it.
	/// </summary>
	float initialHealth;
	public string enemyType;

	[HideInInspector]
	public bool noMove;
	[HideInInspector]
	public bool noShoot;
	[HideInInspector]
	public bool takingDamage;
    public bool dead;
    
	ParticleSystem enemyParticleSystem;

	void Start()
	{
		initialHealth = health;
		enemyParticleSystem = GetComponentInChildren<ParticleSystem>();
	}

	public void UpdateHealth(int damageAmount)
    {
        //Decrease health by damage amount and update bar
        health -= damageAmount;
        // Bar width is the health fraction, e.g. 30 of 100 gives a scale of 0.3.
        bar.localScale = new Vector3(health / initialHealth, 1);
        if (PlayerStats.particlesEnabled)
        {
            try
            {
                enemyParticleSystem.transform.position = gameObject.transform.position;
                enemyParticleSystem.Play();
            }
            catch (System.Exception e)
            {
                Debug.Log("Particle system doesn't exist on object" + name);
                Debug.LogError(e);
            }
        }

        //Change health bar colour depending on health and instantiate floating text object
        if (health <= initialHealth * 0.3)
        {
            barSprite.color = Color.Lerp(new Color32(255,0,0,255), new Color32(255, 124, 0, 255), (health / initialHealth) * 0.3f);
            ShowFloatingText(damageAmount, Color.red);
        }
        else if (health <= initialHealth * 0.6)
        {
            // Middle band, e.g. initial 100 and health 45 gives (45-30)/30 = 0.5, halfway from
            // orange to yellow.
            barSprite.color = Color.Lerp(new Color32(255, 124, 0, 255), new Color32(255, 255, 0, 255), (health - (initialHealth * 0.3f)) / (initialHealth * 0.3f));
            ShowFloatingText(damageAmount, Color.yellow);
        }
        else if (health > initialHealth * 0.6)
        {
            barSprite.color = Color.Lerp(new Color32(255, 255, 0, 255), new Color32(0, 255, 0, 255), (health - (initialHealth * 0.6f)) / (initialHealth * 0.6f));
            ShowFloatingText(damageAmount, Color.green);
        }

        //Kill character if health <= 0
        if (health <= 0)
		{
			// The dead flag stops rewards being paid twice if another hit lands before Destroy
			// takes effect at the end of the frame.
			if(!dead)
			{
				KillEnemy(5000, 1500);
                dead = true;
			}
        }
	}

    /// <summary>
    /// Clears the movement lock that the state behaviours check before moving.
    /// </summary>
    void RemoveParalyze()
    {
        noMove = false;
    }

    void RemoveStun()
    {
        noShoot = false;
    }

    void ShowFloatingText(int damage, Color color)
    {
        if (PlayerStats.damageNumbers)
        {
            GameObject go = Instantiate(floatingTextPrefab, transform.position, Quaternion.identity);
            go.transform.parent = GameObject.Find("MainSceneHolder").transform;
            go.GetComponent<TextMesh>().text = health + "(-" + damage.ToString() + ")";
            go.GetComponent<TextMesh>().color = color;
        }
    }

    /// <summary>
    /// Applies damage totalHits times; the first hit lands at once and each wait follows a hit, so
    /// 3 hits 2 seconds apart end after 6 seconds. Run it with StartCoroutine.
    /// </summary>
    public IEnumerator DamageOverTime(int timeBetweenDamage, int totalHits, int damage)
    {
        int currentCount = 0;
        while (currentCount < totalHits)
        {
            UpdateHealth(damage);
            yield return new WaitForSeconds(timeBetweenDamage);
            currentCount++;
        }
    }

    void KillEnemy(int gold, int xp)
    {
        PlayerStats.playerGold.updateGold(gold);
        PlayerStats.playerXP.UpdateXP(xp);

        // Only wolves have a dedicated kill counter; other types leave it unchanged.
        switch (enemyType)
        {
            case "Wolf":
                PlayerStats.wolvesKilled++;
                break;
        }

        // A kill counts toward the regular quest or the boss quest, never both, and the regular
        // quest is checked first.
        if (enemyType == PlayerStats.currentQuestEnemy)
        {
            PlayerStats.quest1++;
        }
        else if(enemyType == PlayerStats.currentBossQuest)
        {
            PlayerStats.quest3++;
        }

        PlayerStats.perfectKills++;
        PlayerStats.totalKills++;
        // Requires an object tagged Guide that has a Quests component.
        GameObject.FindWithTag("Guide").GetComponent<Quests>().UpdateText();
        Destroy(gameObject);

    }
}
