using UnityEngine;

public class CameraInVehicle : MonoBehaviour
{
	public float sensitivity = 4f;

	public float maxYaw = 120f;

	public float maxPitch = 60f;

	public float eyeHeight = 0.9f;

	private float yaw;

	private float pitch;

	private void OnEnable()
	{
		yaw = 0f;
		pitch = 0f;
	}

	private void LateUpdate()
	{
		yaw = Mathf.Clamp(yaw + Input.GetAxis("Mouse X") * sensitivity, -maxYaw, maxYaw);
		pitch = Mathf.Clamp(pitch + Input.GetAxis("Mouse Y") * sensitivity, -maxPitch, maxPitch);
		if (BaseLogic._player)
		{
			transform.position = BaseLogic._player.transform.position + BaseLogic._player.transform.up * eyeHeight;
		}
		transform.localRotation = Quaternion.Euler(-pitch, yaw, 0f);
		Camera mainCamera = Camera.main;
		if (mainCamera && mainCamera.transform.parent == null)
		{
			mainCamera.transform.position = transform.position;
			mainCamera.transform.rotation = transform.rotation;
		}
	}
}
