/*
 * Shows a damage pop-up for destroyTime seconds, raised by offset and shifted sideways by a random
 * amount up to randomizeIntensity.x.
 */
using UnityEngine;

public class FloatingText : MonoBehaviour
{
	public float destroyTime = 0.2f;
	public Vector3 offset = new Vector3(0,1.1f);
	public Vector3 randomizeIntensity = new Vector3(0.2f,0,0);

	void Start()
	{
		Destroy(gameObject, destroyTime);
		transform.localPosition += offset;
		transform.localPosition += new Vector3(Random.Range(-randomizeIntensity.x, randomizeIntensity.x), Random.Range(-randomizeIntensity.y, randomizeIntensity.y));
	}
}
