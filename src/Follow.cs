/*
 * Keeps this object at the offset from the player that was measured in Start, applied in
 * LateUpdate after the player has moved.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
    public GameObject player;
    Vector3 offset;

    void Start ()
    {
        offset = transform.position - player.transform.position;
    }
	
	void LateUpdate ()
    {
        transform.position = player.transform.position + offset;
    }
}
