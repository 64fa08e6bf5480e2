using UnityEngine;

// a mortar: "_STATIC_GUN_MORTAR" stands on its legs (_nogi) and is manned with the use key on its DamageZone
// (the hero sits at pos_slot[0]); a car's mortar (vehicleGun: on the car, its CAR_MORTAR) is worked by the car's gunner.
// A/D turn the base, W/S raise the barrel, the left button fires a shell (loaded by ButtonInventory: ammo).
public class MortarSystem : MonoBehaviour {
	public int ammo;
	public bool _control;
	public bool vehicleGun;
	public GameObject _nogi;
	public Transform _stvol;
	public Transform baseMortat;
	public Transform[] pos_slot = new Transform[1];
	public bool[] allow_slot = new bool[1];
	public int ownerID;
	public GameObject shell;
	public Transform muzzle;
	public AudioClip fireSound;
	public float fireRate = 3f;
	public float turnSpeed = 20f;

	float fireTimer = -10f;
	float enterTimer = -3f;
	float slotsTimer;

	void Update () {
		if (vehicleGun) {
			CarSystem car = GetComponentInParent<CarSystem>();
			_control = car && car._passenger && car.GUNNER_CAR && car._choiceSlot > 0 && car._choiceSlot <= car.CountGunners;
		}else if (Time.time > slotsTimer + 10f) {
			if (_control && Network.PLAYER)
				Network.PLAYER.GetComponent<PhotonView>().RPC("InTurret", PhotonTargets.Others, name);
			else if (!_control && GetComponentsInChildren<HeroBase>().Length == 0)
				allow_slot[0] = false;
			slotsTimer = Time.time;
		}
		if (!_control || !BaseLogic._control)
			return;
		float turn = turnSpeed * Time.deltaTime;
		if (Input.GetKey(KeyCode.A))
			baseMortat.Rotate(0f, -turn, 0f);
		if (Input.GetKey(KeyCode.D))
			baseMortat.Rotate(0f, turn, 0f);
		if (Input.GetKey(KeyCode.W))
			_stvol.Rotate(-turn, 0f, 0f);
		if (Input.GetKey(KeyCode.S))
			_stvol.Rotate(turn, 0f, 0f);
		if (Input.GetKeyDown(KeyCode.Mouse0) && ammo > 0 && Time.time > fireTimer + fireRate) {
			fireTimer = Time.time;
			ammo--;
			Vector3 dir = _stvol.forward;
			ownerID = PhotonNetwork.player.ID;
			FireOff(dir);
			if (Network.PLAYER)
				Network.PLAYER.GetComponent<PhotonView>().RPC("FireMortar", PhotonTargets.Others, dir);
			UpdateAmmo();
		}
		if (!vehicleGun && Input.GetKeyDown(KeyCode.E) && Time.time > enterTimer + 1f)
			ExitCar();
	}

	void ActivateObject () {
		if (vehicleGun || allow_slot[0] || !Network.PLAYER || Time.time < enterTimer + 3f)
			return;
		allow_slot[0] = true;
		_control = true;
		enterTimer = Time.time;
		Network.PLAYER.GetComponent<PhotonView>().RPC("InTurret", PhotonTargets.All, name);
		SetPlayerFree(false);
		SetCameraView(true);
		UpdateAmmo();
	}

	public void ExitCar () {
		if (!_control || vehicleGun)
			return;
		_control = false;
		allow_slot[0] = false;
		enterTimer = Time.time;
		SetCameraView(false);
		SetPlayerFree(true);
		if (Network.PLAYER) {
			// no car part: HeroBase.ExitCar frees the hero, the mortar frees its own slot
			Network.PLAYER.GetComponent<PhotonView>().RPC("ExitCar", PhotonTargets.All, "\n1");
			Network.PLAYER.transform.parent = BaseLogic._player.transform;
			Network.PLAYER.transform.localPosition = new Vector3(0f, -1.088882f, 0f);
			Network.PLAYER.transform.localEulerAngles = Vector3.zero;
		}
	}

	// taken apart into the backpack (ButtonInventory)
	public void ExitCar2 () {
		ExitCar();
		Destroy(gameObject);
	}

	void SetPlayerFree (bool free) {
		GameObject player = BaseLogic._player;
		BaseLogic._playerWeapon.SetActive(free);
		player.GetComponent<Rigidbody>().isKinematic = !free;
		player.GetComponent<FPSPlayer>().INCAR = !free;
		player.GetComponent<FPSPlayer>().crosshairEnabled = free;
		player.GetComponent<FPSPlayer>().DisableKeys(!free);
		player.GetComponent<FPSRigidBodyWalker>().enabled = free;
		player.GetComponent<CapsuleCollider>().enabled = free;
	}

	void SetCameraView (bool view) {
		if (vehicleGun)
			return;
		MouseOrb orb = Camera.main.GetComponent<MouseOrb>();
		Camera.main.GetComponent<CameraKick>().enabled = !view;
		Camera.main.transform.parent.GetComponent<SmoothMouseLook>().enabled = !view;
		orb.enabled = view;
		orb.target = view ? transform : null;
		orb.maxDistance = 6f;
		orb.distance = 6f;
		orb.targetHeight = 1f;
		if (Network.PLAYER)
			Network.PLAYER.SendMessage("SetCustomizeView", view);
	}

	void UpdateAmmo () {
		BaseLogic._chatLabel.GetComponent<UILabel>().text = "Mortar: " + ammo;
	}

	void FireOff (Vector3 dir) {
		Transform from = muzzle ? muzzle : _stvol;
		if (fireSound)
			AudioSource.PlayClipAtPoint(fireSound, from.position);
		if (!shell)
			return;
		GameObject clone = (GameObject)Instantiate(shell, from.position, Quaternion.LookRotation(dir));
		Ballistic bullet = clone.GetComponent<Ballistic>();
		bullet.MINE = true;
		bullet.ownerID = ownerID;
	}
}
