using UnityEngine;

// on "_UNDERGROUND", the trigger around the underground: inside, the world above (surfaceObjects) and the
// ambient sound are off; ExitUnderGround (leaving, death) turns them back on
public class UnderGround : MonoBehaviour {
	public GameObject[] surfaceObjects = new GameObject[0];

	GameObject ambient;

	void Start () {
		ambient = GameObject.Find("AMBIENT_SOUND");
	}

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player")
			SetUnderGround(true);
	}

	void OnTriggerExit (Collider other) {
		if (other.tag == "Player")
			ExitUnderGround();
	}

	void ExitUnderGround () {
		SetUnderGround(false);
	}

	void SetUnderGround (bool under) {
		foreach (GameObject obj in surfaceObjects)
			if (obj)
				obj.SetActive(!under);
		if (ambient)
			ambient.GetComponent<AudioSource>().enabled = !under;
	}
}
