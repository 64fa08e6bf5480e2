using UnityEngine;

public class Ironsights : MonoBehaviour
{
	public enum zoomType
	{
		hold = 0,
		toggle = 1,
		both = 2
	}

	public zoomType zoomMode = zoomType.both;

	public float gunPositionSpeed = 8f;

	[HideInInspector]
	public bool reloading;

	[HideInInspector]
	public float climbMove;

	private Vector3 gunOffset;

	private FPSPlayer FPSPlayerComponent;

	private FPSRigidBodyWalker FPSWalkerComponent;

	private void Awake()
	{
		FPSPlayerComponent = GetComponent<FPSPlayer>();
		FPSWalkerComponent = GetComponent<FPSRigidBodyWalker>();
	}

	private void Update()
	{
		Transform cameraTransform = FPSWalkerComponent.CameraObj.transform;
		cameraTransform.position = transform.position + Vector3.up * FPSWalkerComponent.midPos;
	}

	private void LateUpdate()
	{
		Transform cameraTransform = FPSWalkerComponent.CameraObj.transform;
		Transform weaponTransform = FPSPlayerComponent.weaponObj.transform;
		WeaponBehavior weapon = FPSPlayerComponent.weaponObj.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>();
		Vector3 target;
		if (FPSPlayerComponent.zoomed && !reloading)
		{
			target = new Vector3(weapon.weaponZoomXPosition, weapon.weaponZoomYPosition, weapon.weaponZoomZPosition);
		}
		else if (FPSWalkerComponent.sprintActive && FPSWalkerComponent.canRun)
		{
			target = new Vector3(weapon.weaponSprintXPosition, weapon.weaponSprintYPosition, weapon.weaponSprintZPosition);
		}
		else
		{
			target = new Vector3(weapon.weaponUnzoomXPosition, weapon.weaponUnzoomYPosition, weapon.weaponUnzoomZPosition);
		}
		target.y += climbMove;
		gunOffset = Vector3.Lerp(gunOffset, target, Time.deltaTime * gunPositionSpeed);
		weaponTransform.position = cameraTransform.position + cameraTransform.TransformDirection(gunOffset);
		weaponTransform.rotation = cameraTransform.rotation;
	}
}
