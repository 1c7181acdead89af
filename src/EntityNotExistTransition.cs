/*
 * Sets an Animator bool once a named object, looked up on state entry, no longer exists; if the
 * object was already missing at entry, the bool is set on the first update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EntityNotExistTransition : StateMachineBehaviour
{

	public string entityName;
	public string transitionBool;

	GameObject targetEntity;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		targetEntity = GameObject.Find(entityName);
	}

	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Unity's null comparison is also true for a destroyed object.
		if (targetEntity == null)
		{
			animator.SetBool(transitionBool, true);
		}
	}
}
