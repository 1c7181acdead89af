/*
 * Holds the player's shared state as static fields. These include component references registered
 * by Player.Start and Shooting.Start, weapon values written by Projectile, health, XP and level,
 * key binds, settings and quest counters. Being static, the values persist across scene loads, and
 * any script can read them without a reference.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//modifyable data for player
public class PlayerStats {
    //used in each script to allow each script to access the other easily
    public static float speed = 5f;

    //static used for gold persistence
    public static int gold;

    public static Shooting shooting;
    public static Inventory inventory;
    
    public static PlayerHealth playerHealth;

    public static XP playerXP;

    public static Gold playerGold;

    public static float health = 100f;
    /// <summary>
    /// Copies health's initial value, 100, once at type initialization; later changes to health do
    /// not update it.
    /// </summary>
    public static float initialHealth = health;

    public static float defence = 0f;

    public static float projectileSpeed;

    public static float lifetime;

    public static int minDamage;
    public static int maxDamage;

    //static used for xp persistence
    public static int xp = 0;
    /// <summary>
    /// XP.UpdateXP levels up while xp exceeds this, subtracting 1000 per level.
    /// </summary>
    public static int maxXP = 1000;
    public static int level = 0;

    public static string weaponName;

    public static Projectile projectile;

    public static bool minimap = true;

    //settings
    public static bool damageNumbers = true;
    public static bool particlesEnabled = true;

    public static GameManager gameManager;

    public static AbilityShot abilityShot;

    public static KeyCode dodgeBind = KeyCode.LeftShift;
    public static KeyCode ability1Bind = KeyCode.Alpha1;
    public static KeyCode ability2Bind;

    public static bool abilityActive = false;

    public static List<KeyCode> keysInUse= new List<KeyCode>{};

    public static KeyCode inventoryBind = KeyCode.I;

    public static int wolvesKilled;

    /// <summary>
    /// Takes wolvesKilled's value, 0, once at type initialization and is not kept in step with it
    /// afterwards.
    /// </summary>
    public static int totalKills = wolvesKilled;

    public static int quest1 = 0;
    public static int quest2 = 0;
    public static int quest3 = 0;

    public static string currentQuestEnemy;

    public static int perfectKills = 0;

    public static string currentBossQuest;

    public static StatManager statManager;
}
