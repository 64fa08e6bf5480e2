using UnityEngine;

// on the main camera: a blast or a hit shakes the view (ApplyEffect: 0..1 more), fading out
public class CameraEffect : MonoBehaviour {
	public float maxAngle = 4f;
	public float fade = 1.5f;

	float strength;
	float shakeX, shakeY;

	void ApplyEffect (float amount) {
		strength = Mathf.Clamp01(strength + amount);
	}

	void Update () {
		transform.localRotation = transform.localRotation * Quaternion.Euler(-shakeX, 0f, 0f) * Quaternion.Euler(0f, -shakeY, 0f);
		shakeX = shakeY = 0f;
	}

	void LateUpdate () {
		if (strength <= 0f)
			return;
		float a = maxAngle * strength;
		shakeX = Random.Range(-a, a);
		shakeY = Random.Range(-a, a);
		transform.localRotation = transform.localRotation * Quaternion.Euler(0f, shakeY, 0f) * Quaternion.Euler(shakeX, 0f, 0f);
		strength = Mathf.Max(0f, strength - fade * Time.deltaTime);
	}
}
