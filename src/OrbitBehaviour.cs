/*
 * Circles the enemy around the player at a fixed radius and angular speed while this Animator
 * state runs, pausing while noMove is set.
 */
using UnityEngine;

public class OrbitBehaviour : StateMachineBehaviour
{
	[HideInInspector]
	public Transform target;

	public float orbitDistance;
	public float orbitDegreesPerSec;

	Quaternion defaultRotation;

	Vector3 zAxis = new Vector3(0,0,1);

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		defaultRotation.Set(0, 0, 0, 0);
	}

	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (!animator.GetComponent<Enemy>().noMove)
		{
			// Puts the enemy back on the circle before rotating, e.g. from 5 units away with
			// orbitDistance 2 it moves to 2 units along the same direction.
			animator.transform.position = target.position + (animator.transform.position - target.position).normalized * orbitDistance;

			animator.transform.RotateAround(target.position, zAxis, orbitDegreesPerSec * Time.deltaTime);

			// Undoes the spin that RotateAround adds to the object's own rotation.
			animator.transform.rotation = defaultRotation;
		}
	}
}
