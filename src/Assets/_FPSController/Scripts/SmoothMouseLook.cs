using UnityEngine;

public class SmoothMouseLook : MonoBehaviour
{
	public float sensitivity = 4f;

	public float minimumY = -75f;

	public float maximumY = 75f;

	public float recoilSpeed = 10f;

	public float panicShake = 3f;

	[HideInInspector]
	public float inputY;

	[HideInInspector]
	public float recoilX;

	[HideInInspector]
	public float recoilY;

	private float rotationX;

	private float rotationY;

	private float panicStart;

	private float panicLength;

	private void Start()
	{
		rotationX = transform.eulerAngles.y;
	}

	private void Update()
	{
		if (Time.timeScale <= 0f)
		{
			return;
		}
		float recoilStepX = recoilX * Mathf.Clamp01(Time.deltaTime * recoilSpeed);
		float recoilStepY = recoilY * Mathf.Clamp01(Time.deltaTime * recoilSpeed);
		recoilX -= recoilStepX;
		recoilY -= recoilStepY;
		rotationX = Mathf.Repeat(rotationX + Input.GetAxis("Mouse X") * sensitivity + recoilStepX, 360f);
		rotationY = Mathf.Clamp(rotationY + Input.GetAxis("Mouse Y") * sensitivity + recoilStepY, minimumY, maximumY);
		inputY = rotationY;
		float shakeX = 0f;
		float shakeY = 0f;
		if (panicStart + panicLength > Time.time)
		{
			float amount = panicShake * (1f - (Time.time - panicStart) / panicLength);
			shakeX = Random.Range(0f - amount, amount);
			shakeY = Random.Range(0f - amount, amount);
		}
		transform.rotation = Quaternion.Euler(0f - (rotationY + shakeY), rotationX + shakeX, 0f);
	}

	public void SetMinMaxY(int limit)
	{
		minimumY = -limit;
		maximumY = limit;
	}

	public void StartPanic(float length)
	{
		panicStart = Time.time;
		panicLength = length;
	}
}
