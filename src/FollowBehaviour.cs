/*
 * Moves the enemy straight toward the player at speed units per second while this Animator state
 * runs, pausing while the Enemy's noMove flag is set.
 */
using UnityEngine;

public class FollowBehaviour : StateMachineBehaviour
{
	Transform playerPos;

	public float speed;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Cached on entry; an object tagged Player and an Enemy component on the animator's object
		// are both required.
		playerPos = GameObject.FindGameObjectWithTag("Player").transform;
	}

	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if(!animator.GetComponent<Enemy>().noMove)
		animator.transform.position = Vector2.MoveTowards(animator.transform.position, playerPos.position, speed* Time.deltaTime);
	}
}
