using UnityEngine;

// on the main camera: a blast or a hit shakes the view (ApplyEffect: 0..1 more), fading out
public class CameraEffect : MonoBehaviour {
	public float maxAngle = 4f;
	public float fade = 1.5f;

	float strength;
	Quaternion offset = Quaternion.identity;

	void ApplyEffect (float amount) {
		strength = Mathf.Clamp01(strength + amount);
	}

	void Update () {
		transform.localRotation = transform.localRotation * Quaternion.Inverse(offset);
		offset = Quaternion.identity;
	}

	void LateUpdate () {
		if (strength <= 0f)
			return;
		float a = maxAngle * strength;
		offset = Quaternion.Euler(Random.Range(-a, a), Random.Range(-a, a), 0f);
		transform.localRotation = transform.localRotation * offset;
		strength = Mathf.Max(0f, strength - fade * Time.deltaTime);
	}
}
