/*
 * Drives a pooled player shot. Shooting activates a bullet, schedules DestroyProjectile after
 * PlayerStats.lifetime and calls SetRotation. Update then moves the bullet along the stored
 * direction. Hitting an enemy trigger deals random damage and deactivates the shot, and so does
 * hitting a wall. Damage, speed and lifetime live in PlayerStats, so InitialiseProjectile and the
 * Update methods change them for every shot, while the sprite and rotateAmount belong to this
 * instance only.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {
    private float rotateAmount = 45f;

    private Vector3 moveDirection;

    [HideInInspector]
    public SpriteRenderer spriteRenderer;

    private Transform spriteTransform;
    
    //sets the direction of the projectile and its initial rotation
    public void SetRotation(){
        // Zeroing z before Normalize keeps the camera's depth offset from shrinking the x/y
        // direction.
        moveDirection = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position; 
        moveDirection.z = 0;
        moveDirection.Normalize();

        // GetComponentsInChildren lists the object's own Transform first, so index 1 is the first
        // child and at least one child is required.
        spriteTransform = gameObject.GetComponentsInChildren<Transform>()[1];
        // Resetting the angles first keeps a reused pooled shot from piling up the rotation on
        // each reuse.
        spriteTransform.localEulerAngles = new Vector3(0,0,0);
        spriteTransform.Rotate(Vector3.forward, rotateAmount, Space.Self);
    }

    //moves projectile
    void Update(){
        // projectileSpeed is in units per second; with the initial 10, a shot covers 10 units each
        // second.
        transform.position+= moveDirection * PlayerStats.projectileSpeed * Time.deltaTime;
    }

    //destroys projectile
    void DestroyProjectile(){
        gameObject.SetActive(false);
        // Clears the pending lifetime Invoke, so a shot deactivated early by a hit is not switched
        // off by its old timer after being reused.
        CancelInvoke();
    }

    void OnTriggerEnter2D(Collider2D collision){
        //enemy takes damage when stuck
        if (collision.isTrigger && collision.CompareTag("Enemy")){
            // The int overload of Random.Range excludes the maximum, so 1 and 5 give damage of 1
            // to 4.
            collision.GetComponent<Enemy>().UpdateHealth(Random.Range(PlayerStats.minDamage, PlayerStats.maxDamage));
            DestroyProjectile();
        }

        //projectile is destroyed when hitting wall
        if (collision.CompareTag("Wall")){
            DestroyProjectile();
        }
    }

    //initialises the projectile with a weapon, with given stat values
    public void InitialiseProjectile(string weaponName, int minDamage, int maxDamage, Sprite projectileSprite, float lifetime, float speed, float projectileRotateAmount){
        // These are static values, so the change applies to every shot, not only this instance.
        PlayerStats.minDamage = minDamage;
        PlayerStats.maxDamage = maxDamage;
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        spriteRenderer.sprite = projectileSprite;
        PlayerStats.lifetime = lifetime;
        PlayerStats.projectileSpeed = speed;
        PlayerStats.weaponName = weaponName;
        rotateAmount = projectileRotateAmount;
    }

    //increases min damage
    public void UpdateMinDamage(int damage){
        PlayerStats.minDamage += damage;
    }
    //increases max damage
    public void UpdateMaxDamage(int damage){
        PlayerStats.maxDamage += damage;
    }

    //increases lifetime
    public void UpdateLifetime(float lifetimeIncrease){
        PlayerStats.lifetime += lifetimeIncrease;
    }

    //increases speed
    public void UpdateSpeed(float speedIncrease){
        PlayerStats.projectileSpeed += speedIncrease;
    }

    //changes sprite
    public void UpdateSprite(Sprite projectileSprite){
        spriteRenderer.sprite = projectileSprite;
    }
}
