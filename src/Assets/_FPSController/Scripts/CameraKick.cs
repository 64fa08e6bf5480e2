using UnityEngine;

public class CameraKick : MonoBehaviour
{
	public GameObject weaponObj;

	public float recoverSpeed = 6f;

	[HideInInspector]
	public bool inVeh;

	private Vector3 restPosition;

	private Quaternion restRotation;

	private void Awake()
	{
		restPosition = transform.localPosition;
		restRotation = transform.localRotation;
	}

	private void LateUpdate()
	{
		if (!inVeh)
		{
			transform.localRotation = Quaternion.Slerp(transform.localRotation, restRotation, Time.deltaTime * recoverSpeed);
			transform.localPosition = Vector3.Lerp(transform.localPosition, restPosition, Time.deltaTime * recoverSpeed);
		}
	}
}
