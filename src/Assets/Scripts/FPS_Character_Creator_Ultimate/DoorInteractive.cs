using UnityEngine;

// a door the use key opens and closes (FPSPlayer plays the sound and tells the others: OpenDoor / CloseDoor).
// Rotating: turns openAngle on its hinge; else slides by openOffset. Closed: locked.
public class DoorInteractive : MonoBehaviour {
	public bool isOpen;
	public bool Closed;
	public bool Rotating = true;
	public bool isMetalSound;
	public float openAngle = 90f;
	public Vector3 openOffset = new Vector3(1.2f, 0f, 0f);
	public float speed = 3f;

	Vector3 shutPos;
	Quaternion shutRot;
	float useTimer = -1f;

	void Awake () {
		shutPos = transform.localPosition;
		shutRot = transform.localRotation;
	}

	void Update () {
		Vector3 pos = isOpen && !Rotating ? shutPos + openOffset : shutPos;
		Quaternion rot = isOpen && Rotating ? shutRot * Quaternion.Euler(0f, openAngle, 0f) : shutRot;
		transform.localPosition = Vector3.Lerp(transform.localPosition, pos, Time.deltaTime * speed);
		transform.localRotation = Quaternion.Slerp(transform.localRotation, rot, Time.deltaTime * speed);
	}

	void PickUpItem () {
		if (Closed || Time.time < useTimer + 1f)
			return;
		useTimer = Time.time;
		isOpen = !isOpen;
	}

	void OpenDoor () {
		isOpen = true;
	}

	void CloseDoor () {
		isOpen = false;
	}
}
