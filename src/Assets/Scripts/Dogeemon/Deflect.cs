using UnityEngine;

public class Deflect : MonoBehaviour
{
    // Bullet speed
    private float speed = 5f;

    // Bullet movement
    [HideInInspector]
    public Vector3 moveDirection;

    // Start is called before the first frame update
    void Start()
    {
        // Getting position of mouse, changing into world position, minus bullet pos then normalising it to get direction
        // to move from mouse
        moveDirection = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        moveDirection.z = 0;
        moveDirection.Normalize();

        // Removing bullet after 0.5s
        Invoke("DestroyProjectile", 0.5f);
    }

    void Update()
    {
        // Moving bullet in direction of mouse
        transform.position += moveDirection * speed * Time.deltaTime;
    }

    // Destroys projectile after method call
    void DestroyProjectile()
    {
        Destroy(gameObject);
    }
}
