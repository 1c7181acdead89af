/*
 * Sets transitionBool whenever the player, found by tag each frame, is closer than targetDistance,
 * and clears the deactivate bool unless its name is empty.
 */
using UnityEngine;

public class PlayerWithinTransition : StateMachineBehaviour
{
	public int targetDistance;
	public string transitionBool;
	public string deactivate;

	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (Vector3.Distance(GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>().position, animator.transform.position) < targetDistance)
		{
			animator.SetBool(transitionBool, true);
            if(deactivate != "")
            {
                animator.SetBool(deactivate, false);
            }
        }
	}
}
