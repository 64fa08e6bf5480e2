using UnityEngine;

public class MouseOrb : MonoBehaviour
{
	public Transform target;

	public float distance = 8f;

	public float minDistance = 2f;

	public float maxDistance = 10f;

	public float targetHeight = 2f;

	public float xSpeed = 250f;

	public float ySpeed = 120f;

	public float zoomRate = 20f;

	public float yMinLimit = -20f;

	public float yMaxLimit = 80f;

	[HideInInspector]
	public bool _HeroOsmotr;

	private float x;

	private float y;

	private void OnEnable()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = (angles.x > 180f) ? (angles.x - 360f) : angles.x;
	}

	private void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		if (!_HeroOsmotr || Input.GetMouseButton(1))
		{
			x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
			y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
		}
		y = Mathf.Clamp(y, yMinLimit, yMaxLimit);
		distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * zoomRate * 0.02f * Mathf.Abs(distance), minDistance, maxDistance);
		Quaternion rotation = Quaternion.Euler(y, x, 0f);
		transform.rotation = rotation;
		transform.position = target.position + Vector3.up * targetHeight - rotation * Vector3.forward * distance;
	}
}
