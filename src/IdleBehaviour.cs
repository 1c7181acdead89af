/*
 * In the idle state, Space sets isFollowing and O sets isOrbit; if both keys go down in the same
 * frame, both bools are set.
 */
using UnityEngine;

public class IdleBehaviour : StateMachineBehaviour
{

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            animator.SetBool("isFollowing", true);
        }

        if (Input.GetKeyDown(KeyCode.O))
        {
            animator.SetBool("isOrbit", true);
        }
    }
}
