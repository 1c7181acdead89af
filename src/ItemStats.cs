/*
 * Serializable item record edited in the Inspector, holding a damage range, sprites, projectile
 * lifetime, speed and angle correction, and defence and health values.
 */
using UnityEngine;

[System.Serializable]
public class ItemStats
{
    public string name;
    public int minDamage;
    public int maxDamage;
    public Sprite itemSprite;
    public Sprite projectileSprite;
    public float lifetime;
    public float speed;
    public string type;
    public int defence;
    public int health;
    public float angleCorrection;
}
