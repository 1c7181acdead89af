/*
 * Reads the horizontal and vertical input axes each frame and passes them to the animator. In each
 * physics step it moves the transform by that direction times speed. Update and FixedUpdate share
 * xInput and yInput, so movement uses the values the latest frame read.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    float xInput;
    float yInput;

    private Rigidbody2D body;

    private Vector3 velocity = Vector3.zero;
    bool isMoving;
    public int speed = 1;
    public Animator animator;
    void Start()
    {
        body = GetComponent<Rigidbody2D>();
        isMoving = false;
    }

    void Update()
    {
        xInput = Input.GetAxis("Horizontal");
        yInput = Input.GetAxis("Vertical");

        animator.SetFloat("Horizontal", xInput);
        animator.SetFloat("Vertical", yInput);
        // Squared length of the raw input, so a diagonal (1, 1) gives 2 and no input gives 0.
        animator.SetFloat("Speed", new Vector2(xInput, yInput).sqrMagnitude);
    }

    void FixedUpdate()
    {
        isMoving = xInput != 0 || yInput != 0;

        if (isMoving){
            Vector3 direction = new Vector3(xInput, yInput, 0f);
            // In FixedUpdate, Time.deltaTime is the fixed step, so xInput 1, speed 1 and a 0.02 s
            // step put the target 0.02 units to the right.
            Vector3 targetPosition = new Vector2(transform.position.x + direction.x * speed * Time.deltaTime, transform.position.y + direction.y * speed * Time.deltaTime);
            transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, 0f);
        }
    }
}
