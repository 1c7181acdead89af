/*
 * Animator state behaviour that fires volleys from pooled enemy shots each cooldown while the
 * state runs: either a fixed fan of angles measured from world up, or a spread centred on the
 * player. Each shot is positioned, rotated and scaled before BeingSpawned sets its stats.
 */
using UnityEngine;

public class ShootBehaviour : StateMachineBehaviour
{
    public int defaultAngle;
    int currentAngle;
    public int arcGap;

    public float cooldown;
    public int shots;
    float nextFire;

    public int minDamage;
    public int maxDamage;
    public float speed;
    public float lifetime;

    public bool targeted;

    Transform playerPos;

    public Sprite projectileSprite;

    public float projectileRotateAmount;

    public Vector3 projectileScale;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        currentAngle = defaultAngle;
        if (targeted)
        {
            if (shots % 2 == 0)
            {
                // Centres an even count on the aim: shots 4 and arcGap 10 give -5 - 10 = -15, so
                // shots go at -15, -5, 5 and 15.
                currentAngle = (arcGap / 2) * -1 - arcGap * ((shots / 2) - 1);
            }
            else
            {
                // An odd count puts the middle shot on the aim: shots 3 and arcGap 10 give -10, so
                // shots go at -10, 0 and 10.
                currentAngle = arcGap * -1 * (((shots + 1) / 2) - 1);
            }
        }
        // Writes the start angle back so each volley in OnStateUpdate restarts from it.
        defaultAngle = currentAngle;
        // Throws if no object is tagged Player, since GetComponent is then called on null.
        playerPos = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        // An unset scale, with x of zero, defaults to 8 by 8.
        if(projectileScale.x == 0)
        {
            projectileScale.Set(8, 8, 0);
        }
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!animator.GetComponent<Enemy>().noShoot)
        {
            // nextFire starts at zero and is not reset on state entry, so the first update fires
            // at once.
            if (Time.time > nextFire)
            {
                currentAngle = defaultAngle;
                nextFire = Time.time + cooldown;
                if(!targeted)
                {
                    // Fans out from defaultAngle around the Z axis in steps of arcGap; an empty
                    // pool skips that shot, but the angle still advances.
                    for (int i = 0; i < shots; i++)
                    {
                        GameObject shot = ObjectPoolingManager.SharedInstance.GetPooledEnemyShot();
                        if (shot != null)
                        {
                            shot.transform.position = animator.transform.position;
                            shot.transform.rotation = Quaternion.AngleAxis(currentAngle, Vector3.forward);
                            shot.transform.localScale = projectileScale;
                            shot.SetActive(true);
                            shot.GetComponent<EnemyProjectile>().BeingSpawned(minDamage, maxDamage, lifetime, speed, projectileSprite, projectileRotateAmount);
                        }
                        currentAngle += arcGap;
                    }
                }
                else if(targeted && arcGap != 0)
                {
                    for (int i = 0; i < shots; i++)
                    {
                        GameObject shot = ObjectPoolingManager.SharedInstance.GetPooledEnemyShot();
                        if (shot != null)
                        {
                            shot.transform.position = animator.transform.position;
                            shot.transform.rotation = Quaternion.identity;
                            // Points local up at the player, then Rotate offsets it by this shot's
                            // spread angle.
                            shot.transform.up = playerPos.position - shot.transform.position;
                            shot.transform.Rotate(0, 0, currentAngle);
                            shot.transform.localScale = projectileScale;
                            shot.SetActive(true);
                            shot.GetComponent<EnemyProjectile>().BeingSpawned(minDamage, maxDamage, lifetime, speed, projectileSprite, projectileRotateAmount);
                        }
                        currentAngle += arcGap;
                    }
                }
                else if(targeted)
                {
                    GameObject shot = ObjectPoolingManager.SharedInstance.GetPooledEnemyShot();
                    if (shot != null)
                    {
                        shot.transform.position = animator.transform.position;
                        shot.transform.rotation = Quaternion.identity;
                        shot.transform.up = playerPos.position - shot.transform.position;
                        shot.transform.localScale = projectileScale;
                        shot.SetActive(true);
                        shot.GetComponent<EnemyProjectile>().BeingSpawned(minDamage, maxDamage, lifetime, speed, projectileSprite, projectileRotateAmount);
                    }
                }
                

            }
        }
    }
}
