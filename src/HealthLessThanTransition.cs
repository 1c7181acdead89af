/*
 * Sets the given Animator bool once the enemy's health is strictly below targetHealth; nothing
 * here clears it again.
 */
using UnityEngine;

public class HealthLessThanTransition : StateMachineBehaviour
{

    public int targetHealth;
    public string transitionBool;

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animator.GetComponent<Enemy>().health < targetHealth)
        {
            animator.SetBool(transitionBool, true);
        }
    }
}
