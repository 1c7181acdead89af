/*
 * Wanders the enemy around the spot where it stood on state entry. It walks to a marker object,
 * waits startWaitTime seconds once within 0.2 units, then moves the marker to a new random point
 * inside the min and max box. Movement stops while the Enemy's noMove flag is set.
 */
using UnityEngine;

public class PatrolBehaviour : StateMachineBehaviour
{
	public float speed;
	private float waitTime;
	public float startWaitTime;

	public Vector3 originalPosition;


	public GameObject moveSpot;
	public float minX;
	public float maxX;
	public float minY;
	public float maxY;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		waitTime = startWaitTime;
		// The field is replaced with the new instance, so after this it holds the spawned marker
		// under MainSceneHolder rather than the prefab, and each later entry clones that marker.
		moveSpot = Instantiate(moveSpot);
		moveSpot.transform.parent = GameObject.Find("MainSceneHolder").transform;
		originalPosition = animator.GetComponent<Enemy>().transform.position;
		// Offsets are picked per axis, e.g. origin (4,2) with X range -3..3 and Y range -1..1
		// gives a point between (1,1) and (7,3).
		moveSpot.transform.position = new Vector2(originalPosition.x + Random.Range(minX, maxX), originalPosition.y + Random.Range(minY, maxY));
	}


	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (!animator.GetComponent<Enemy>().noMove)
		{
			animator.transform.position = Vector2.MoveTowards(animator.transform.position, moveSpot.transform.position, speed * Time.deltaTime);

			if (Vector2.Distance(animator.transform.position, moveSpot.transform.position) < 0.2f)
			{
				if (waitTime <= 0)
				{
					moveSpot.transform.position = new Vector2(originalPosition.x + Random.Range(minX, maxX), originalPosition.y + Random.Range(minY, maxY));
					waitTime = startWaitTime;
				}
				else
				{
					// The wait counts down only while the enemy is at the marker.
					waitTime -= Time.deltaTime;
				}
			}
		}
	}
}
