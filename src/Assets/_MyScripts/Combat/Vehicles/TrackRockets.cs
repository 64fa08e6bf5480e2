using UnityEngine;

// a tank's second gun (TrackSystem's Bullet2 from its RocketPos): the gunner fires it with the right button
public class TrackRockets : MonoBehaviour {
	float fireTimer;

	void Update () {
		TrackSystem tank = GetComponent<TrackSystem>();
		if (tank._GunControl && BaseLogic._control && Input.GetKey(KeyCode.Mouse1) && Time.time > fireTimer + tank.fireRateReal2) {
			Vector3 direction = tank._GUN.transform.forward;
			Shoot(tank, direction, false);
			if (Network.PLAYER)
				Network.PLAYER.GetComponent<PhotonView>().RPC("FireVehicle2", PhotonTargets.Others, direction);
			fireTimer = Time.time;
		}
	}

	void Fire2 (Vector3 direction) {
		Shoot(GetComponent<TrackSystem>(), direction, true);
	}

	void Shoot (TrackSystem tank, Vector3 direction, bool others) {
		if (!tank.Bullet2 || tank.RocketPos.Length == 0)
			return;
		Transform from = tank.RocketPos[Random.Range(0, tank.RocketPos.Length)];
		GameObject clone = (GameObject)Instantiate(tank.Bullet2, from.position, Quaternion.FromToRotation(Vector3.forward, direction));
		Ballistic bullet = clone.GetComponent<Ballistic>();
		bullet.isOthers = others;
		if (!others)
			bullet.weaponObj = BaseLogic._playerWeapon;
		bullet.SetDamage(tank.gunDamage2);
		bullet.SIDE = tank.SIDE;
	}
}
