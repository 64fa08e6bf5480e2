using UnityEngine;

// "_EXPLOSION" and the shells' and mines' blasts: hurts what is near, less with distance.
// Each client hurts its own player and the vehicle it drives; creatures only from its own blasts.
// A vehicle's own blast (_carBoom) does not hurt vehicles.
public class Explosion : MonoBehaviour {
	public bool _carBoom;
	public int ownerID;
	public float radius = 12f;
	public int damage = 150;
	public int vehicleDamage = 1500;

	void Start () {
		Destroy(gameObject, 10f);
		Vector3 pos = transform.position;
		if (BaseLogic._player && !BaseLogic.PLAYER_DEATH) {
			float d = Vector3.Distance(pos, BaseLogic._player.transform.position);
			if (d < radius && FPSPlayer.hitPointsReal > 0) {
				BaseLogic._player.SendMessage("ApplyDamage", Hurt(damage, d));
				if (FPSPlayer.hitPointsReal <= 0 && ownerID > 0 && Network.PLAYER && ownerID != PhotonNetwork.player.ID)
					Network.PLAYER.GetComponent<PhotonView>().RPC("DeathExplode", PhotonTargets.Others, ownerID);
			}
			if (d < radius * 2f && Camera.main)
				Camera.main.SendMessage("ApplyEffect", 1f - d / (radius * 2f), SendMessageOptions.DontRequireReceiver);
		}
		if (!_carBoom) {
			foreach (CarSystem car in FindObjectsOfType<CarSystem>())
				HurtVehicle(car.gameObject, car._control);
			foreach (HeliSystem heli in FindObjectsOfType<HeliSystem>())
				HurtVehicle(heli.gameObject, heli._control);
			foreach (TrackSystem tank in FindObjectsOfType<TrackSystem>())
				HurtVehicle(tank.gameObject, tank._control);
		}
		if (ownerID == 0 || ownerID != PhotonNetwork.player.ID)
			return;
		foreach (AnimalAI animal in FindObjectsOfType<AnimalAI>()) {
			float d = Vector3.Distance(pos, animal.transform.position);
			if (d < radius && !animal.isDead)
				animal.SendMessage("ApplyDamage", (float)Hurt(damage, d));
		}
		foreach (HeroBase hero in FindObjectsOfType<HeroBase>()) {
			float d = Vector3.Distance(pos, hero.transform.position);
			if (d < radius && hero.BOT && !hero._syncDead)
				hero.SendMessage("ApplyDamage", Hurt(damage, d));
		}
	}

	void HurtVehicle (GameObject vehicle, bool driven) {
		float d = Vector3.Distance(transform.position, vehicle.transform.position);
		if (driven && d < radius)
			vehicle.SendMessage("ApplyDamage", Hurt(vehicleDamage, d));
	}

	int Hurt (int full, float distance) {
		return (int)(full * (1f - distance / radius));
	}
}
