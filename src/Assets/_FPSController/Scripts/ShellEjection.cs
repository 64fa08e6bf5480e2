using UnityEngine;

public class ShellEjection : MonoBehaviour
{
	public float lerpSpeed = 32f;

	[HideInInspector]
	public GameObject playerObj;

	[HideInInspector]
	public GameObject gunObj;

	[HideInInspector]
	public Transform lerpShell;

	private void Start()
	{
		WeaponBehavior weapon = gunObj.GetComponent<WeaponBehavior>();
		Rigidbody shellBody = GetComponent<Rigidbody>();
		if (shellBody)
		{
			shellBody.velocity += playerObj.GetComponent<Rigidbody>().velocity;
			shellBody.angularVelocity = gunObj.transform.TransformDirection(new Vector3(weapon.shellRotateUp, weapon.shellRotateSide, 0f)) * 40f;
		}
		Object.Destroy(gameObject, weapon.shellDuration);
		Object.Destroy(lerpShell.gameObject, weapon.shellDuration);
	}

	private void LateUpdate()
	{
		if (lerpShell)
		{
			lerpShell.position = Vector3.Lerp(lerpShell.position, transform.position, Time.deltaTime * lerpSpeed);
			lerpShell.rotation = transform.rotation;
		}
	}
}
