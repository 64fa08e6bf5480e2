/*
 * Runs a networked helicopter for Unity. The local player boards a free seat, flies the rigidbody
 * with rotor lift, drag and torques, and the script tracks fuel, damage, alarm and destruction.
 * Seat claims, boarding, exits, lights, rocket shots and damage go to other clients as Photon RPCs
 * sent from Network.PLAYER. ActivateObject claims the first free entry in allow_slot and starts a
 * fade; one second later a coroutine either seats the player or exits if the slot is flagged
 * occupied. FixedUpdate flies the aircraft only for the local pilot and only while the body is
 * non-kinematic, and Update runs the timers, rotor animation and in-vehicle input.
 */
using System;
using System.Collections;
using UnityEngine;
public class HeliSystem : MonoBehaviour
{
	public int CountGunners = 1;
	public bool cinematic;
	public GameObject PILOT;
	public int _VEH_ID;
	public GameObject StandartPrefab;
	public GameObject NormalModel;
	public GameObject DestroyModel;
	public int SIDE;
	private float _oldTimeSignal;
	public Light fars_light;
	public Material base_material;
	public Material fars_material;
	public Renderer base_model;
	public bool detail_accuma;
	public int FUEL;
	public bool engine_start;
	public bool GUNNER_CAR;
	public GameObject Rocketz;
	public Transform[] RocketPos;
	/// <summary>
	/// Rocket ammunition; Fire spends one per shot and Update stops firing once it reaches 0.
	/// </summary>
	private int rockets = 64;
	private float fireRate;
	public AudioClip _carDoor;
	public AudioClip fireSnd;
	public AudioClip alarmSnd;
	public Light ALARM;
	public GameObject FIRE;
	private float alarm_timer;
	public float fire_timer;
	public GameObject WindZoner;
	public Transform EXIT_POS;
	public Transform POWER;
	public int _choiceSlot;
	public bool _LOCK;
	public bool _control;
	public bool _passenger;
	public bool CAR_GUN;
	private bool _lodSys;
	private float _lodSysTimer;
	public int _damaged;
	public float speedcar;
	public Transform mainRotor;
	public Transform mainRotor2;
	public Transform groundDustEffect;
	private float targetHeight;
	private float groundHeight;
	private float groundEffect;
	private Vector3 effectPosition;
	private float targetRotorPower;
	public float rotorPower;
	private float rotorPitch;
	private float rotorVolume;
	public Quaternion mainRotorOriginalRotation;
	public float mainRotorSpin;
	public int mass = 5000;
	public float engineForce = 90000f;
	public Vector3 turningTorques = new Vector3(40000f, 50000f, 20000f);
	public float pitchRecenterTorque = 0.8f;
	public float rollRecenterTorque = 0.8f;
	public Vector3 drag = new Vector3(4f, 3f, 2f);
	public float angularDrag = 0.5f;
	public float groundEffectHeight = 20f;
	private float pitchInput;
	private float turnInput;
	public float thrustInput;
	private float groundHeightExtrapolated;
	private Vector3 dragDirection;
	private Vector3 dragForces;
	private float pitch;
	private float pitchDampingFactor;
	private float roll;
	private float propMotion;
	private bool queryUserInput = true;
	private int timerPropeller;
	private GameObject PLAYER;
	private int timer;
	private float _fuelTimer;
	public Transform COM;
	private GameObject _fpsCamera;
	private GameObject _player;
	private GameObject _fpsWeapons;
	/// <summary>
	/// Time of the last seat claim or pilot exit; the E key is ignored until 3 seconds after it.
	/// </summary>
	public float _oldTimeEnterCar = -99f;
	private float _oldTime;
	private Vector3 startPos;
	private Quaternion startRot;
	private bool RespawnPos;
	private float RespawnPosTimer;
	public bool _RENT;
	public int _RENT_PRICE;
	public int _oldRENT_PRICE;
	public float _respawnCarTimer;
	/// <summary>
	/// A true entry marks a seat as occupied and false marks it free. Index 0 is the pilot seat;
	/// ActivateObject takes the lowest free index and ExitCar clears the entry again.
	/// </summary>
	public bool[] allow_slot = new bool[8];
	/// <summary>
	/// Seat anchors; their localPosition becomes the seated player's local position.
	/// </summary>
	public Transform[] pos_slot = new Transform[8];
	private float _checkSlotsTimer;
	public int hitPoints = 3000;
	private int hitPointsReal;
	private float _alarm_timer;
	/// <summary>
	/// Lowers hitPoints and, the first time they fall to 1000 or less, tells the other clients and
	/// starts the alarm and fire timers; Update destroys the vehicle 8 seconds after that. Example:
	/// 3000 minus 2100 leaves 900, which marks it damaged. The _damaged check keeps the RPC from
	/// being sent again.
	/// </summary>
	private void ApplyDamage(int damage)
	{
		hitPoints -= damage;
		if (hitPoints <= 1000 && _damaged != 1)
		{
			Network.PLAYER.GetComponent<PhotonView>().RPC("ApplyVehicleDamage2", PhotonTargets.Others, name);
			_alarm_timer = Time.time;
			fire_timer = Time.time;
			_damaged = 1;
		}
	}
	/// <summary>
	/// Swaps in the wreck model and removes the wheels, rigidbody and collider, then destroys the
	/// object after 60 seconds. Disabling this component stops Update and FixedUpdate, which would
	/// otherwise read the removed Rigidbody.
	/// </summary>
	private void RespawnVehicle()
	{
		NormalModel.SetActive(false);
		DestroyModel.SetActive(true);
		foreach (WheelCollider wheelCollider in GetComponentsInChildren<WheelCollider>())
		{
			Destroy(wheelCollider.gameObject);
		}
		Destroy(GetComponent<Rigidbody>());
		Destroy(GetComponent<Collider>());
		enabled = false;
		GetComponent<AudioSource>().enabled = false;
		Destroy(gameObject, 60f);
	}
	/// <summary>
	/// Spawns the explosion and ejects a local occupant with 200 damage before turning the
	/// helicopter into a wreck.
	/// </summary>
	private void DestroyVehicle()
	{
		GameObject explosion = (GameObject)Instantiate(Resources.Load("_EXPLOSION"));
		explosion.GetComponent<Explosion>()._carBoom = true;
		explosion.transform.position = transform.position;
		explosion.transform.rotation = Quaternion.identity;
		if (_control || _passenger)
		{
			ExitCar();
			BaseLogic._player.SendMessage("ApplyDamage2", 200);
		}
		RespawnPos = true;
		RespawnPosTimer = Time.time;
		RespawnVehicle();
	}
	private void Awake()
	{
		// FUEL starts at 0. GoToDriver refills it only in game mode 6, and FixedUpdate shuts the
		// engine off while it is 0.
		_oldTimeEnterCar = -1f;
		PILOT = gameObject;
		GameObject syncParent = GameObject.Find("_BASEPARENTSYNC");
		transform.parent = syncParent.transform;
		hitPointsReal = hitPoints;
		FUEL = 0;
		startPos = transform.position;
		startRot = transform.rotation;
	}
	private void Start()
	{
		// Physics settings come from the public fields so each prefab can tune mass and angular
		// drag.
		CheckStart();
		GetComponent<Rigidbody>().mass = mass;
		GetComponent<Rigidbody>().angularDrag = angularDrag;
		GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
		GetComponent<AudioSource>().loop = true;
		if (mainRotor != null)
		{
			mainRotorOriginalRotation = mainRotor.localRotation;
		}
	}
	/// <summary>
	/// Looks up the first-person player, weapons and camera by name, only when not cached yet.
	/// ActivateObject calls it again before boarding.
	/// </summary>
	private void CheckStart()
	{
		if (!_player)
		{
			_player = GameObject.Find("!!!FPS Player");
		}
		if (!_fpsWeapons)
		{
			_fpsWeapons = GameObject.Find("!!!FPS Weapons");
		}
		if (!_fpsCamera)
		{
			_fpsCamera = GameObject.Find("!!!FPS Camera");
		}
	}
	private void SetCameraView(bool view)
	{
		// Gunners keep the first-person view: slot 1, or slot 2 when CountGunners is 2.
		if (GUNNER_CAR && (_choiceSlot == 1 || (CountGunners == 2 && _choiceSlot == 2)))
		{
			return;
		}
		if (view)
		{
			// Hides the walking character and switches the main camera to an orbit around the
			// helicopter at 22 units. The else branch restores the on-foot orbit values.
			BaseLogic._player.GetComponent<FPSRigidBodyWalker>().characterControl.gameObject.SetActive(false);
			Camera.main.GetComponent<CameraKick>().enabled = false;
			Camera.main.GetComponent<MouseOrb>().enabled = true;
			Camera.main.GetComponent<MouseOrb>().target = transform;
			Camera.main.GetComponent<MouseOrb>().maxDistance = 22f;
			Camera.main.GetComponent<MouseOrb>().distance = 22f;
			Camera.main.GetComponent<MouseOrb>().targetHeight = 3f;
			_fpsCamera.GetComponent<CameraInVehicle>().enabled = false;
			if (Network.PLAYER)
			{
				Network.PLAYER.SendMessage("SetCustomizeView", true);
			}
		}
		else
		{
			BaseLogic._player.GetComponent<FPSRigidBodyWalker>().characterControl.gameObject.SetActive(true);
			Camera.main.GetComponent<CameraKick>().enabled = true;
			Camera.main.GetComponent<MouseOrb>().enabled = false;
			Camera.main.GetComponent<MouseOrb>().target = null;
			Camera.main.GetComponent<MouseOrb>().maxDistance = 10f;
			Camera.main.GetComponent<MouseOrb>().distance = 8f;
			Camera.main.GetComponent<MouseOrb>().targetHeight = 2f;
			_fpsCamera.GetComponent<CameraInVehicle>().enabled = true;
			if (Network.PLAYER)
			{
				Network.PLAYER.SendMessage("SetCustomizeView", false);
			}
			BaseLogic._3rdView = false;
		}
	}
	/// <summary>
	/// Waits the same second as the boarding fade. If the chosen slot was flagged occupied in the
	/// meantime, it backs out with ExitCar. The pilot path prepares fuel and lights, then seats the
	/// player through the shared passenger setup.
	/// </summary>
	private IEnumerator IEGoToDriver()
	{
		yield return new WaitForSeconds(1f);
		if (allow_slot[_choiceSlot])
		{
			ExitCar();
		}
		else
		{
			GoToDriver();
			GoToPassenger(_choiceSlot);
		}
	}
	private IEnumerator IEGoToGunner()
	{
		yield return new WaitForSeconds(1f);
		if (allow_slot[_choiceSlot])
		{
			ExitCar();
		}
		else
		{
			GoToGunner(_choiceSlot);
		}
	}
	private IEnumerator IEGoToPassenger()
	{
		yield return new WaitForSeconds(1f);
		if (allow_slot[_choiceSlot])
		{
			ExitCar();
		}
		else
		{
			GoToPassenger(_choiceSlot);
		}
	}
	/// <summary>
	/// Switches the camera at 0.7 s, partway through the 1.8 s fade, so the cut happens while the
	/// screen is faded.
	/// </summary>
	private IEnumerator InCarEffect()
	{
		BaseLogic._player.SendMessage("FadeIn", 1.8f);
		yield return new WaitForSeconds(0.7f);
		SetCameraView(true);
	}
	private IEnumerator OutCarEffect()
	{
		BaseLogic._player.SendMessage("FadeIn", 0.8f);
		yield return new WaitForSeconds(0.4f);
		ExitCar();
	}
	/// <summary>
	/// Ejects any local occupant, then one second later asks all clients, this one included, to
	/// destroy the vehicle.
	/// </summary>
	private IEnumerator ExitCarSleep()
	{
		if (_passenger || _control)
		{
			StartCoroutine("OutCarEffect");
		}
		yield return new WaitForSeconds(1f);
		Network.PLAYER.GetComponent<PhotonView>().RPC("DestroyVehicle", PhotonTargets.All, name);
	}
	private void GoToDriver()
	{
		// Only game mode 6 fills fuel to 100 and enables detail_accuma, which the light toggle in
		// Update requires.
		if (BaseLogic.GAME_MODE == 6)
		{
			detail_accuma = true;
			FUEL = 100;
		}
	}
	/// <summary>
	/// Seats the player at a gunner slot while leaving the walker enabled in gunner mode, so the
	/// player can still aim and shoot. The RPC payload is the name and slot joined with newlines.
	/// </summary>
	private void GoToGunner(int _slot)
	{
		_player.GetComponent<Rigidbody>().isKinematic = true;
		_player.SendMessage("SetCrosshairType");
		_player.GetComponent<FPSPlayer>().INCAR = true;
		_player.GetComponent<FPSRigidBodyWalker>().isGUNNER = true;
		_player.GetComponent<CapsuleCollider>().enabled = false;
		_player.GetComponent<AudioSource>().enabled = false;
		_player.transform.parent = transform;
		_player.transform.localEulerAngles = Vector3.zero;
		_player.transform.localPosition = new Vector3(pos_slot[_choiceSlot].transform.localPosition.x, pos_slot[_choiceSlot].transform.localPosition.y, pos_slot[_choiceSlot].transform.localPosition.z);
		Network.PLAYER.GetComponent<PhotonView>().RPC("InGunner", PhotonTargets.All, name + "\n" + _choiceSlot);
	}
	/// <summary>
	/// Shared seating for the pilot and passengers: it disables on-foot movement, weapons and
	/// collisions, and parents the player and the first-person camera to the helicopter. The RPC
	/// payload is name, slot and vehicle id, each separated by a newline.
	/// </summary>
	private void GoToPassenger(int _slot)
	{
		// Only the pilot's vehicle id and fuel are published to BaseLogic; ExitCar resets the id
		// to -1.
		if (_control)
		{
			BaseLogic._playerVehicleId = _VEH_ID;
			BaseLogic._playerVehicleFuel = FUEL;
		}
		Network.PLAYER.GetComponent<PhotonView>().RPC("InCar", PhotonTargets.All, name + "\n" + _choiceSlot + "\n" + _VEH_ID);
		Camera.main.GetComponent<CameraKick>().inVeh = true;
		_lodSys = false;
		GetComponent<Rigidbody>().isKinematic = false;
		_fpsWeapons.SetActive(false);
		_fpsCamera.transform.parent = transform;
		_fpsCamera.transform.localEulerAngles = Vector3.zero;
		_fpsCamera.GetComponent<SmoothMouseLook>().enabled = false;
		_fpsCamera.GetComponent<CameraInVehicle>().enabled = true;
		_player.GetComponent<Rigidbody>().isKinematic = true;
		_player.GetComponent<FPSPlayer>().INCAR = true;
		_player.GetComponent<FPSRigidBodyWalker>().crouched = false;
		_player.GetComponent<FPSPlayer>().crosshairEnabled = false;
		_player.GetComponent<FPSPlayer>().DisableKeys(true);
		_player.GetComponent<FPSRigidBodyWalker>().enabled = false;
		_player.GetComponent<Footsteps>().enabled = false;
		_player.GetComponent<HorizontalBob>().enabled = false;
		_player.GetComponent<VerticalBob>().enabled = false;
		_player.GetComponent<Ironsights>().enabled = false;
		_player.GetComponent<CapsuleCollider>().enabled = false;
		_player.GetComponent<AudioSource>().enabled = false;
		_player.transform.parent = transform;
		_player.transform.localEulerAngles = Vector3.zero;
		// The pilot seat puts the player 0.3 units below its anchor.
		if (_choiceSlot == 0)
		{
			_player.transform.localPosition = new Vector3(pos_slot[_choiceSlot].transform.localPosition.x, pos_slot[_choiceSlot].transform.localPosition.y - 0.3f, pos_slot[_choiceSlot].transform.localPosition.z);
		}
		else
		{
			_player.transform.localPosition = new Vector3(pos_slot[_choiceSlot].transform.localPosition.x, pos_slot[_choiceSlot].transform.localPosition.y, pos_slot[_choiceSlot].transform.localPosition.z);
		}
		Camera.main.GetComponent<CameraKick>().inVeh = true;
		Camera.main.transform.parent = null;
	}
	/// <summary>
	/// Boarding is refused while crouched or prone. Slots are scanned in order and the first free
	/// one is claimed. Example with GUNNER_CAR and CountGunners 1: if slot 0 is occupied and slot 1
	/// is free, the player becomes a gunner at 1; if 0 and 1 are occupied and 2 is free, the player
	/// becomes a passenger at 2.
	/// </summary>
	private void ActivateObject()
	{
		if (!BaseLogic._player.GetComponent<FPSRigidBodyWalker>().crouched && !BaseLogic._player.GetComponent<FPSRigidBodyWalker>().proned)
		{
			AudioSource.PlayClipAtPoint(_carDoor, transform.position);
			CheckStart();
			for (int i = 0; i < allow_slot.Length; i++)
			{
				if (!allow_slot[i])
				{
					_oldTimeEnterCar = Time.time;
					Network.PLAYER.GetComponent<PhotonView>().RPC("SetCarAllowSlot", PhotonTargets.Others, name + "\n" + i + "\n" + _VEH_ID);
					if (i == 0)
					{
						StartCoroutine("InCarEffect");
						_control = true;
						_choiceSlot = i;
						StartCoroutine("IEGoToDriver");
						break;
					}
					if (GUNNER_CAR && i <= CountGunners)
					{
						if (!allow_slot[i])
						{
							StartCoroutine("InCarEffect");
							_choiceSlot = i;
							_passenger = true;
							StartCoroutine("IEGoToGunner");
							break;
						}
					}
					else
					{
						StartCoroutine("InCarEffect");
						_choiceSlot = i;
						_passenger = true;
						StartCoroutine("IEGoToPassenger");
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Restores on-foot play and puts the player at EXIT_POS. Without Network.PLAYER it returns
	/// right after restoring the camera, so the seat, components and allow_slot stay as they were.
	/// </summary>
	public void ExitCar()
	{
		BaseLogic._playerVehicleId = -1;
		SetCameraView(false);
		if (Network.PLAYER)
		{
			Network.PLAYER.GetComponent<PhotonView>().RPC("ExitCar", PhotonTargets.All, name + "\n" + _choiceSlot);
		}
		else
		{
			return;
		}
		// Only the pilot seat turns the engine off and stops the rotor sound.
		if (_choiceSlot == 0)
		{
			engine_start = false;
			GetComponent<AudioSource>().Stop();
		}
		_fpsWeapons.SetActive(true);
		_fpsCamera.transform.parent = _fpsWeapons.transform.parent;
		_fpsCamera.transform.localEulerAngles = Vector3.zero;
		_fpsCamera.GetComponent<SmoothMouseLook>().enabled = true;
		_fpsCamera.GetComponent<CameraInVehicle>().enabled = false;
		_player.GetComponent<Rigidbody>().isKinematic = false;
		_player.GetComponent<FPSPlayer>().INCAR = false;
		_player.GetComponent<FPSPlayer>().crosshairEnabled = true;
		_player.GetComponent<FPSPlayer>().DisableKeys(false);
		_player.GetComponent<FPSRigidBodyWalker>().enabled = true;
		_player.GetComponent<FPSRigidBodyWalker>().isGUNNER = false;
		_player.GetComponent<Footsteps>().enabled = true;
		_player.GetComponent<HorizontalBob>().enabled = true;
		_player.GetComponent<VerticalBob>().enabled = true;
		_player.GetComponent<Ironsights>().enabled = true;
		_player.GetComponent<CapsuleCollider>().enabled = true;
		_player.GetComponent<AudioSource>().enabled = true;
		Network.PLAYER.transform.parent = BaseLogic._player.transform;
		GameObject fpsPlayerMain = GameObject.Find("!!!FPS Player Main");
		BaseLogic._player.transform.parent = fpsPlayerMain.transform;
		Network.PLAYER.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		Network.PLAYER.transform.localPosition = new Vector3(0f, -1.088882f, 0f);
		_player.transform.localEulerAngles = Vector3.zero;
		_player.transform.position = EXIT_POS.position;
		_control = false;
		_passenger = false;
		// Frees the seat locally; the other clients learn of it through the ExitCar RPC above.
		allow_slot[_choiceSlot] = false;
		Camera.main.GetComponent<CameraKick>().inVeh = false;
		Camera.main.transform.parent = _fpsCamera.transform;
	}
	private void SetEngine()
	{
		engine_start = true;
		GetComponent<AudioSource>().Play();
	}
	private void FixedUpdate()
	{
		// Kinematic bodies get no flight physics; Update makes the body kinematic when it is more
		// than 400 units from the camera.
		if (GetComponent<Rigidbody>().isKinematic)
		{
			return;
		}
		if (!GetComponent<AudioSource>().isPlaying && thrustInput > 0.1f && engine_start)
		{
			GetComponent<AudioSource>().Play();
		}
		speedcar = GetComponent<Rigidbody>().velocity.magnitude * 2.6f;
		// The centre of mass is reapplied every step from the COM child.
		GetComponent<Rigidbody>().centerOfMass = COM.localPosition;
		pitchInput = 0f;
		turnInput = 0f;
		if (_control)
		{
			if (queryUserInput && engine_start)
			{
				pitchInput = Input.GetAxis("Vertical") * 2f;
				turnInput = Input.GetAxis("Horizontal");
				// Each physics step holding Shift adds 0.0005 thrust until it passes 0.47, and
				// Ctrl takes it off down to 0.3. Going from 0.3 to 0.47 takes 340 steps, about 6.8
				// s at 50 steps per second.
				if (Input.GetKey(KeyCode.KeypadPlus) || Input.GetKey(KeyCode.LeftShift))
				{
					if (thrustInput < 0.47f)
					{
						thrustInput += 0.0005f;
						POWER.Rotate(0f, 0f, 0.35f);
					}
				}
				else if ((Input.GetKey(KeyCode.KeypadMinus) || Input.GetKey(KeyCode.LeftControl)) && thrustInput > 0.3f)
				{
					thrustInput -= 0.0005f;
					POWER.Rotate(0f, 0f, -0.35f);
				}
			}
			// Burns one unit of fuel at most every 10 s, and only while pitching forward past 0.15
			// and turning or holding thrust. Fuel never goes below 0.
			if (pitchInput > 0.15f && (turnInput != 0f || thrustInput != 0f) && Time.time > _fuelTimer + 10f)
			{
				_fuelTimer = Time.time;
				if (FUEL > 0)
				{
					FUEL--;
				}
			}
			// With no fuel the engine stops and pitch input is dropped, though turn input still
			// acts during this step.
			if (FUEL == 0)
			{
				engine_start = false;
				pitchInput = 0f;
			}
			// Lift factor. Example at full 0.47 thrust: 0.564 times 90000 gives 50760 N, just
			// above the 49050 N weight of 5000 kg under default gravity. Damaged, the factor is
			// 0.4465, giving 40185 N, so the helicopter sinks.
			if (_damaged == 1)
			{
				rotorPower = thrustInput * 0.95f;
			}
			else
			{
				rotorPower = thrustInput * 1.2f;
			}
			dragDirection = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
			// Drag is per local axis and grows with the square of speed. Example: 10 m/s straight
			// forward gives -2 times 10 times 10, which is -200 N along local z.
			dragForces = -Vector3.Scale(dragDirection, drag) * GetComponent<Rigidbody>().velocity.magnitude;
			GetComponent<Rigidbody>().AddForce(transform.TransformDirection(dragForces));
			GetComponent<Rigidbody>().AddForce(transform.up * engineForce * rotorPower);
			// pitch is the nose angle in radians, positive when the nose is up.
			pitch = Mathf.Asin(transform.forward.y);
			// Weakens the pitch torque as the nose nears vertical in the commanded direction
			// (1.5708 is pi/2). Example: with the nose 45 degrees down and forward input, the
			// factor is 0.5.
			pitchDampingFactor = 1f - Mathf.Clamp01(-pitch * Mathf.Sign(pitchInput) / 1.57079637f);
			GetComponent<Rigidbody>().AddTorque(transform.right * turningTorques.x * pitchInput * pitchDampingFactor);
			// Pulls the nose back toward level in proportion to the pitch angle.
			GetComponent<Rigidbody>().AddTorque(transform.right * pitchRecenterTorque * turningTorques.x * pitch);
			// Banks into a turn more the further the nose is pitched; when level, turning only
			// yaws.
			GetComponent<Rigidbody>().AddTorque(-transform.forward * turningTorques.z * turnInput * Mathf.Abs(pitch));
			roll = Mathf.Asin(transform.right.y);
			GetComponent<Rigidbody>().AddTorque(-transform.forward * rollRecenterTorque * turningTorques.z * roll);
			GetComponent<Rigidbody>().AddTorque(transform.up * turningTorques.y * turnInput);
			// Adds turnInput/300 straight to the yaw rate each step, on top of the yaw torque.
			GetComponent<Rigidbody>().angularVelocity = new Vector3(GetComponent<Rigidbody>().angularVelocity.x, GetComponent<Rigidbody>().angularVelocity.y + turnInput / 300f, GetComponent<Rigidbody>().angularVelocity.z);
			// Volume eases toward rotorPower, and pitch eases toward the volume at half that rate,
			// so the engine sound lags the thrust.
			rotorVolume = Mathf.Lerp(rotorVolume, rotorPower, Time.deltaTime);
			rotorPitch = Mathf.Lerp(rotorPitch, rotorVolume, Time.deltaTime * 0.5f);
			GetComponent<AudioSource>().pitch = 0.5f + rotorPitch;
			GetComponent<AudioSource>().volume = 0.3f + 1.2f * rotorVolume;
		}
	}
	private void Update()
	{
		// A damaged helicopter blinks its alarm light every 0.5 s and plays the alarm each time
		// the light comes on. It is destroyed once 8 s have passed since fire_timer.
		if (_damaged == 1)
		{
			if (Time.time > alarm_timer + 0.5f)
			{
				if (!ALARM.enabled)
				{
					ALARM.enabled = true;
					AudioSource.PlayClipAtPoint(alarmSnd, pos_slot[0].position, 1f);
				}
				else
				{
					ALARM.enabled = false;
				}
				if (Time.time > fire_timer + 8f)
				{
					DestroyVehicle();
				}
				alarm_timer = Time.time;
			}
			// For a damaged helicopter, the local pilot gets a constant nose-down torque plus
			// extra spin that grows with rotorPower.
			if (_control)
			{
				GetComponent<Rigidbody>().AddTorque(transform.right * turningTorques.x * 2.05f);
				GetComponent<Rigidbody>().AddTorque(-transform.forward * turningTorques.z * 1.15f * Mathf.Abs(pitch));
				GetComponent<Rigidbody>().angularVelocity = new Vector3(GetComponent<Rigidbody>().angularVelocity.x, GetComponent<Rigidbody>().angularVelocity.y + 0.205f * rotorPower, GetComponent<Rigidbody>().angularVelocity.z);
			}
		}
		// Proximity check. Bodies more than 400 units from the main camera become kinematic and
		// wake again when closer. The random offset puts 6 to 8 s between checks and staggers
		// them.
		if (Time.time > _lodSysTimer + 5f)
		{
			if (Camera.main)
			{
				if (Network.PLAYER)
				{
					if (!PILOT)
					{
						StartCoroutine("ExitCarSleep");
					}
				}
				float distance = Vector3.Distance(Camera.main.transform.position, transform.position);
				if (distance < 400f)
				{
					if (_lodSys)
					{
						GetComponent<Rigidbody>().isKinematic = false;
						_lodSys = false;
					}
				}
				else if (!_lodSys)
				{
					GetComponent<Rigidbody>().isKinematic = true;
					_lodSys = true;
				}
			}
			_lodSysTimer = Time.time + UnityEngine.Random.Range(1f, 3f);
		}
		// Every 10 s, slots are all marked free if no HeroBase is under the helicopter, and a
		// local occupant re-sends its seat RPC to the others.
		if (Time.time > _checkSlotsTimer + 10f)
		{
			if (Camera.main)
			{
				Component[] heroes = GetComponentsInChildren<HeroBase>();
				if (heroes.Length == 0)
				{
					for (int i = 0; i < allow_slot.Length; i++)
					{
						allow_slot[i] = false;
					}
				}
			}
			if (_control || _passenger)
			{
				if (Network.PLAYER)
				{
					if (GUNNER_CAR && (_choiceSlot == 1 || (CountGunners == 2 && _choiceSlot == 2)))
					{
						Network.PLAYER.GetComponent<PhotonView>().RPC("InGunner", PhotonTargets.Others, name + "\n" + _choiceSlot);
					}
					else
					{
						if (_control)
						{
							BaseLogic._playerVehicleId = _VEH_ID;
							BaseLogic._playerVehicleFuel = FUEL;
						}
						Network.PLAYER.GetComponent<PhotonView>().RPC("InCar", PhotonTargets.Others, name + "\n" + _choiceSlot + "\n" + _VEH_ID);
					}
				}
			}
			_checkSlotsTimer = Time.time;
		}
		// With no local pilot but the pilot seat occupied, sound and thrustInput follow the
		// observed speed so the rotor animates. Example: speedcar 15 gives an audio pitch of 1.0
		// and a thrust of 0.55.
		if (!_control && allow_slot[0])
		{
			float speedPitch = speedcar / 30f;
			if (speedPitch > 1f)
			{
				speedPitch = 1f;
			}
			if (speedcar > 1f)
			{
				if (!GetComponent<AudioSource>().isPlaying)
				{
					GetComponent<AudioSource>().Play();
				}
				GetComponent<AudioSource>().pitch = 0.5f + speedPitch;
				thrustInput = 0.5f + speedcar / 300f;
			}
		}
		else if (!allow_slot[0] || (_control && (FUEL == 0 || !engine_start)) || (!_control && speedcar < 1f))
		{
			if (thrustInput > 0f)
			{
				GetComponent<AudioSource>().pitch -= 0.001f;
				thrustInput -= 0.001f;
			}
			if (thrustInput < 0.1f)
			{
				engine_start = false;
				if (GetComponent<AudioSource>().isPlaying)
				{
					GetComponent<AudioSource>().Stop();
				}
			}
		}
		if (mainRotor != null)
		{
			if (cinematic)
			{
				thrustInput = 0.1f;
			}
			// Rotor speed in degrees per frame is thrust times 80, capped at 40. The wind zone
			// turns on above 10, which is a thrust above 0.125. cinematic pins thrust at 0.1,
			// which gives 8 degrees per frame.
			propMotion = thrustInput * 80f;
			if (propMotion > 40f)
			{
				propMotion = 40f;
			}
			if (propMotion > 10f)
			{
				WindZoner.SetActive(true);
			}
			else
			{
				WindZoner.SetActive(false);
			}
			mainRotorSpin = Mathf.Repeat(mainRotorSpin + propMotion, 360f);
			mainRotor.localRotation = Quaternion.Euler(0f, mainRotorSpin, 0f);
			// Once damaged, the second rotor stops turning.
			if (_damaged != 1)
			{
				mainRotor2.localRotation = Quaternion.Euler(-mainRotorSpin, 0f, 0f);
			}
		}
		if (_passenger && Input.GetKeyDown("e") && Time.time > _oldTimeEnterCar + 3f)
		{
			StartCoroutine("OutCarEffect");
		}
		// Everything below is pilot-only input.
		if (!_control)
		{
			return;
		}
		// Fires at most one rocket every 0.4 s. The direction comes from one random RocketPos,
		// while Fire picks its spawn point separately, so the two can come from different entries.
		if (Input.GetKeyDown(KeyCode.Mouse0) && Time.time > fireRate + 0.4f)
		{
			if (rockets > 0 && RocketPos.Length > 0)
			{
				int rocketIndex = UnityEngine.Random.Range(0, RocketPos.Length);
				Vector3 direction = RocketPos[rocketIndex].eulerAngles;
				Fire(direction);
				if (Network.PLAYER)
				{
					Network.PLAYER.GetComponent<PhotonView>().RPC("FireVehicle", PhotonTargets.Others, direction);
				}
			}
			fireRate = Time.time;
		}
		if (Input.GetKeyDown("e") && Time.time > _oldTimeEnterCar + 3f)
		{
			RaycastHit hit;
			// The pilot may leave only if nothing lies within 1 unit to the left of EXIT_POS.
			if (!Physics.Raycast(EXIT_POS.position, EXIT_POS.TransformDirection(Vector3.left), out hit, 1f))
			{
				StartCoroutine("OutCarEffect");
				_oldTimeEnterCar = Time.time;
			}
		}
		// L toggles the lights, at most once a second, and only with detail_accuma set.
		if (Input.GetKeyDown(KeyCode.L) && BaseLogic._control && Time.time > _oldTimeSignal + 1f && fars_light && detail_accuma)
		{
			if (fars_light.enabled)
			{
				SetLight(false);
			}
			else
			{
				SetLight(true);
			}
			if (Network.PLAYER)
			{
				Network.PLAYER.GetComponent<PhotonView>().RPC("SetVehicleLight", PhotonTargets.Others, fars_light.enabled);
			}
			_oldTimeSignal = Time.time;
		}
	}
	/// <summary>
	/// Lights on puts fars_material in material slot 1; lights off puts base_material back there.
	/// The renderer needs at least two materials.
	/// </summary>
	private void SetLight(bool fars)
	{
		if (fars)
		{
			Material[] materials = base_model.GetComponent<Renderer>().materials;
			materials[0] = base_material;
			materials[1] = fars_material;
			base_model.GetComponent<Renderer>().materials = materials;
			fars_light.enabled = true;
		}
		else
		{
			Material[] materials = base_model.GetComponent<Renderer>().materials;
			materials[0] = base_material;
			materials[1] = base_material;
			base_model.GetComponent<Renderer>().materials = materials;
			fars_light.enabled = false;
		}
	}
	/// <summary>
	/// Without a rocket prefab, nothing happens and no ammunition is spent.
	/// </summary>
	private void Fire(Vector3 direction)
	{
		if (Rocketz)
		{
			AudioSource.PlayClipAtPoint(fireSnd, transform.position, 1f);
			rockets--;
			int rocketIndex = UnityEngine.Random.Range(0, RocketPos.Length);
			GameObject rocket = Instantiate(Rocketz, RocketPos[rocketIndex].position, RocketPos[rocketIndex].rotation) as GameObject;
			rocket.transform.eulerAngles = direction;
		}
	}
	/// <summary>
	/// Only the local pilot judges impacts, and anything on layer 12 is ignored. Example: a 14 m/s
	/// impact only damages, so Update destroys the helicopter 8 s later; above 15 m/s it is also
	/// destroyed at once.
	/// </summary>
	private void OnCollisionEnter(Collision col)
	{
		if (_control && col.gameObject.layer != 12)
		{
			if (col.relativeVelocity.magnitude > 12f)
			{
				if (Network.PLAYER)
				{
					Network.PLAYER.GetComponent<PhotonView>().RPC("DamagedVehicle", PhotonTargets.Others, name);
				}
				fire_timer = Time.time;
				_damaged = 1;
			}
			if (col.relativeVelocity.magnitude > 15f)
			{
				if (Network.PLAYER)
				{
					Network.PLAYER.GetComponent<PhotonView>().RPC("DestroyVehicle", PhotonTargets.Others, name);
				}
				DestroyVehicle();
			}
		}
	}
}
