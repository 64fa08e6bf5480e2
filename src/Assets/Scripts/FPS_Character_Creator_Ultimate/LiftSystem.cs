using UnityEngine;

// the use key on a lift's button moves its cabin up or down, while its generator runs (none: always);
// on a generator it switches it: one out in the open takes a fuel can (item 77) in hand to start.
// The other clients follow by RPC ActivateButton (ActivateObject2).
public class LiftSystem : MonoBehaviour {
	public bool isGenerator;
	public bool isGeneratorOn;
	public bool isGeneratorInBunker;
	public LiftSystem generator;
	public Transform cabin;
	public Vector3 upOffset = new Vector3(0f, 10f, 0f);
	public float speed = 2f;
	public AudioClip sound;

	bool up;
	Vector3 down;
	float useTimer = -2f;

	void Start () {
		if (cabin)
			down = cabin.localPosition;
	}

	void Update () {
		if (cabin)
			cabin.localPosition = Vector3.Lerp(cabin.localPosition, up ? down + upOffset : down, speed * Time.deltaTime);
	}

	void ActivateObject () {
		if (Time.time < useTimer + 2f)
			return;
		if (isGenerator && !isGeneratorOn && !isGeneratorInBunker) {
			int slot = BaseLogic.PLAYER_ACTIVE_SLOT_REAL;
			if (slot < 0 || BaseLogic.PLAYER_SLOT_REAL[slot] != 77)
				return;
			BaseLogic.RemoveItem(slot, 100);
		}
		useTimer = Time.time;
		ActivateObject2();
		if (Network.PLAYER)
			Network.PLAYER.GetComponent<PhotonView>().RPC("ActivateButton", PhotonTargets.Others, name);
	}

	void ActivateObject2 () {
		if (isGenerator)
			isGeneratorOn = !isGeneratorOn;
		else if (!generator || generator.isGeneratorOn)
			up = !up;
		else
			return;
		if (sound)
			AudioSource.PlayClipAtPoint(sound, transform.position);
	}
}
