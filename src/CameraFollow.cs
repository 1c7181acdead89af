using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public float dampTime = 0.15f;
	private Vector3 velocity = Vector3.zero;
	public Transform target;

    private Camera cam;

    private void Start()
    {
        cam = GetComponent<Camera>();
    }

	void FixedUpdate()
	{
		if (target)
		{
			Vector3 cameraZ = cam.WorldToViewportPoint(target.position); //Gets Camera's Z Position
			Vector3 offset = target.position - cam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, cameraZ.z)); //Takes Character's Position and Adds Offset to Center the Character.
			Vector3 destination = transform.position + offset;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}
}
