/*
 * While the state runs, spawns an enemy as a child of the animator's object each cooldown, until
 * maxSpawn of its spawns are alive.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnBehaviour : StateMachineBehaviour
{
    List<Enemy> enemiesAlive = new List<Enemy>();

    public float cooldown;
    public int maxSpawn;
    float nextSpawn;

    public Enemy enemySpawn;

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (Time.time > nextSpawn)
        {
            nextSpawn = Time.time + cooldown;
            // Destroyed enemies compare equal to null under Unity's overloaded ==, so this drops
            // dead spawns from the count.
            enemiesAlive.RemoveAll(enemy => enemy == null);
            if (enemiesAlive.Count < maxSpawn)
            {
                Enemy enemy = Instantiate(enemySpawn, animator.transform.position, Quaternion.identity);
                enemy.transform.SetParent(animator.transform);
                enemiesAlive.Add(enemy);
            }
        }
    }
}
