using UnityEngine;

public class AbilityShot : MonoBehaviour
{
    // Projectiles movement
    private Vector3 moveDirection;

    // Ability type refers to the effect enemy receives on contact
    public string abilityType;

    private Enemy enemy;

    private void Start()
    {
        // Getting position of mouse, changing into world position, minus bullet pos then normalising it to get direction
        // to move from mouse
        moveDirection = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        moveDirection.z = 0;
        moveDirection.Normalize();

        // Removing shot after 4s
        Invoke("DestroyProjectile", 4f);
    }

    private void Update()
    {
        // Moving projectiles in direction of mouse
        transform.position += moveDirection * 7f * Time.deltaTime;
    }

    private void DestroyProjectile()
    {
        // Destroying the projectiles
        Destroy(gameObject);
    }

    // When the collider for the arrow enters the other collider
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Enemy"))
        {
            // Gets enemy component of the enemy hit
            enemy = collision.GetComponent<Enemy>();

            switch (abilityType)
            {
                case "paralyze":
                    enemy.UpdateHealth(5);
                    // Stops move
                    enemy.noMove = true;
                    // Resume move after 3 s
                    enemy.Invoke("RemoveParalyze", 3f);
                    break;

                case "stun":
                    enemy.UpdateHealth(5);
                    // Stops shoot
                    enemy.noShoot = true;
                    // Resume shoot after 3 s
                    enemy.Invoke("RemoveStun", 3f);
                    break;

                case "bleeding":
                    // 1 dmg every second for 5 seconds
                    enemy.StartCoroutine(enemy.DamageOverTime(1, 5, 5));
                    break;

                default:
                    break;
            }

            DestroyProjectile();
        }
    }
}
