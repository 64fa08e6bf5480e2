using UnityEngine;

// on "!Water Zone Trigger": the player in the water wades, swims once the surface (the top of its box trigger)
// is swimDepth over its middle, holds breath with the camera under it; OutWater ends it (leaving, death, respawn)
public class WaterZone : MonoBehaviour {
	public float swimDepth = 0.4f;

	FPSRigidBodyWalker walker;

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player" && other.GetComponent<FPSRigidBodyWalker>() && !BaseLogic.PLAYER_DEATH) {
			walker = other.GetComponent<FPSRigidBodyWalker>();
			walker.inWater = true;
			BaseLogic.INWATER = true;
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.tag == "Player")
			OutWater();
	}

	void Update () {
		if (!walker)
			return;
		BoxCollider box = GetComponent<BoxCollider>();
		float surface = transform.position.y + (box.center.y + box.size.y / 2f) * transform.localScale.y;
		bool swim = walker.transform.position.y < surface - swimDepth;
		if (swim && !walker.swimming)
			walker.swimStartTime = Time.time;
		walker.swimming = swim;
		bool below = Camera.main.transform.position.y < surface;
		if (below && !walker.holdingBreath)
			walker.diveStartTime = Time.time;
		walker.belowWater = below;
		walker.holdingBreath = below;
	}

	void OutWater () {
		if (walker) {
			walker.inWater = false;
			walker.swimming = false;
			walker.belowWater = false;
			walker.holdingBreath = false;
		}
		walker = null;
		BaseLogic.INWATER = false;
	}
}
