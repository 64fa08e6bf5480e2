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
		restPosition = base.transform.localPosition;
		restRotation = base.transform.localRotation;
	}

	private void LateUpdate()
	{
		if (!inVeh)
		{
			base.transform.localRotation = Quaternion.Slerp(base.transform.localRotation, restRotation, Time.deltaTime * recoverSpeed);
			base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, restPosition, Time.deltaTime * recoverSpeed);
		}
	}
}
