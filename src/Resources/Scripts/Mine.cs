using UnityEngine;

// "_AT_MINE" (vehicles) and "_AP_MINE" (vehicles and players), named "_MINE_AT_<owner>_id_<item>" by HeroBase:
// armed a while after it is dropped, blows up under whoever sets it off here and, by RPC, on the other clients
public class Mine : MonoBehaviour {
	public bool antiTank;
	public float armTime = 5f;
	public GameObject _explosion;

	float dropTime;
	bool exploded;

	void Start () {
		dropTime = Time.time;
	}

	void OnTriggerEnter (Collider other) {
		if (exploded || Time.time < dropTime + armTime)
			return;
		bool vehicle = other.GetComponent<CarSystem>() && other.GetComponent<CarSystem>()._control || other.GetComponent<HeliSystem>() && other.GetComponent<HeliSystem>()._control || other.GetComponent<TrackSystem>() && other.GetComponent<TrackSystem>()._control;
		if (vehicle || !antiTank && other.tag == "Player") {
			ExplosionMine();
			if (Network.PLAYER)
				Network.PLAYER.GetComponent<PhotonView>().RPC("ExploseMine", PhotonTargets.Others, name);
		}
	}

	void ExplosionMine () {
		if (exploded)
			return;
		exploded = true;
		Object blast = _explosion ? _explosion : Resources.Load("_EXPLOSION");
		GameObject expl = (GameObject)Instantiate(blast, transform.position, Quaternion.identity);
		string[] parts = name.Split('_');
		int owner = 0;
		if (parts.Length > 3)
			int.TryParse(parts[3], out owner);
		if (expl.GetComponent<Explosion>())
			expl.GetComponent<Explosion>().ownerID = owner;
		Destroy(gameObject);
	}
}
