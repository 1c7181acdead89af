/*
 * Pooled enemy bullet: BeingSpawned resets it on each reuse, Update moves it, and trigger hits
 * either damage the player, get it reflected toward enemies by a Deflect collider, or end it on a
 * wall. Deactivation, not destruction, returns it to the pool, and CancelInvoke drops the pending
 * lifetime timer so a reused shot is not switched off early.
 */
using UnityEngine;

public class EnemyProjectile : MonoBehaviour
{
    public int damage;

    [HideInInspector]
    public int minDamage;
    [HideInInspector]
    public int maxDamage;
    [HideInInspector]
    public float speed;
    [HideInInspector]
    public float lifetime;
    [HideInInspector]
    public SpriteRenderer spriteRenderer;

    public Vector3 direction;

    private bool reflected;
    private bool delay;

    private Vector3 moveDirection;

    private Transform spriteTransform;

    public void BeingSpawned(int minDamage, int maxDamage, float lifetime, float speed, Sprite projectileSprite, float projectileRotateAmount)
    {
        // Unity's integer Random.Range excludes the upper bound, so min 3 and max 6 yield 3, 4 or
        // 5.
        damage = Random.Range(minDamage, maxDamage);
        Invoke("DestroyProjectile", lifetime);
        spriteRenderer = gameObject.GetComponentInChildren<SpriteRenderer>();
        // Index 0 is the projectile's own Transform, so index 1 is the first child in its
        // hierarchy; that child's rotation is zeroed before the sprite angle is applied, so reuse
        // does not stack rotations.
        spriteTransform = gameObject.GetComponentsInChildren<Transform>()[1];
        spriteTransform.localEulerAngles = new Vector3(0,0,0);
        spriteTransform.Rotate(Vector3.forward, projectileRotateAmount);
        spriteRenderer.sprite = projectileSprite;
        this.speed = speed;
        this.lifetime = lifetime;
        reflected = false;
        delay = false;
    }

    private void Update()
    {
        if(!reflected)
        {
            // Moves along local up, so the rotation the shooter gave it sets the heading.
            transform.Translate(Vector2.up * speed * Time.deltaTime);
        }
        else
        {
            transform.position += moveDirection * speed * Time.deltaTime;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.isTrigger)
        {
            if (other.CompareTag("Player"))
            {
                PlayerStats.playerHealth.UpdateHealth(damage);
                gameObject.SetActive(false);
                CancelInvoke();
            }

            if(other.CompareTag("Deflect"))
            {
                reflected = true;
                moveDirection = other.GetComponent<Deflect>().moveDirection;
                // Makes the next timed DestroyProjectile restart the timer once, giving a
                // reflected shot one more lifetime.
                delay = true;
            }

            if(other.CompareTag("Enemy"))
            {
                if(reflected)
                {
                    other.GetComponent<Enemy>().UpdateHealth(damage);
                    gameObject.SetActive(false);
                    CancelInvoke();
                }
            }
        }

        // Checked outside the isTrigger test, so solid wall colliders also stop it; clearing delay
        // forces immediate deactivation.
        if(other.CompareTag("Wall"))
        {
            delay = false;
            DestroyProjectile();
        }
    }

    void DestroyProjectile()
    {
        if(delay)
        {
            Invoke("DestroyProjectile", lifetime);
            delay = false;
            return;
        }
        gameObject.SetActive(false);
        CancelInvoke();
    }

    public void UpdateSprite(Sprite projectileSprite)
    {
        spriteRenderer.sprite = projectileSprite;
    }

    public void SetAllStatsOnShoot(int minDamage, int maxDamage, int speed, int lifetime, Sprite projectileSprite)
    {
        this.minDamage = minDamage;
        this.maxDamage = maxDamage;
        this.speed = speed;
        this.lifetime = lifetime;
        spriteRenderer.sprite = projectileSprite;
    }
}
