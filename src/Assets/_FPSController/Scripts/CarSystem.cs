/*
 * Runs a networked vehicle. It seats the local player in one of the seat slots, swaps the player's
 * first-person camera and controls for a vehicle view, and turns keyboard input into
 * wheel-collider torque and steering on each physics step. Seat state is held in allow_slot and is
 * mirrored to other clients through RPCs sent on Network.PLAYER's PhotonView. ActivateObject
 * starts an entry, a one-second coroutine then seats the player through GoToGunner or
 * GoToPassenger, and ExitCar undoes the seating. Distance to the main camera toggles _lodSys,
 * which stops physics and wheel updates for far vehicles. Falling to 1000 hit points arms an
 * eight-second timer that explodes the vehicle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Photon;
using UnityEngine;

public class CarSystem : Photon.MonoBehaviour
{
	/// <summary>
	/// Awake points this at the vehicle's own object. Update's periodic check starts ExitCarSleep
	/// when it tests false, so clearing it from outside makes the occupant leave and sends the
	/// destroy RPC.
	/// </summary>
	public GameObject PILOT;

	/// <summary>
	/// When GUNNER_CAR is set, slots 1 through CountGunners are gunner seats and any higher slot is
	/// a passenger seat. Slot 0 is always the driver.
	/// </summary>
	public int CountGunners = 1;
	public int _VEH_ID;
	public int Prods;
	public int ProdsType;
	public GameObject ProdsModel;
	public GameObject StandartPrefab;
	public GameObject NormalModel;
	public GameObject DestroyModel;

	//side
	public int SIDE;
	public Light fars_light;
	public Material base_material;
	public Material fars_material;
	public Material stopaki_material;
	public Renderer base_model;
	public LensFlare[] lensFlares;

	public ParticleSystem smoke_small;
	public ParticleSystem smoke_gaz;
	public bool detail_accuma;
	/// <summary>
	/// Awake resets this to 0. GoToDriver sets it to 100 only in game mode 6. FixedUpdate takes one
	/// unit at most every ten seconds while the local driver accelerates with the engine running,
	/// and at 0 the engine is forced off.
	/// </summary>
	public int FUEL;
	/// <summary>
	/// SetEngine turns this on for a car whose driver seat is taken but which is not driven here,
	/// once its speed passes 20. For the local driver, FixedUpdate clears it whenever FUEL is 0.
	/// </summary>
	public bool engine_start;
	public bool GUNNER_CAR;

	public Transform EXIT_POS;

	/// <summary>
	/// Time of the last crash effect, so that OnCollisionEnter plays at most one effect per second.
	/// </summary>
	private float _damageTimer;
	private float _fuelTimer;
	public float accel;
	public float steer;
	/// <summary>
	/// Below this speed, with throttle and no brake, maxAccel is multiplied by 90. A value above 0
	/// also lets full steering build up _zanos.
	/// </summary>
	public float _driftSpeedMin;
	public float _driftSpeedMax;
	public int _respawnTime;
	/// <summary>
	/// Base acceleration captured in Awake. It is restored after the low-speed boost ends and when
	/// the brake key is released.
	/// </summary>
	private float oldmaxAccel;
	private Vector3 startPos;
	private Quaternion startRot;

	/// <summary>
	/// Counter that moves in steps of 2 within 0 to 180. It rises each physics step while steering
	/// is beyond ±0.9 and falls otherwise. At 100 or more, RPM stops climbing; at 2 or more,
	/// maxAccel is not reset to its base value.
	/// </summary>
	private int _zanos;

	public Vector3 _defaultPos;
	public Quaternion _defaultRot;
	/// <summary>
	/// True means the vehicle counts as far away, so FixedUpdate and UpdateWheels return at once.
	/// Awake starts it true, GoToPassenger clears it, and Update's distance check sets it either
	/// way.
	/// </summary>
	public bool _lodSys;
	/// <summary>
	/// Update checks distance once Time.time passes this value plus 5 s, and then sets it to now
	/// plus a random 1 to 3 s. Checks therefore run every 6 to 8 seconds.
	/// </summary>
	public float _lodSysTimer;
	/// <summary>
	/// UpdateWheels copies the pose of each collider to the mesh at the same index, so
	/// m_WheelMeshes must be at least as long as this array.
	/// </summary>
	public WheelCollider[] m_WheelColliders = new WheelCollider[4];
	public GameObject[] m_WheelMeshes = new GameObject[4];
	public WheelEffects[] m_WheelEffects = new WheelEffects[4];
	public float wheelOffset = 0.1f;
	public float wheelRadius = 0.4f;
	private float _backStiff;
	private float _frontStiff;
	private float _backFStiff;
	private float _frontFStiff;
	/// <summary>
	/// Seat index the local player chose; 0 is the driver. It also indexes pos_slot and allow_slot.
	/// </summary>
	public int _choiceSlot;

	public AudioClip _gearNew;
	public AudioClip _carDoor;
	public AudioClip _signalSnd;
	public AudioClip _roadWheels;

	public GameObject _signal;
	private float _oldTimeSignal;

	public bool _control;

	public bool _passenger;
	public bool MOTO;

	public GameObject PRODUCTS;
	public bool CAR_PRODS;
	public bool CAR_GUN;
	public GameObject CAR_MORTAR;

	public GameObject TURREL;
	public GameObject RUL;
	public GameObject RUL2;

	/// <summary>
	/// A true entry marks a seat as taken. ActivateObject looks for the first false entry, ExitCar
	/// sets the player's own seat back to false, and Update clears every entry when no HeroBase is
	/// left under the vehicle.
	/// </summary>
	public bool[] allow_slot = new bool[8] {false, false, false, false, false, false, false, false};
	/// <summary>
	/// The local position of each slot transform is copied as the player's local position under the
	/// vehicle, so these transforms are expected to be direct children of the vehicle.
	/// </summary>
	public Transform[] pos_slot = new Transform[8];

	/// <summary>
	/// With FWD, the front wheels get motor torque; without it, the back wheels do. WD4 adds torque
	/// to the front wheels in either case.
	/// </summary>
	public bool FWD;
	public bool WD4;
	/// <summary>
	/// Start reads the friction of indices 0 and 1, or only index 0 when MOTO is set. wheelsF must
	/// be at least as long as this array.
	/// </summary>
	public WheelCollider[] WColForward;
	public WheelCollider[] WColBack;
	/// <summary>
	/// Holds front wheels at indices 0 and 1 and back wheels from index 2 on, matching RepairWheel
	/// and DamageWheel. Awake sizes it from wheelsF plus wheelsB.
	/// </summary>
	public bool[] WDead;
	public Transform[] wheelsF;
	public Transform[] wheelsB;

	/// <summary>
	/// Forward throttle is cut above this speed. With the default of 0, any forward movement cuts
	/// it.
	/// </summary>
	public float maxSpeed = 0f;
	/// <summary>
	/// Rigidbody speed times 2.6, updated in FixedUpdate only while the vehicle is not in LOD. A
	/// speed of 10 gates crash effects, breaking objects and the driver's exit; 15 gates running
	/// over characters.
	/// </summary>
	public float speedcar = 0f;

	public Transform COM;
	public float maxBrake = 75;
	public float maxSteer = 30;
	public float maxAccel = 25;

    /// <summary>
    /// Simulated engine revs. They run from about 100 up to 650 and drive the engine audio pitch.
    /// </summary>
    private float RPM;
    /// <summary>
    /// Current gear, from 1 to 4. It divides the RPM gain so that higher gears climb more slowly.
    /// </summary>
    private int TRANS;																//Transmission changing variables
    private GameObject basecam;

    /// <summary>
    /// Space sets and clears both brake flags together. While either is set, CarMove leaves torque
    /// alone, because Update has already applied full braking.
    /// </summary>
    private bool BRAKE;
    private bool BRAKE2;																//set to true to handbrake
    private int timer;
    //Wheelcollider / friction settings
    private WheelFrictionCurve BL_FwdCurve;
    private WheelFrictionCurve BR_FwdCurve;												//Changes handling/grip of different wheels
    private WheelFrictionCurve FL_FwdCurve;
    private WheelFrictionCurve FR_FwdCurve;
    private WheelFrictionCurve BL_SdwCurve;
    private WheelFrictionCurve BR_SdwCurve;
    private WheelFrictionCurve FL_SdwCurve;
    private WheelFrictionCurve FR_SdwCurve;
    private GameObject _player;
    private GameObject _fpsWeapons;
	public float _gtaStyleTimer;
    
    protected WheelData[] wheels;

    private GameObject _fpsCamera;
    private bool RespawnPos;
    private float RespawnPosTimer;

    private GameObject _uiBase;
	public bool _RENT;
	public int _RENT_PRICE;
	public int _oldRENT_PRICE;

	/// <summary>
	/// Starts at 2500 by default. ApplyDamage lowers it, and reaching 1000 arms the destruction
	/// timer.
	/// </summary>
	public int hitPoints = 2500;
	public float _respawnCarTimer;
	private float _checkSlotsTimer;
	private int hitPointsReal;
	/// <summary>
	/// Time of the last enter or exit. A second press of the e key is ignored until 3 seconds
	/// later.
	/// </summary>
	public float _oldTimeEnterCar = -99;

	/// <summary>
	/// Becomes 1 once hit points reach 1000. This stops the damage RPC from being sent again and
	/// arms Update's eight-second countdown to DestroyVehicle.
	/// </summary>
	private int _damaged;
	private float _alarm_timer;

	//====================================================================================
	private void ApplyDamage(int damage)
	{
		// Example: with 2500 points, a hit of 1600 leaves 900. That first crossing notifies others
		// and starts the alarm, and later hits only lower the number.
		hitPoints -= damage;

		if (hitPoints<=1000 && _damaged != 1)
		{
			Network.PLAYER.GetComponent<PhotonView>().RPC("ApplyVehicleDamage2", PhotonTargets.Others, transform.name);
			_alarm_timer = Time.time;
			_damaged = 1;
		}
	}
	//====================================================================================
	private void RespawnVehicle()
	{
			// NormalModel is hidden only when a wreck model is assigned; without one, the normal
			// model stays visible.
			if (DestroyModel)
			{
				NormalModel.SetActive(false);
				DestroyModel.SetActive(true);
			}
			// Removes the wheel collider objects, the rigidbody and the collider, and disables
			// this script and its audio. The wreck then stays inert until it is destroyed after 60
			// seconds.
			Component[] components = GetComponentsInChildren<WheelCollider>();
			foreach (WheelCollider w in components)
			{
				Destroy(w.gameObject);
			}
			Destroy(GetComponent<Rigidbody>());
			Destroy(GetComponent<Collider>());
			enabled = false;
			GetComponent<AudioSource>().enabled = false;
			Destroy(gameObject, 60);
	}
	//====================================================================================
	private void SetProds(int typeprod)
	{
		ProdsModel.SetActive(true);
	}
	//====================================================================================
	private void HideProds(int typeprod)
	{
		ProdsModel.SetActive(false);
	}
	//====================================================================================
	private void DestroyVehicle()
	{
		GameObject gobj = (GameObject) Instantiate(Resources.Load("_EXPLOSION"));
		gobj.GetComponent<Explosion>()._carBoom = true;
		gobj.transform.position = transform.position;
		gobj.transform.rotation = Quaternion.identity;
		// ExitCar runs before RespawnVehicle, so the player is unparented before the vehicle is
		// scheduled for destruction. Destroying the vehicle would otherwise take its child objects
		// with it.
		if (_control || _passenger)
		{
			ExitCar();
			BaseLogic._player.SendMessage("ApplyDamage2", 200);
		}
		RespawnPos = true;
		RespawnPosTimer = Time.time;
		RespawnVehicle();
	}
	//====================================================================================
	private void SetCameraView(bool view)
	{
        // Gunner seats keep the first-person camera, so the view is not switched for them.
        if (_choiceSlot > 0 && GUNNER_CAR && _choiceSlot <= CountGunners) { return; }
		// True gives an orbit camera around the vehicle (distance 8, max 12, height 2) and hides
		// the character controller object. False restores the first-person camera and sets the
		// orbit limit back to 10.
		if (view)
		{
			BaseLogic._player.GetComponent<FPSRigidBodyWalker>().characterControl.gameObject.SetActive(false);
			Camera.main.GetComponent<CameraKick>().enabled = false;
			Camera.main.GetComponent<MouseOrb>().enabled = true;
			Camera.main.GetComponent<MouseOrb>().target = transform;
			Camera.main.GetComponent<MouseOrb>().maxDistance = 12;
			Camera.main.GetComponent<MouseOrb>().distance = 8;
			Camera.main.GetComponent<MouseOrb>().targetHeight = 2;
			_fpsCamera.GetComponent<CameraInVehicle>().enabled = false;
			if (Network.PLAYER) 
			{
                // Only the driver seat sets the InCar animator flag here. ExitCar clears it for
                // every seat.
                if (_choiceSlot == 0)
                {
                    Network.PLAYER.GetComponent<Animator>().SetBool("InCar", true);
                }
				Network.PLAYER.SendMessage ("SetCustomizeView", true);				
			}
		}
		else 
		{
			BaseLogic._player.GetComponent<FPSRigidBodyWalker>().characterControl.gameObject.SetActive(true);
			Camera.main.GetComponent<CameraKick>().enabled = true;
			Camera.main.GetComponent<MouseOrb>().enabled = false;
			Camera.main.GetComponent<MouseOrb>().target = null;
			Camera.main.GetComponent<MouseOrb>().maxDistance = 10;
			Camera.main.GetComponent<MouseOrb>().distance = 8;
			Camera.main.GetComponent<MouseOrb>().targetHeight = 2;
			_fpsCamera.GetComponent<CameraInVehicle>().enabled = true;
			if (Network.PLAYER) 
			{
				Network.PLAYER.SendMessage ("SetCustomizeView", false);
			}
		}
	}
	//====================================================================================
	IEnumerator IEGoToDriver()
	{
		yield return new WaitForSeconds(1.0f);
		// If the chosen seat became marked as taken during the one-second wait, the entry is
		// abandoned through ExitCar.
		if(allow_slot[_choiceSlot])
		{
			ExitCar();
		}
		else
		{
			// The driver is seated the same way as a passenger; GoToDriver only adds mode-specific
			// setup first.
			GoToDriver();
			GoToPassenger(_choiceSlot);
		}
	}
	//====================================================================================
	IEnumerator IEGoToGunner()
	{
		yield return new WaitForSeconds(1.0f);
		if(allow_slot[_choiceSlot])
		{
			ExitCar();
		}
		else
		{
			GoToGunner(_choiceSlot);
		}	
	}
	//====================================================================================
	IEnumerator IEGoToPassenger()
	{
		yield return new WaitForSeconds(1.0f);
		if(allow_slot[_choiceSlot])
		{
			ExitCar();
		}
		else
		{
			GoToPassenger(_choiceSlot);
		}
	}
	//====================================================================================
	private void GoToDriver()
	{
		// In game mode 6, taking the wheel gives full fuel and enables detail_accuma. That flag
		// gates the horn, the headlights and the brake lights.
		if (BaseLogic.GAME_MODE == 6){
			detail_accuma = true; 
			FUEL = 100;
		}
	}
	//====================================================================================
	private void GoToGunner(int _slot)
	{
		// Unlike a passenger, a gunner keeps the walker component enabled (flagged isGUNNER) and
		// its camera and weapons. The body is made kinematic and collider-less and rides along as
		// a child of the vehicle.
		_player.GetComponent<Rigidbody>().isKinematic = true;
		_player.SendMessage("SetCrosshairType");
		_player.GetComponent<FPSPlayer>().INCAR = true;
		_player.GetComponent<FPSRigidBodyWalker>().isGUNNER = true;
		_player.GetComponent<CapsuleCollider>().enabled = false;
		_player.GetComponent<AudioSource>().enabled = false;

		_player.transform.parent = transform;
		_player.transform.localEulerAngles = Vector3.zero;
		_player.transform.localPosition = new Vector3(pos_slot[_choiceSlot].transform.localPosition.x,pos_slot[_choiceSlot].transform.localPosition.y,pos_slot[_choiceSlot].transform.localPosition.z);
		
		// The RPC payload is the vehicle name and the slot, separated by a newline.
		Network.PLAYER.GetComponent<PhotonView>().RPC("InGunner", PhotonTargets.All, (transform.name+"\n"+_choiceSlot));	
	}
	//====================================================================================
	private void GoToPassenger(int _slot)
	{
		// Only the driver records the vehicle id and fuel in BaseLogic. ExitCar resets the id to
		// -1.
		if(_control)
		{
			BaseLogic._playerVehicleId = _VEH_ID;
			BaseLogic._playerVehicleFuel = FUEL;
		}

		// The payload is the vehicle name, the slot and the vehicle id, separated by newlines.
		Network.PLAYER.GetComponent<PhotonView>().RPC("InCar", PhotonTargets.All, (transform.name+"\n"+_choiceSlot+"\n"+_VEH_ID));
		Camera.main.GetComponent<CameraKick>().inVeh = true;
		_lodSys = false;

		// The rigidbody is made non-kinematic so the occupied vehicle simulates physics. Clearing
		// _lodSys just before this keeps FixedUpdate running for it right away.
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
		// Passengers sit 0.3 units below the slot's local position.
		_player.transform.localPosition = new Vector3(pos_slot[_choiceSlot].transform.localPosition.x,pos_slot[_choiceSlot].transform.localPosition.y - 0.3f,pos_slot[_choiceSlot].transform.localPosition.z);

        Camera.main.GetComponent<CameraKick>().inVeh = true;
        // Detaches the main camera so the orbit view can move it freely. ExitCar parents it back
        // under the first-person camera.
        Camera.main.transform.parent = null;

    }
	//====================================================================================
	private void ActivateObject()
	{
		// Entry is refused while the player is crouched or prone.
		if (!BaseLogic._player.GetComponent<FPSRigidBodyWalker>().crouched && !BaseLogic._player.GetComponent<FPSRigidBodyWalker>().proned)
		{
			AudioSource.PlayClipAtPoint(_carDoor, transform.position);
			// Refreshes the cached player objects in case they did not exist when Start ran.
			CheckStart();

			// Takes the first free seat in index order, so the driver seat wins whenever it is
			// free. Example: with slot 0 taken, GUNNER_CAR set and CountGunners 1, a free slot 1
			// becomes a gunner seat. Slot 2 would be a passenger seat.
			for (int i = 0; i<allow_slot.Length; i++)
			{
                if (!allow_slot[i])
                {
					_oldTimeEnterCar = Time.time;
					// The occupied-seat RPC goes out before the seat type is decided. The seat
					// itself is not marked as taken locally here.
					Network.PLAYER.GetComponent<PhotonView>().RPC("SetCarAllowSlot", PhotonTargets.Others, (transform.name+"\n"+i+"\n"+_VEH_ID));						
						
                    if (i == 0)
                    {
                        StartCoroutine("InCarEffect");
                        _control = true;
                        _choiceSlot = i;
                        StartCoroutine("IEGoToDriver");
                        break;
                    }
                    else
                    {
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
	}
	//====================================================================================
	public void ExitCar()
	{
		// Public counterpart of the entry path. It is also reached from DestroyVehicle, from
		// OutCarEffect and from an abandoned entry, so it must work for any seat.
		Network.PLAYER.GetComponent<Animator>().SetBool("InCar", false);
        BaseLogic._playerVehicleId = -1;
		if(CAR_MORTAR)
		{
			CAR_MORTAR.GetComponent<MortarSystem>()._control = false;
		}
		SetCameraView(false);
		accel = 0;
		if (!smoke_small.isStopped)
		{
			smoke_small.Stop();
		}
		if (Network.PLAYER) {
			Network.PLAYER.GetComponent<PhotonView>().RPC("ExitCar", PhotonTargets.All, (transform.name+"\n"+_choiceSlot));
		}
		// Only the driver's exit stops the engine and its sound; a passenger leaving does not
		// touch them.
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

		// The character objects are parented back in order: the networked body goes under
		// BaseLogic._player, and that goes under the object named "!!!FPS Player Main". That
		// object must exist, or the lookup returns null and the next line throws.
		Network.PLAYER.transform.parent = BaseLogic._player.transform;
		GameObject _fpsc =  GameObject.Find("!!!FPS Player Main");
		BaseLogic._player.transform.parent = _fpsc.transform;
		Network.PLAYER.transform.localEulerAngles = new Vector3(0,0,0);
		Network.PLAYER.transform.localPosition = new Vector3(0,-1.088882f,0);
		_player.transform.localEulerAngles = Vector3.zero;
		// The player is placed at EXIT_POS. While driving, Update only allows this once a one-unit
		// ray to the left of EXIT_POS hits nothing.
		_player.transform.position = EXIT_POS.position;
		_control = false;
		_passenger = false;
		// Frees only the local player's own seat, locally. The other clients learn of it from the
		// ExitCar RPC.
		allow_slot[_choiceSlot] = false;
		Camera.main.GetComponent<CameraKick>().inVeh = false;
		Camera.main.transform.parent = _fpsCamera.transform;
	}
	//====================================================================================
	private void Awake()
	{
		PILOT = gameObject;
		_oldTimeEnterCar = -1;

		foreach (LensFlare l in lensFlares)
		{
			l.enabled = false;
		}

        // The vehicle is parented under an object named "_BASEPARENTSYNC", which must be present
        // in the scene when this runs.
        GameObject subParent = GameObject.Find("_BASEPARENTSYNC");
        transform.parent = subParent.transform;
		hitPointsReal = hitPoints;
		// Example: a rent price of 10 stores 890 here.
		_oldRENT_PRICE = _RENT_PRICE * 89;
        _lodSys = true;
        FUEL = 0;
		// Sized from the wheel transform arrays, so those arrays must match the collider arrays
		// that index it in CarMove.
		WDead = new bool[wheelsF.Length + wheelsB.Length];
		startPos = transform.position;
		startRot = transform.rotation;
		oldmaxAccel = maxAccel;
		_frontStiff = 0.064f;
		_backStiff = 0.064f;
		_frontFStiff = 0.184f;
		_backFStiff = 0.184f;
	}
	//====================================================================================
	private void Start()
	{
		CheckStart();
		_respawnCarTimer = Time.time;
        _defaultPos = transform.position;
        _defaultRot = transform.rotation;
        RPM = 100;
        // The centre of mass comes from the COM transform. FixedUpdate applies it again on every
        // driven step.
        GetComponent<Rigidbody>().centerOfMass = COM.localPosition;
        TRANS = 1;
        BL_FwdCurve = WColBack[0].forwardFriction;
        BR_FwdCurve = WColBack[1].forwardFriction;
        FL_FwdCurve = WColForward[0].forwardFriction;
		if (!MOTO)
		{
             FR_FwdCurve = WColForward[1].forwardFriction;
		}
        BL_SdwCurve = WColBack[0].sidewaysFriction;
        BR_SdwCurve = WColBack[1].sidewaysFriction;
        FL_SdwCurve = WColForward[0].sidewaysFriction;
		if (!MOTO)
		{
        	FR_SdwCurve = WColForward[1].sidewaysFriction;
		}
        // Front wheels fill the first entries and back wheels follow, offset by the number of
        // front colliders.
        wheels = new WheelData[WColForward.Length + WColBack.Length];
        for (int i = 0; i < WColForward.Length; i++)
        {
            wheels[i] = SetupWheels(wheelsF[i], WColForward[i]);
        }
        for (int i = 0; i < WColBack.Length; i++)
        {
            wheels[i + WColForward.Length] = SetupWheels(wheelsB[i], WColBack[i]);
        }
	}

	//====================================================================================
	private void CheckStart()
	{
		// Finds the player, weapons and camera by exact object name and caches them. A lookup is
		// repeated only while its cached reference is still null.
		if (!_player)
		{
			_player = GameObject.Find ("!!!FPS Player");
		}
		if (!_fpsWeapons)
		{
			_fpsWeapons = GameObject.Find ("!!!FPS Weapons");
		}
		if (!_fpsCamera) 
		{
			_fpsCamera = GameObject.Find ("!!!FPS Camera");
		}
	}

	//====================================================================================
	private void OnCollisionEnter(Collision other)
	{
		// Crash feedback needs speed of at least 10 and at least one second since the last effect.
		// Objects with RigidBodyExplore are skipped here, because OnTriggerEnter handles them.
		if (speedcar >= 10 && Time.time > _damageTimer + 1f)
		{
			if (!other.gameObject.GetComponent<RigidBodyExplore>())
			{
				ContactPoint p = other.contacts [0];
				GameObject gobj = (GameObject)Instantiate(Resources.Load ("DestroyObjSmoke"));
				gobj.transform.position=p.point;
				// The crash sound is picked at random from the local player's _destroyObj array
				// and played through the _signal source at low volume.
				int randomIndex = UnityEngine.Random.Range(0, BaseLogic._player.GetComponent<FPSPlayer>()._destroyObj.Length);
				_signal.GetComponent<AudioSource>().volume = 0.1f;
				_signal.GetComponent<AudioSource>().pitch = 1;
				_signal.GetComponent<AudioSource>().clip = BaseLogic._player.GetComponent<FPSPlayer>()._destroyObj[randomIndex];
				_signal.GetComponent<AudioSource>().Play();
				_damageTimer = Time.time;
			}
		}
	}
	//====================================================================================
	private void OnTriggerEnter(Collider other)
	{
		// Only the local driver at speed 15 or more affects colliders on layer 21. Their
		// InputDamage component must point to the hit character's root object.
		if (_control && speedcar >= 15 && Network.PLAYER && other.gameObject.layer == 21)
		{
			GameObject _hit = other.GetComponent<InputDamage>().HeroBase;
			// An enemy-side hero is killed outright: its sync and animator are turned off, it is
			// ragdolled, and Death is sent to all with the local player's ID. A same-side hero is
			// left untouched.
			if (_hit.GetComponent<Heroserialize>() && _hit.GetComponent<HeroBase>().SIDE != BaseLogic.SideReal)
			{
				_hit.GetComponent<Heroserialize>().enabled=false;
				HeroBase hitHero = _hit.GetComponent<HeroBase>();
				hitHero.animator.enabled = false;
				_hit.SendMessage("RagdollOn"); 
				hitHero.photonView.RPC("Death", PhotonTargets.All, PhotonNetwork.player.ID);
				hitHero._syncDead = true;
			}
			else if (!_hit.GetComponent<Heroserialize>())
			{
				// A non-hero takes 200 damage. The value is boxed as a float when an AnimalAI is
				// present and as an int otherwise, so that SendMessage matches the receiver's
				// parameter type.
				_hit.SendMessage("ApplyDamage", _hit.GetComponent<AnimalAI>() ? (object)200f : 200);
			}
		}
		// Breakable objects marked both destroyed and no-destroy are broken at speed 10 or more,
		// whoever is driving, with a louder random sound from _destroyObj2.
		if (speedcar >= 10 && other.GetComponent<RigidBodyExplore>() && other.GetComponent<RigidBodyExplore>().isDestroyedObject && other.GetComponent<RigidBodyExplore>().isNoDestroy)
		{
			int randomIndex = UnityEngine.Random.Range(0, BaseLogic._player.GetComponent<FPSPlayer>()._destroyObj2.Length);
			_signal.GetComponent<AudioSource>().volume = 0.4f;
			_signal.GetComponent<AudioSource>().pitch = 1;
			_signal.GetComponent<AudioSource>().clip = BaseLogic._player.GetComponent<FPSPlayer>()._destroyObj2[randomIndex];
			_signal.GetComponent<AudioSource>().Play();
			other.SendMessage ("DestroyObjecty");
		}
	}
	//==================================================
	WheelData SetupWheels(Transform wheel, WheelCollider col)
	{
		// Records each wheel's starting local position with its transform and collider; rotation
		// is left at 0.
		return new WheelData()
		{
			wheelTransform = wheel,
			col = col,
			wheelStartPos = wheel.transform.localPosition,
		};
	}
	//====================================================================================
	void ResetBrakes()
	{
        BRAKE = false;
		foreach (WheelCollider w in WColBack)
		{
			w.brakeTorque = 0;
		}
		foreach (WheelCollider w in WColForward)
		{
			w.brakeTorque = 0;
		}
	}
	//====================================================================================
	void RepairWheel(int wheel)
	{
		WDead[wheel] = false;
		if (wheel > 1)
		{
			WColBack [wheel - 2].radius = wheelRadius;
			WColBack [wheel - 2].GetComponent<FCarWheel>().damaged = false;
		}
		else
		{
			WColForward [wheel].radius = wheelRadius;
			WColForward [wheel].GetComponent<FCarWheel>().damaged = false;
		}
	}
	//====================================================================================
	void DamageWheel(int wheel)
	{
		WDead[wheel] = true;
		if (wheel > 1)
		{
			// A damaged wheel shrinks its collider radius by 1.6 times, for example 0.4 to 0.25.
			// CarMove then gives a damaged front wheel much less steering angle.
			WColBack [wheel - 2].radius = wheelRadius / 1.6f;	
			WColBack [wheel - 2].GetComponent<FCarWheel>().damaged = true;
		}	
		else 
		{
			WColForward [wheel].radius = wheelRadius / 1.6f;
			WColForward [wheel].GetComponent<FCarWheel>().damaged = true;
		}
	}
	//====================================================================================
	IEnumerator InCarEffect()
	{
		// Starts a 1.8-second fade and switches the camera after 0.7 s. This is before the
		// one-second seating coroutine resolves, so the view changes while the screen is faded.
		BaseLogic._player.SendMessage("FadeIn", 1.8f);
        yield return new WaitForSeconds(0.7f);
		SetCameraView(true);
	}
	//====================================================================================
	IEnumerator OutCarEffect()
	{
		// Starts a shorter fade and runs ExitCar 0.4 s later, so the exit happens while the screen
		// is faded.
		BaseLogic._player.SendMessage("FadeIn", 0.8f);
		yield return new WaitForSeconds(0.4f);
		ExitCar();
	}
	//====================================================================================
	IEnumerator ExitCarSleep()
	{
		// The occupant leaves first, and the destroy RPC follows one second later.
		if(_passenger || _control)
		{
			StartCoroutine("OutCarEffect");
		}
		yield return new WaitForSeconds(1.0f);
		Network.PLAYER.GetComponent<PhotonView>().RPC("DestroyVehicle", PhotonTargets.All, transform.name);
	}
	//====================================================================================
	private void Update()
	{
		// Wheel meshes follow their colliders only while the vehicle is near the camera.
		if (!_lodSys)
		{
			UpdateWheels();
		}

		// Eight seconds after hit points reach 1000, the vehicle explodes.
		if (_damaged == 1 && Time.time > _alarm_timer + 8)
		{
			DestroyVehicle();
		}

		if (Time.time > _lodSysTimer + 5f)
		{
			if (Network.PLAYER)
			{
				if (!PILOT)
				{
					StartCoroutine("ExitCarSleep");
				}
			}
			if (Camera.main)
			{
				float distance = Vector3.Distance(Camera.main.transform.position, transform.position);
				// Vehicles within 150 units of the main camera leave LOD mode, and farther ones
				// enter it.
				if (distance < 150f)
				{
					if (_lodSys)
					{
						_lodSys = false;
					}
				}
				else
				{
					if (!_lodSys)
					{
						_lodSys = true;
					}
				}
			}
            _lodSysTimer = Time.time + UnityEngine.Random.Range(1f, 3f);
		}
		if (Time.time > _checkSlotsTimer + 10f)
		{
			if (Camera.main)
			{
				// When no HeroBase remains under the vehicle, every seat is reset to free.
				Component[] components = GetComponentsInChildren<HeroBase>();
				if (components.Length == 0)
				{
					for(int i = 0; i<allow_slot.Length;i++)
					{
						allow_slot[i] = false;
					}
				}
			}
			// Every ten seconds the local occupant's seat is sent again to the other clients, in
			// the same format used on entry.
			if(_control || _passenger)
			{
				if (Network.PLAYER)
				{
					if (_choiceSlot > 0 && GUNNER_CAR && _choiceSlot <= CountGunners)
					{
						Network.PLAYER.GetComponent<PhotonView>().RPC("InGunner", PhotonTargets.Others, (transform.name+"\n"+_choiceSlot));
					}
					else
					{
						if(_control)
						{
							BaseLogic._playerVehicleId = _VEH_ID;
							BaseLogic._playerVehicleFuel = FUEL;
						}
						Network.PLAYER.GetComponent<PhotonView>().RPC("InCar", PhotonTargets.Others, (transform.name+"\n"+_choiceSlot+"\n"+_VEH_ID));
					}
				}
			}
			_checkSlotsTimer = Time.time;
		}
		// Passengers can leave at any speed, subject to the three-second cooldown.
		if (_passenger && Input.GetKeyDown("e") && Time.time > _oldTimeEnterCar + 3.0f)
		{
			StartCoroutine("OutCarEffect");
			_oldTimeEnterCar = Time.time;
		}

		// Everything below this point is for the local driver only.
		if (!_control)
		{
			return;
		}
		
		// The driver can leave only below speed 10, and only when one unit to the left of EXIT_POS
		// is clear. A blocked side just logs the collider that was hit.
		if (Input.GetKeyDown("e") && speedcar < 10 && Time.time > _oldTimeEnterCar + 3.0f)
		{
			RaycastHit hit;
			if (Physics.Raycast(EXIT_POS.position, EXIT_POS.TransformDirection(Vector3.left), out hit, 1f))
			{
				Debug.Log("rayhit: " + hit.collider.name);
			}
			else
			{
				StartCoroutine("OutCarEffect");
				_oldTimeEnterCar = Time.time;
			}
		}
		// The horn (Mouse0) and the headlight toggle (l) share one one-second cooldown. Both need
		// detail_accuma and BaseLogic._control, and both are mirrored to other clients.
		if (Input.GetKeyDown (KeyCode.Mouse0) && BaseLogic._control && Time.time > _oldTimeSignal + 1.0f && detail_accuma)
		{
			_signal.GetComponent<AudioSource>().volume = 0.4f;
			_signal.GetComponent<AudioSource>().pitch = 1;
			_signal.GetComponent<AudioSource>().clip = _signalSnd;
			_signal.GetComponent<AudioSource>().Play();
			if (Network.PLAYER) 
			{
				Network.PLAYER.GetComponent<PhotonView>().RPC("Signal", PhotonTargets.Others);	
			}
			_oldTimeSignal = Time.time;		
		}
		if (Input.GetKeyDown ("l") && BaseLogic._control && Time.time > _oldTimeSignal + 1.0f && fars_light && detail_accuma)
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
		// Holding Space applies maxBrake to every wheel and cuts motor torque. Releasing it clears
		// the brakes and restores the base acceleration.
		if (Input.GetKey(KeyCode.Space))
		{
			BRAKE = true;
			BRAKE2 = true;
			foreach(WheelCollider w in WColBack)
			{
				w.brakeTorque = maxBrake;
				w.motorTorque = 0;
			}
			foreach(WheelCollider w in WColForward)
			{
				w.brakeTorque = maxBrake;
				w.motorTorque = 0;
			}
		}

		else if (Input.GetKeyUp(KeyCode.Space))
		{
			if (_signal.GetComponent<AudioSource>().isPlaying)
			{
				_signal.GetComponent<AudioSource>().Stop();
			}
			BRAKE = false;
			BRAKE2 = false;
			foreach(WheelCollider w in WColBack)
			{
				w.brakeTorque = 0;
			}
			foreach(WheelCollider w in WColForward)
			{
				w.brakeTorque = 0;
			}
			maxAccel = oldmaxAccel;
		}
	}
	//====================================================================================
	private void SetLight(bool fars)
	{
		// The renderer must have at least two materials: slot 0 is reset to the base material, and
		// slot 1 shows the lit or the unlit headlight material.
		if (fars)
		{
			Material[] newMat2 = base_model.GetComponent<Renderer>().materials;
			newMat2[0] = base_material;
			newMat2[1] = fars_material;
			base_model.GetComponent<Renderer>().materials = newMat2;
			fars_light.enabled = true;
		}
		else
		{
			Material[] newMat2 = base_model.GetComponent<Renderer>().materials;
			newMat2[0] = base_material;
			newMat2[1] = base_material;
			base_model.GetComponent<Renderer>().materials = newMat2;
			fars_light.enabled = false;
		}
	}
	//====================================================================================
	private void SetEngine()
	{
		engine_start = true;
		// Starts the engine sound and exhaust smoke.
		GetComponent<AudioSource>().Play();
		if (smoke_small.isStopped)
		{
			smoke_small.Play ();
		}
	}
	//====================================================================================
	private void FixedUpdate()
	{
		if (_lodSys)
		{
			return;
		}
		// Example: a rigidbody speed of 10 m/s gives a speedcar of 26.
		speedcar = GetComponent<Rigidbody>().velocity.magnitude * 2.6f;
		// A car whose driver seat is taken but which is not driven here starts its engine sound
		// above speed 20, and its pitch follows speed: speed 35 gives 0.8.
		if (speedcar > 20f && !engine_start && allow_slot[0] && !_control)
		{
			SetEngine();
		}
		if (allow_slot[0] && engine_start && !_control)
		{
			GetComponent<AudioSource>().pitch = 0.3f + (speedcar / 70f);
		}

		if (_control)
		{
			accel = Input.GetAxis ("Vertical");
			float minR = 0;
			// The steering build-up rate falls with speed. At speed 0 it is about 0.0242 per step;
			// at speed 100 it is 0.0075.
			minR = 0.025f - (5f + speedcar)/6000;
			if (detail_accuma && stopaki_material)
			{
				// Reversing or braking swaps material slot 2 to the brake-light material and
				// enables lens flares 2 and 3. Both the material list and the flare array must be
				// that large.
				if (accel < 0 || BRAKE || BRAKE2)
				{
					Material[] newMat = base_model.GetComponent<Renderer>().materials;
					newMat[2] = stopaki_material;
					base_model.GetComponent<Renderer>().materials = newMat;
					lensFlares[2].enabled = true;
					lensFlares[3].enabled = true;
				}
				else
				{
					Material[] newMat = base_model.GetComponent<Renderer>().materials;
					newMat[2] = base_material;
					base_model.GetComponent<Renderer>().materials = newMat;
					lensFlares[2].enabled = false;
					lensFlares[3].enabled = false;
				}
			}
			if (Input.GetAxis("Horizontal") > 0)
			{
				if (steer < 1f)
				{
					// Steering toward the other side first returns at a fixed 0.05 per step, and
					// only then builds up at the speed-dependent rate.
					if (steer < 0)
					{
						steer += 0.05f;
					}
					else
					{
						steer += minR;
					}
				}
			}
			else if (Input.GetAxis("Horizontal") < 0)
			{
				if (steer > -1f)
				{
					if (steer > 0)
					{
						steer -= 0.05f;
					}
					else
					{
						steer -= minR;
					}
				}
			}
			// With no input, steering recentres by 0.05 per step and stops inside ±0.04.
			if (Input.GetAxis("Horizontal") == 0)
			{
				if (steer > 0.04f)
				{
					steer -= 0.05f;
				}
				else if (steer < -0.04f)
				{
					steer += 0.05f;
				}
			}
			if (accel!=0 && engine_start)
			{
				if (smoke_gaz.isStopped)
				{
					smoke_gaz.Play();
				}

				if (Time.time > _fuelTimer + 10)
				{
					_fuelTimer = Time.time;
					if (FUEL>0) FUEL--;
				}
			}
			else
			{
				if (!smoke_gaz.isStopped)
				{
					smoke_gaz.Stop();
				}
			}
			// With no fuel or no engine, throttle is forced to 0 and the smoke and engine sound
			// stop. The car can still steer and brake.
			if (FUEL == 0 || !engine_start)
			{
				if (!smoke_gaz.isStopped)
				{
					smoke_gaz.Stop();
				}
				if (!smoke_small.isStopped)
				{
					smoke_small.Stop();
				}
				engine_start = false;
				accel = 0;
				if (GetComponent<AudioSource>().isPlaying)
				{
					GetComponent<AudioSource>().Stop();
				}
			}

			if (steer > 1f)
			{
				steer = 1f;
			}
			else if (steer < -1f)
			{
				steer = -1f;
			}

			// Below _driftSpeedMin, throttle without brakes multiplies torque by 90 to get the car
			// moving. Otherwise the base value returns once _zanos is below 2.
			if (speedcar < _driftSpeedMin && accel != 0 && !BRAKE && !BRAKE2)
			{
				maxAccel = oldmaxAccel * 90;
			}
			else if (_zanos < 2)
			{
				maxAccel = oldmaxAccel;
			}
			if ((steer > 0.9f || steer < -0.9f) && _driftSpeedMin > 0f)
			{
				if (_zanos < 180)
				{
					_zanos += 2;
				}
			}
			else
			{
				if (_zanos >= 2)
				{
					_zanos -= 2;
				}
			}

            if (!MOTO)
            {
                if (RUL)
                {
                    // The steering wheel eases toward a roll of 70 degrees times steer.
                    RUL.transform.localRotation = Quaternion.Lerp(RUL.transform.localRotation, Quaternion.Euler(RUL.transform.localEulerAngles.x, RUL.transform.localEulerAngles.y, 70 * steer), Time.deltaTime * 3f);
                }
            }
            if (accel > 0 && _zanos < 100) {
				// The RPM gain per step is the throttle times 5.2, divided by the gear and by 4.
				// Full throttle adds 1.3 in gear 1 and 0.325 in gear 4.
				RPM += Input.GetAxis ("Vertical")*5.2f/TRANS/4f;
			} else if (RPM > 100f) {
				RPM -= 3f;
			}
			// Above 650 RPM the gear shifts up and RPM drops to 300; in gear 4, RPM is held at
			// 650. Below 300 RPM it shifts down and RPM is set to 400.
			if (RPM > 650) {
				if (TRANS < 4) {
					RPM = 300;
					TRANS++;
					if(_gearNew)
					{
						AudioSource.PlayClipAtPoint(_gearNew, transform.position, 0.05f);
					}
				} else {
					RPM = 650;
				}
			}
			if (RPM < 300 && TRANS > 1) {
				RPM = 400;
				TRANS--;
			}	
			// The pitch runs from about 0.77 at 100 RPM to about 1.16 at 650 RPM.
			float pitch = 0.7f + (RPM / 1400);
            GetComponent<AudioSource>().pitch = pitch;
			// Forward throttle is cut above maxSpeed, and reverse throttle is cut above speed 30.
			if (speedcar > maxSpeed && accel > 0) {
				accel = 0;
			} else if (speedcar > 30 && accel < 0) {
				accel = 0;
			}
			GetComponent<Rigidbody>().centerOfMass = COM.localPosition;
			CarMove(accel, steer);
		}
	}
	//====================================================================================
	private void UpdateWheels()
	{
		if (_lodSys)
		{
			return;
		}
		for (int i = 0; i < m_WheelColliders.Length; i ++)
		{
			Quaternion quat;
			Vector3 position;
			m_WheelColliders[i].GetWorldPose (out position, out quat);
			m_WheelMeshes[i].transform.position = position;
			m_WheelMeshes[i].transform.rotation = quat;
			// A vehicle not driven here is held with 5000 brake torque while its driver seat is
			// free. The brake is released once the seat is marked taken, so a remotely driven car
			// is not held back.
			if (!_control)
			{
				if(allow_slot[0])
				{
					m_WheelColliders[i].brakeTorque = 0;
				}
				else
				{
					m_WheelColliders[i].brakeTorque = 5000;
				}
			}
		}
	}
	//====================================================================================
	private void CarMove(float accel, float steer)
	{
		int _wheel = 0;
		foreach(WheelCollider w in WColForward)
		{
			if (WDead[_wheel])
			{
				// A damaged front wheel steers through 10 instead of 40, divided by a speed term.
				// Example: full steer at speed 0 gives 10 degrees.
				w.steerAngle = steer * 10 / (speedcar * 2.2f / maxSteer + 1);
			}
			else
			{
					// Below speed 20, or below _driftSpeedMin, steering falls off more slowly with
					// speed. Example with maxSteer 30 and full steer: speed 0 gives 40 degrees,
					// and speed 20 on the faster falloff gives 40 / (20*3.5/30 + 1) = 12 degrees.
					if (speedcar < _driftSpeedMin || speedcar < 20)
					{
						w.steerAngle = steer * 40 / (speedcar * 2.6f / maxSteer + 1);
					}
					else
					{
						w.steerAngle = steer * 40 / (speedcar * 3.5f / maxSteer + 1);			
					}	
			}
			if (MOTO)
			{
                if (RUL)
                {
				    RUL.transform.localEulerAngles = new Vector3(RUL.transform.localEulerAngles.x, w.steerAngle, RUL.transform.localEulerAngles.z);
				    RUL2.transform.localEulerAngles = new Vector3(RUL2.transform.localEulerAngles.x, w.steerAngle, RUL2.transform.localEulerAngles.z);
                }
			}
			if (Network.PLAYER)
			{
				// The steer angle is written for every front wheel, so the last front wheel's
				// angle is what gets synced.
				Network.PLAYER.GetComponent<Heroserialize>().steerAngle = Convert.ToInt32(w.steerAngle);
			}
			_wheel++;
		}
        // Coasting with no brake only zeroes motor torque and leaves brake torque as it was. When
        // either brake flag is set, nothing here changes the wheels.
        if (accel == 0 && !BRAKE && !BRAKE2)
        {
            if (FWD)
            {
                foreach (WheelCollider w in WColForward)
                {
                    w.motorTorque = 0;
                }
            }
			else
			{
                foreach (WheelCollider w in WColBack)
                {
                    w.motorTorque = 0;
                }
			}
            if (WD4)
            {
                foreach (WheelCollider w in WColForward)
                {
                    w.motorTorque = 0;
                }
            }
        }
        else if (accel != 0 && !BRAKE && !BRAKE2)
        {
            // Throttle releases the brakes on the driven wheels and applies throttle times
            // maxAccel. A full throttle with base 25 gives 25, or 2250 while the low-speed boost
            // is on.
            if (FWD)
            {
                foreach (WheelCollider w in WColForward)
                {
                    w.brakeTorque = 0;
                    w.motorTorque = accel * maxAccel;
                }
            }
			else
			{
                foreach (WheelCollider w in WColBack)
                {
                   	w.brakeTorque = 0;
                    w.motorTorque = accel * maxAccel;
                }				
			}
            if (WD4)
            {
                foreach (WheelCollider w in WColForward)
                {
                    w.brakeTorque = 0;
                    w.motorTorque = accel * maxAccel;
                }
            }
            
        }
	}
    /// <summary>
    /// Pairs a wheel's visual transform with its collider and the local position it started at.
    /// </summary>
    public class WheelData
    {
        public Transform wheelTransform;
        public WheelCollider col;
        public Vector3 wheelStartPos;
        public float rotation;
    }
}
