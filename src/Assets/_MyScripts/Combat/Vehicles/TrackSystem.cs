/*
 * Runs a drivable tracked vehicle. Awake builds a generated WheelCollider for each track wheel.
 * Each physics step then turns driver input into per-wheel torque, brake and friction, moves the
 * visible wheels and bones to match the suspension, and scrolls the track textures. The same
 * component also seats and ejects the local player through slot flags, fires and aims the turret
 * gun with a recoil and flash sequence that FixedUpdate finishes, and counts damage down to a
 * timed destruction that leaves a wreck and spawns a fresh copy. When the camera is far away it
 * pauses physics. The seat flags, the chosen slot and the last input values are shared between
 * Update, FixedUpdate and the enter and exit methods, and other clients are told about changes
 * through Photon RPCs on Network.PLAYER.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TrackSystem : MonoBehaviour {
	/// <summary>
	/// Lowered by ApplyDamage. The first time it reaches 1000 or below, an 8-second countdown
	/// starts, and Update then destroys the vehicle.
	/// </summary>
	public int hitPoints = 5000;
	/// <summary>
	/// Time of the last tree removed by ramming, so that trees are removed at most once per second.
	/// </summary>
	float treeChopTimer;
	
	/// <summary>
	/// Minimum number of seconds between shots while the mouse button is held, compared against
	/// fireRate in Update.
	/// </summary>
	public float fireRateReal = 0.16f;
	public float fireRateReal2 = 2f;
	public int gunDamage1 = 100;
	public int gunDamage2 = 30;
	/// <summary>
	/// Limit in speedcar units. Above it, FixedUpdate clamps any nonzero throttle to ±0.8.
	/// </summary>
	public float speedmultiplayer = 10f;
	
	public Transform destroyCollider;
	
	public int _VEH_ID;
	public GameObject StandartPrefab;
	public GameObject NormalModel;
	public GameObject DestroyModel;
	
	public int SIDE;
	GameObject cross;
	public bool GUNNER_CAR;
	public Transform EXIT_POS;
	public GameObject _explode;
	/// <summary>
	/// A true entry means the seat is taken. ActivateObject picks the first false entry among
	/// indices 0–2, ExitCar frees the local seat, and Update clears every entry when no HeroBase is
	/// found among the children.
	/// </summary>
	public bool[] allow_slot = new bool[8];
	public Transform[] pos_slot = new Transform[8];
	/// <summary>
	/// Seat held by the local player: 0 is the driver, 1 the gunner or passenger, 2 a passenger.
	/// </summary>
	int _choiceSlot;
	public int _SIDE;
	float _checkSlotsTimer;
	/// <summary>
	/// True while the camera is more than 350 units away. FixedUpdate returns at once and the
	/// rigidbody is kinematic.
	/// </summary>
	bool _lodSys;
	float _lodSysTimer;
	public GameObject _TURRET;
	public Renderer _GUN_FLASH;
	public Light FLASH_LIGHT;
	/// <summary>
	/// Counts fixed steps after a shot: at 4 the flash is hidden, and at 8 the gun snaps back to
	/// its rest position.
	/// </summary>
	int FLASH_TIME;
	public int GUN_MM;
	public GameObject _GUN;
	
	public bool CAR_GUN;
	public GameObject _destroyPrefab;

    public bool _control;
    public bool _GunControl;
	public bool _passenger;

    public Transform COM;
    public GameObject wheelCollider;
    public bool MirrorTracks = false;
    public GameObject leftTrack;
    public Transform[] leftTrackUpperWheels;
    public Transform[] leftTrackWheels;
	public Transform[] leftTrackBones;
	public GameObject rightTrack;
	public Transform[] rightTrackUpperWheels;
    public Transform[] rightTrackWheels;
	public Transform[] rightTrackBones;
    public float wheelRadius = 0.15f;
    public float suspensionOffset = 0.05f;
    public float trackTextureSpeed = 2.5f;
	public float rotateOnStandTorque = 1500f;
	public float rotateOnStandBrakeTorque = 500f;
	public float maxBrakeTorque = 1000f;
	public float forwardTorque = 500f;
	public float rotateOnMoveBrakeTorque = 400f;
	public float minOnStayStiffness = 0.06f;
	public float minOnMoveStiffness = 0.05f;
	public float rotateOnMoveMultiply = 2f;
	
	/// <summary>
	/// Rigidbody speed times 2.6, set every FixedUpdate. It drives the throttle cap, the ramming
	/// and exit limits of 10, and the idle engine pitch.
	/// </summary>
	public float speedcar;
		
	public int _fireTimer;
    private int _checkWheel;

    private Vector3 _oldComPos;
	
	/// <summary>
	/// Defaults used when SetAmmo does not recognise GUN_MM. Only ammo1 is spent, by Fire.
	/// </summary>
	int ammo1 = 750;
	int ammo2 = 8;

    /// <summary>
    /// Parallel to leftTrackWheels and rightTrackWheels, filled in Awake.
    /// </summary>
    protected WheelData[] leftTrackWheelData;
    protected WheelData[] rightTrackWheelData;
    protected float leftTrackTextureOffset = 0f;
    protected float rightTrackTextureOffset = 0f;
	
    /// <summary>
    /// Links one visible wheel and its track bone to the generated collider, together with their
    /// rest positions and the wheel's spin angle in degrees.
    /// </summary>
    public class WheelData
    {
        public Transform wheelTransform;
        public Transform boneTransform;
        public WheelCollider col;
        public Vector3 wheelStartPos;
        public Vector3 boneStartPos;
        public float rotation;
        public Quaternion startWheelAngle;
    }
	
	/// <summary>
	/// Picks the ammo counts by gun calibre. Any calibre other than 25, 30 or 73 keeps 750/8.
	/// </summary>
	void SetAmmo(){
		if(GUN_MM==25){
			ammo1 = 2000;
			ammo2 = 2;
		}else if(GUN_MM==30){
			ammo1 = 1500;
			ammo2 = 1200;
		}else if(GUN_MM==73){
			ammo1 = 60;
			ammo2 = 1200;
		}
	}
	
	/// <summary>
	/// The _damaged guard lets only the first drop to 1000 or below send the RPC, start the alarm
	/// and attach the effect. For example, 5000 minus 4100 gives 900, which triggers it, and later
	/// hits only subtract. The actual destruction happens in Update 8 seconds after the alarm
	/// starts.
	/// </summary>
	void ApplyDamage(int damage){
		hitPoints-=damage;
		if(hitPoints<=1000&&_damaged!=1){
			Network.PLAYER.GetComponent<PhotonView>().RPC("ApplyVehicleDamage2",PhotonTargets.Others,name);
			_alarm_timer = Time.time;
			_damaged = 1;
			GameObject __effect = (GameObject)Instantiate(Resources.Load("_DAMAGE_EFFECT"));
			__effect.transform.parent = transform;
			__effect.transform.localPosition = Vector3.zero;
		}
	}
	
	public float _respawnCarTimer;
	
	public int _damaged;
	float _alarm_timer;
	
	/// <summary>
	/// Turns this instance into a wreck: it swaps the models, strips the wheel colliders, rigidbody
	/// and collider, disables the script and its audio, and destroys itself after 60 seconds. It
	/// then spawns a replacement from the AllVehicles list at the pose saved in Awake. The
	/// replacement takes over this name, and this object is renamed, so the log line prints
	/// DESTROY_VEH.
	/// </summary>
	void RespawnVehicle(){
		NormalModel.SetActive(false);
		DestroyModel.SetActive(true);
		Component[] allWheels = GetComponentsInChildren<WheelCollider>();
		foreach(WheelCollider child in allWheels){
			// Destroying each collider's GameObject also removes any FCarWheel that SetupWheels
			// added to it.
			Destroy(child.gameObject);
		}
		Destroy(GetComponent<Rigidbody>());
		Destroy(GetComponent<Collider>());
		enabled = false;
		GetComponent<AudioSource>().enabled = false;
		Destroy(gameObject,60f);
		GameObject __newveh = Instantiate(StandartPrefab.GetComponent<AllVehicles>()._VEHICLES[_VEH_ID],startPos,startRot) as GameObject;
		// Awake has already run on the new copy during Instantiate. CheckStart, sent by message,
		// fills its cached scene references.
		__newveh.SendMessage("CheckStart");
		__newveh.name = name;
		__newveh.GetComponent<TrackSystem>().StandartPrefab = StandartPrefab;
		name = "DESTROY_VEH";
		Debug.Log("Vehicle: "+name+", RespawnVehicle");
	}
	
	/// <summary>
	/// The local occupant is ejected before the wreck swap, so the player and camera that were
	/// parented to this transform are moved out before the wreck is destroyed 60 seconds later.
	/// Resetting _damaged afterwards re-arms the alarm guard.
	/// </summary>
	void DestroyVehicle(){
		GameObject __explosion = (GameObject)Instantiate(Resources.Load("_EXPLOSION"));				
		__explosion.GetComponent<Explosion>()._carBoom = true;
		__explosion.transform.position = transform.position;
		__explosion.transform.rotation = Quaternion.identity;
		if(_control||_passenger){
			ExitCar();
		}
		RespawnPos = true;
		RespawnPosTimer = Time.time;
		RespawnVehicle();
		_damaged = 0;
	}
	
	/// <summary>
	/// Parents the vehicle under the sync root, records the gun's rest position for the recoil
	/// return and the start pose for respawning, and builds the wheel data. The bone arrays are
	/// indexed by the wheel index, so each must be at least as long as its wheel array. The left
	/// wheels are set up first, and SetupWheels relies on that order through _checkWheel.
	/// </summary>
	void Awake(){
		GameObject __parent = GameObject.Find("_BASEPARENTSYNC");
		transform.parent = __parent.transform;
		
		hitPointsReal = hitPoints;
		gunPositionStartFull = _GUN.transform.localPosition;
		_GUN_FLASH.enabled = false;
		FLASH_LIGHT.GetComponent<Light>().enabled = false;
		
		SetAmmo();
		
		startPos = transform.position;
		startRot = transform.rotation;
		
        leftTrackWheelData = new WheelData[leftTrackWheels.Length];
        rightTrackWheelData = new WheelData[rightTrackWheels.Length];
		
        for (int i = 0; i < leftTrackWheels.Length; i++) {
            leftTrackWheelData[i] = SetupWheels(leftTrackWheels[i], leftTrackBones[i]);
        }
        for (int i = 0; i < rightTrackWheels.Length; i++) {
            rightTrackWheelData[i] = SetupWheels(rightTrackWheels[i], rightTrackBones[i]);
        }
		
        Vector3 __tmp_pos = transform.position;
		__tmp_pos.z+=0.01f;
		transform.position = __tmp_pos;
		
        _oldComPos = COM.localPosition;
	}

    void Start() {
		CheckStart();
        // Applies the COM transform's local position as the centre of mass. FixedUpdate repeats
        // this every step.
        GetComponent<Rigidbody>().centerOfMass = COM.localPosition;
    }
	
	/// <summary>
	/// Looks up the player, weapons and camera by name only when they are not yet cached, and
	/// fetches the crosshair on every call. It is called from Start, from ActivateObject and by
	/// message on respawned copies.
	/// </summary>
	void CheckStart(){
		if(!_player){
			_player = GameObject.Find("!!!FPS Player");
		}
		if(!_fpsWeapons){
			_fpsWeapons = GameObject.Find("!!!FPS Weapons");
		}
		if(!_fpsCamera){
			_fpsCamera = GameObject.Find("!!!FPS Camera");
		}
		GameObject __fpsgui = GameObject.Find("!!!FPS Gui");
		cross = __fpsgui.GetComponent<AdminMenu>().crooshair;
	}

    /// <summary>
    /// Creates a child at the wheel's position that keeps only the wheel's local yaw, adds a
    /// WheelCollider and copies the template's settings onto it. _checkWheel numbers all wheels
    /// across both calls in Awake, left side first. With six wheels per side, the left wheels are
    /// 1–6 and the right wheels 7–12, so wheels 1 and 7, the first wheel of each side, get an
    /// FCarWheel. Otherwise wheels 1 and 8 get one.
    /// </summary>
    WheelData SetupWheels(Transform wheel, Transform bone) {
		_checkWheel++;
        WheelData wd = new WheelData();
        GameObject go = new GameObject("Collider_" + wheel.name);
        go.transform.parent = transform;
        go.transform.position = wheel.position;
        go.transform.localRotation = Quaternion.Euler(0f, wheel.localEulerAngles.y, 0f);
        WheelCollider col = (WheelCollider)go.AddComponent(typeof(WheelCollider));
        WheelCollider template = wheelCollider.GetComponent<WheelCollider>();
		if((_checkWheel==1||_checkWheel==7)&&rightTrackWheels.Length==6){
			FCarWheel __carWheel = (FCarWheel)go.AddComponent(typeof(FCarWheel));
			__carWheel.TANK = true;
			__carWheel.wdWheel = true;
			__carWheel.enabled = true;
			__carWheel.carRigidbody = GetComponent<Rigidbody>();
			__carWheel.wheelTransform = wheel;
		}else if(_checkWheel==1||_checkWheel==8){
			FCarWheel __carWheel = (FCarWheel)go.AddComponent(typeof(FCarWheel));
			__carWheel.TANK = true;
			__carWheel.wdWheel = true;
			__carWheel.enabled = true;
			__carWheel.carRigidbody = GetComponent<Rigidbody>();
			__carWheel.wheelTransform = wheel;
		}
		col.gameObject.layer = 0;
        col.mass = template.mass;
        col.center = template.center;
        col.radius = template.radius;
        col.suspensionDistance = template.suspensionDistance;
        col.suspensionSpring = template.suspensionSpring;
        col.forwardFriction = template.forwardFriction;
        col.sidewaysFriction = template.sidewaysFriction;
        wd.wheelTransform = wheel;
        wd.boneTransform = bone;
        wd.col = col;
        // The rest positions feed CalculateWheelPosition when a wheel is off the ground, and the
        // start rotation supplies the fixed y and z angles for the spin.
        wd.wheelStartPos = wheel.transform.localPosition;
        wd.boneStartPos = bone.transform.localPosition;
        wd.startWheelAngle = wheel.transform.localRotation;
        return wd;
    }
	
	/// <summary>
	/// With true, switches to an orbit camera around this vehicle at distance 14 and height 2, and
	/// disables camera kick and the in-vehicle camera. With false, it restores the first-person
	/// setup and leaves the orbit camera at distance 15 with no target.
	/// </summary>
	void SetCameraView(bool view){
		if(view){
			Camera.main.GetComponent<CameraKick>().enabled = false;
			Camera.main.GetComponent<MouseOrb>().enabled = true;
			Camera.main.GetComponent<MouseOrb>().target = transform;
			Camera.main.GetComponent<MouseOrb>().maxDistance = 14f;
			Camera.main.GetComponent<MouseOrb>().distance = 14f;
			Camera.main.GetComponent<MouseOrb>().targetHeight = 2f;		
			_fpsCamera.GetComponent<CameraInVehicle>().enabled = false;
			if(Network.PLAYER){
				Network.PLAYER.SendMessage("SetCustomizeView",true);
			}
		}else{			
			Camera.main.GetComponent<CameraKick>().enabled = true;
			Camera.main.GetComponent<MouseOrb>().enabled = false;
			Camera.main.GetComponent<MouseOrb>().target = null;
			Camera.main.GetComponent<MouseOrb>().maxDistance = 15f;
			Camera.main.GetComponent<MouseOrb>().distance = 15f;
			Camera.main.GetComponent<MouseOrb>().targetHeight = 2f;		
			_fpsCamera.GetComponent<CameraInVehicle>().enabled = true;
			if(Network.PLAYER){
				Network.PLAYER.SendMessage("SetCustomizeView",false);
			}
		}
	}

	/// <summary>
	/// Starts a 0.8-second fade and switches the camera after 0.4 seconds, while the screen is
	/// faded.
	/// </summary>
	IEnumerator InCarEffect(){
		BaseLogic._player.SendMessage("FadeIn",0.8f);
		yield return new WaitForSeconds(0.4f);
		SetCameraView(true);
	}
	
	/// <summary>
	/// Uses the same fade timing as InCarEffect before running ExitCar. It is started by name from
	/// Update.
	/// </summary>
	IEnumerator OutCarEffect(){
		BaseLogic._player.SendMessage("FadeIn",0.8f);
		yield return new WaitForSeconds(0.4f);
		ExitCar();
	}
	
	bool RespawnPos;
	float RespawnPosTimer;
	
	int hitPointsReal;
	
	/// <summary>
	/// Ignored within 3 seconds of the last entry or exit, and while the player is crouched. Seats
	/// are tried in order: 0 as driver, which starts the engine audio; 1 as gunner and passenger; 2
	/// as passenger. If all three are taken, it returns with nothing changed.
	/// </summary>
	void ActivateObject () {
		if(Time.time>_oldTimeEnterCar+3f&&!_player.GetComponent<FPSRigidBodyWalker>().crouched){
			CheckStart();
			_choiceSlot = 0;
			if(!allow_slot[0]){
				GetComponent<AudioSource>().Play();
				_control = true;
				_choiceSlot = 0;
			}else if(!allow_slot[1]){
				_GunControl = true;
				_passenger = true;	
				_choiceSlot = 1;
			}else if(!allow_slot[2]){
				_passenger = true;	
				_choiceSlot = 2;			
			}else{				
				return;
			}
			_lodSys = false;
			GetComponent<Rigidbody>().isKinematic = false;
			_oldTimeEnterCar = Time.time;
			_fpsWeapons.SetActive(false);
			// The gunner seat of a GUNNER_CAR sends InTurret with the name only and no fade. Other
			// seats send InCar with the name, slot and vehicle id separated by newlines, and start
			// the fade only when Network.PLAYER exists.
			if(GUNNER_CAR&&_choiceSlot==1){
				if(Network.PLAYER){
					Network.PLAYER.GetComponent<PhotonView>().RPC("InTurret",PhotonTargets.All,name);
				}
			}else{
				if(Network.PLAYER){
					Network.PLAYER.GetComponent<PhotonView>().RPC("InCar",PhotonTargets.All,name+"\n"+_choiceSlot+"\n"+_VEH_ID);
					StartCoroutine("InCarEffect");
				}
			}
			// The camera and player are parented to the vehicle so they ride with it. The player's
			// movement, bobbing, collider, audio and physics are switched off so they do not fight
			// the vehicle.
			_fpsCamera.transform.parent = transform;
			_player.GetComponent<FPSPlayer>().crosshairEnabled = false;
			_fpsCamera.GetComponent<SmoothMouseLook>().enabled = false;
			_fpsCamera.GetComponent<CameraInVehicle>().enabled = true;
			_fpsCamera.transform.localEulerAngles = Vector3.zero;
			Camera.main.GetComponent<CameraKick>().inVeh = true;
			_player.GetComponent<Rigidbody>().isKinematic = true;
			_player.SendMessage("SetCrosshairType");
			_player.GetComponent<FPSPlayer>().INCAR = true;
			_player.GetComponent<FPSRigidBodyWalker>().crouched = false;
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
			// The player is placed at the chosen seat's local position, shifted by -0.4 on x and
			// -0.3 on y.
			_player.transform.localPosition = new Vector3(pos_slot[_choiceSlot].transform.localPosition.x - 0.4f,pos_slot[_choiceSlot].transform.localPosition.y - 0.3f,pos_slot[_choiceSlot].transform.localPosition.z);
			Camera.main.GetComponent<CameraKick>().inVeh = true;
			// The main camera is left unparented. The orbit camera set up by InCarEffect then
			// follows the vehicle.
			Camera.main.transform.parent = null;
		}
	}
	
	/// <summary>
	/// Does nothing unless the local player is seated. It undoes ActivateObject, puts the player at
	/// EXIT_POS and frees only the local seat. Updating _oldTimeEnterCar blocks entering again for
	/// 3 seconds.
	/// </summary>
	public void ExitCar(){
		Debug.Log("Exit Car Func!");
		if(_control||_passenger){
			SetCameraView(false);
			// Zeroing the input makes the next FixedUpdate brake the wheels as idle.
			accelerate = 0f;
			steer = 0f;
			Camera.main.GetComponent<CameraKick>().inVeh = false;
			if(Network.PLAYER){
				Network.PLAYER.GetComponent<PhotonView>().RPC("ExitCar",PhotonTargets.All,name+"\n"+_choiceSlot);
			}
			if(_choiceSlot==0){
				GetComponent<AudioSource>().Stop();
			}
			_oldTimeEnterCar = Time.time;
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
			_player.GetComponent<Footsteps>().enabled = true;
			_player.GetComponent<HorizontalBob>().enabled = true;
			_player.GetComponent<VerticalBob>().enabled = true;
			_player.GetComponent<Ironsights>().enabled = true;
			_player.GetComponent<CapsuleCollider>().enabled = true;
			_player.GetComponent<AudioSource>().enabled = true;
			// Rebuilds the hierarchy: the network avatar goes under BaseLogic._player at a fixed
			// local offset, which in turn goes under the main player object.
			Network.PLAYER.transform.parent = BaseLogic._player.transform;
			GameObject __fpsPlayerMain = GameObject.Find("!!!FPS Player Main");
			BaseLogic._player.transform.parent = __fpsPlayerMain.transform;
			Network.PLAYER.transform.localEulerAngles = new Vector3(0f,0f,0f);
			Network.PLAYER.transform.localPosition = new Vector3(0f,-1.088882f,0f);
			_player.transform.localEulerAngles = Vector3.zero;
			_player.transform.position = EXIT_POS.position;
			_control = false;			
			_passenger = false;	
			_GunControl = false;
			allow_slot[_choiceSlot] = false;
			Camera.main.GetComponent<CameraKick>().inVeh = false;
			Camera.main.transform.parent = _fpsCamera.transform;
		}
	}
	
	/// <summary>
	/// Acts only while the local player drives at speedcar 10 or more and a network player exists.
	/// On layer 21, an enemy-side hero that has Heroserialize is ragdolled and killed through a
	/// Death RPC that carries the local player's id. Objects without Heroserialize get 200 damage,
	/// and same-side heroes are left alone. Touching the active terrain removes trees at
	/// destroyCollider, at most once per second, and only when a PickaxeChop component exists.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(_control&&speedcar>=10f){ 
			if(Network.PLAYER){
				if(other.gameObject.layer == 21){
					GameObject hitBody = other.GetComponent<Collider>().GetComponent<InputDamage>().HeroBase;
					if(hitBody.GetComponent<Heroserialize>()&&hitBody.GetComponent<HeroBase>().SIDE!=BaseLogic.SideReal){
						hitBody.GetComponent<Heroserialize>().enabled = false;
						HeroBase hitHero = hitBody.GetComponent<HeroBase>();
						hitHero.animator.enabled = false;
						hitBody.SendMessage("RagdollOn");
						hitHero.photonView.RPC("Death",PhotonTargets.All,PhotonNetwork.player.ID);
						hitHero._syncDead = true;
					}else if(!hitBody.GetComponent<Heroserialize>()){
						// The 200 is boxed as a float when an AnimalAI component exists, and as an
						// int otherwise.
						hitBody.SendMessage("ApplyDamage",hitBody.GetComponent<AnimalAI>() ? (object)200f : 200);
					}
				}else if(other.gameObject.name == Terrain.activeTerrain.name){
					if(Time.time>treeChopTimer+1f){
						if(GetComponent<PickaxeChop>()){
							SendMessage("DestroyTree",destroyCollider.position);
							treeChopTimer = Time.time;
						}
					}
				}
			}
		}
	}
	
	public int _choicePassSlot;
	
	/// <summary>
	/// Written by FixedUpdate and read by Update's driver-exit check. ExitCar resets them.
	/// </summary>
	float accelerate;
	float steer;
	
	public float minBrakeTorque;
	
	/// <summary>
	/// Skipped entirely while far away. Fire moves the gun back 0.5, and each step here moves it
	/// forward 0.05. For example, after 8 steps it has moved 0.4 and is set exactly back to rest.
	/// </summary>
	void FixedUpdate() {
		if(_lodSys){
			return;
		}
		if(_GUN.transform.localPosition!=gunPositionStartFull){
			_GUN.transform.Translate(new Vector3(0,0,0.05f));
			FLASH_TIME++;
			if(FLASH_TIME==4){
				_GUN_FLASH.enabled = false;
				FLASH_LIGHT.GetComponent<Light>().enabled = false;
			}else if(FLASH_TIME==8){
				_GUN.transform.localPosition = gunPositionStartFull;
				FLASH_TIME = 0;
			}
		}
        GetComponent<Rigidbody>().centerOfMass = COM.localPosition;
		// For example, 10 m/s gives a speedcar of 26.
		speedcar = GetComponent<Rigidbody>().velocity.magnitude*2.6f;
		
		accelerate = 0f;
		steer = 0f;
        if(_control&&BaseLogic._control){	
			if(!GetComponent<AudioSource>().enabled){
				GetComponent<AudioSource>().enabled = true;
			}			
			accelerate = Input.GetAxis("Vertical");
			steer = Input.GetAxis("Horizontal");	
			
			if(accelerate!=0f){
				if(accelerate>0f){
					// Pitch is 0.5 plus the absolute input divided by 1.5, so full throttle gives
					// about 1.17. Throttle takes priority over steering.
					GetComponent<AudioSource>().pitch = 0.5f+accelerate/1.5f;
				}else{
					GetComponent<AudioSource>().pitch = 0.5f+-accelerate/1.5f;
				}
			}else if(steer!=0f){
				if(steer>0f){
					GetComponent<AudioSource>().pitch = 0.5f+steer/1.5f;
				}else{
					GetComponent<AudioSource>().pitch = 0.5f+-steer/1.5f;
				}
			}else{
				GetComponent<AudioSource>().pitch = 0.5f;
			}
			
			// Any nonzero throttle is replaced, not scaled. For example, 0.3 becomes 0.8 above the
			// limit.
			if(speedcar>speedmultiplayer){
				if(accelerate>0f){
					accelerate = 0.8f;
				}else if(accelerate <0f){
					accelerate = -0.8f;
				}
			}
		}else if(GetComponent<AudioSource>().isPlaying){
			// With no driver but the engine sound still playing, pitch follows speed: 0.5 plus
			// speedcar/30, capped at 1.2, which is reached at speedcar 21.
			GetComponent<AudioSource>().pitch = 0.5f+speedcar/30;
			if(GetComponent<AudioSource>().pitch>1.2f){
				GetComponent<AudioSource>().pitch = 1.2f;
			}
		}

		// Called even without a driver. Zero input then applies maxBrakeTorque to every wheel.
		UpdateWheels(accelerate,steer);
    }

	float _oldTime;
	
    //Update wheel positions and rotations
    public void UpdateWheels(float accel, float steer) {
		// Each track averages its rpm, then sets every wheel's and bone's height from the
		// suspension, spins the wheel and applies torque. The right track gets the negated steer
		// so the two tracks push against each other when turning. wheelid is reset before each
		// track loop so CalculateMotorForce counts wheels per track. Each upper-wheel array copies
		// the first lower wheel's spin, so both lower arrays need at least one wheel.
		float t = Time.fixedDeltaTime;

		float rpm = CalculateSmoothRpm(leftTrackWheelData);
		wheelid = 0;
        foreach (WheelData w in leftTrackWheelData) {
            w.wheelTransform.localPosition = CalculateWheelPosition(w.wheelTransform, w.col, w.wheelStartPos);
            w.boneTransform.localPosition = CalculateWheelPosition(w.boneTransform, w.col, w.boneStartPos);
			
			if(MirrorTracks){
				// The angle advances by rpm × 6 degrees per second. For example, 60 rpm over a
				// 0.02-second step adds 7.2 degrees, wrapped into [0, 360).
				w.rotation = Mathf.Repeat(w.rotation + t * -rpm * 360.0f/60.0f, 360.0f);
			}else{
				w.rotation = Mathf.Repeat(w.rotation + t * rpm * 360.0f/60.0f, 360.0f);
			}
            w.wheelTransform.localRotation = Quaternion.Euler(w.rotation, w.startWheelAngle.eulerAngles.y, w.startWheelAngle.eulerAngles.z);
            CalculateMotorForce(w.col, accel, steer);
        }
		
		// The texture scrolls by rpm × trackTextureSpeed / 60 per second, wrapped into [0, 1).
		leftTrackTextureOffset = Mathf.Repeat(leftTrackTextureOffset + t * rpm * trackTextureSpeed/60.0f, 1.0f);
		leftTrack.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, leftTrackTextureOffset));			
		
		rpm = CalculateSmoothRpm(rightTrackWheelData);
		wheelid = 0;
        foreach (WheelData w in rightTrackWheelData) {
            w.wheelTransform.localPosition = CalculateWheelPosition(w.wheelTransform, w.col, w.wheelStartPos);
            w.boneTransform.localPosition = CalculateWheelPosition(w.boneTransform, w.col, w.boneStartPos);
			
			if(MirrorTracks){
				w.rotation = Mathf.Repeat(w.rotation + t * -rpm * 360.0f/60.0f, 360.0f);
			}else{
				w.rotation = Mathf.Repeat(w.rotation + t * rpm * 360.0f/60.0f, 360.0f);
			}
            w.wheelTransform.localRotation = Quaternion.Euler(w.rotation, w.startWheelAngle.eulerAngles.y, w.startWheelAngle.eulerAngles.z);
            CalculateMotorForce(w.col, accel, -steer);
        }
		
		rightTrackTextureOffset = Mathf.Repeat(rightTrackTextureOffset + t * rpm * trackTextureSpeed/60.0f, 1.0f);
		rightTrack.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, rightTrackTextureOffset));
		
		for(int i=0;i<leftTrackUpperWheels.Length;i++){
			leftTrackUpperWheels[i].localRotation = Quaternion.Euler(leftTrackWheelData[0].rotation, leftTrackWheelData[0].startWheelAngle.eulerAngles.y, leftTrackWheelData[0].startWheelAngle.eulerAngles.z);
		}
		for(int i=0;i<rightTrackUpperWheels.Length;i++){
			rightTrackUpperWheels[i].localRotation = Quaternion.Euler(rightTrackWheelData[0].rotation, rightTrackWheelData[0].startWheelAngle.eulerAngles.y, rightTrackWheelData[0].startWheelAngle.eulerAngles.z);
		}
    }
	
    //Calculate motor torque for left track, right track and each wheel
	int wheelid;
    /// <summary>
    /// With no input, brakes at maxBrakeTorque. With steering only, turns on the spot with steer ×
    /// rotateOnStandTorque, opposite on each track. With throttle only, drives with accel ×
    /// forwardTorque at minBrakeTorque. With both, wheelid counts the wheels and wraps to 0 once it
    /// passes the right upper-wheel count, and compares against half that count to give 1.2× or ¼
    /// torque. For example, with 2 upper wheels and steer &gt; 0, the left track's wheels get 1.2×,
    /// ¼, 1.2× (wrapped) and 1.2×.
    /// </summary>
    public void CalculateMotorForce(WheelCollider col, float accel, float steer) {
		// WheelFrictionCurve is a struct, so the edited copy must be assigned back at the end.
		WheelFrictionCurve sidewaysFriction = col.sidewaysFriction;
        if (accel == 0f && steer == 0f) {
            col.brakeTorque = maxBrakeTorque;
			sidewaysFriction.stiffness = 0.015f;
        } else if (accel == 0f) { //only steering, turn on the spot
			sidewaysFriction.stiffness = 0.01f;
            col.brakeTorque = rotateOnStandBrakeTorque;
            col.motorTorque = steer * rotateOnStandTorque;
        } else if (steer == 0f) { //only going forward
			sidewaysFriction.stiffness = 0.015f;
			col.brakeTorque = minBrakeTorque;
			col.motorTorque = accel * forwardTorque;
        } else { //moving and turning we need to adjust brakes to get the turn, as well as going forward
			sidewaysFriction.stiffness = 0.0015f;
			wheelid++;
			if(wheelid>rightTrackUpperWheels.Length){
				wheelid = 0;
			}
            col.brakeTorque = minBrakeTorque;
            if (steer < 0f) {
                if (wheelid > rightTrackUpperWheels.Length / 2) {
                    col.motorTorque = (accel * forwardTorque) * 1.2f;
                } else {
                    col.motorTorque = (accel * forwardTorque) / 4;
                }
            }
            if (steer > 0f) {
                if (wheelid <= rightTrackUpperWheels.Length / 2) {
                    col.motorTorque = (accel * forwardTorque) * 1.2f;
                } else {
                    col.motorTorque = (accel * forwardTorque) / 4;
                }
            }
        }
		col.sidewaysFriction = sidewaysFriction;
    }

    //Calculate average wheel rpm for all wheels
    float CalculateSmoothRpm(WheelData[] w) {
        // Averages the rpm of grounded wheels only, and falls back to all wheels when none are
        // grounded. An empty array divides 0 by 0 and gives NaN.
        float rpm = 0.0f;
        List<int> grounded = new List<int>();
        for (int i = 0; i < w.Length; i++) {
            if (w[i].col.isGrounded) {
                grounded.Add(i);
            }
        }
        if (grounded.Count == 0) {
            foreach (WheelData t in w) {
                rpm += t.col.rpm;
            }
            rpm /= w.Length;
        } else {
            for (int i = 0; i < grounded.Count; i++) {
                rpm += w[grounded[i]].col.rpm;
            }
            rpm /= (float)grounded.Count;
        }
        return rpm;
    }

    //Calculate wheel positions
    Vector3 CalculateWheelPosition(Transform w, WheelCollider col, Vector3 startPos) {
        // On the ground, lowers local y so that the wheel centre sits wheelRadius above the hit
        // along the vehicle's up axis. For example, 0.4 above the hit with a radius of 0.15 lowers
        // it by 0.25. In the air, the wheel hangs suspensionOffset below its rest height.
        WheelHit hit;
        Vector3 position = w.localPosition;
        if (col.GetGroundHit(out hit)) {
            position.y -= Vector3.Dot(w.position - hit.point, transform.up) - wheelRadius;
        } else {
            position.y = startPos.y - suspensionOffset;
        }
        return position;
    }
	
	/// <summary>
	/// Captured in Awake and used by RespawnVehicle as the spawn pose.
	/// </summary>
	Vector3 startPos;
	Quaternion startRot;
	
	/// <summary>
	/// Time of the last entry or exit, which starts the 3-second lockout for both.
	/// </summary>
	public float _oldTimeEnterCar;
	
	GameObject _mainCamera;
	GameObject _fpsCamera;
	GameObject _player;
	
	GameObject _fpsWeapons;
	
	float fireRate;
	
	/// <summary>
	/// Pushes the vehicle opposite the gun's forward direction, then spawns a bullet at the flash,
	/// stretched and aimed along direction. Bullets fired without the local gunner seat are marked
	/// isOthers. Ammo drops and the flash shows even when Bullet1 is unset, and the gun kicks back
	/// 0.5 for FixedUpdate to return.
	/// </summary>
	void Fire(Vector3 direction){
		if(Bullet1){
			GetComponent<Rigidbody>().AddForceAtPosition(5.95e5f*(_GUN.transform.TransformDirection(Vector3.back)),transform.position);
			GameObject clone = Instantiate( Bullet1, _GUN_FLASH.transform.position, _GUN_FLASH.transform.rotation ) as GameObject;
			if(!_GunControl){
				clone.GetComponent<Ballistic>().isOthers = true;
			}else{
				clone.GetComponent<Ballistic>().weaponObj = BaseLogic._playerWeapon;
			}
			clone.GetComponent<Ballistic>().SetDamage(gunDamage1);
			clone.GetComponent<Ballistic>().SIDE = SIDE;
			clone.transform.localScale = new Vector3(0.6f,0.6f,70f);
			clone.transform.rotation = Quaternion.FromToRotation(Vector3.forward,direction);	
		}		
		if(_TURRET.GetComponent<AudioSource>()){
			_TURRET.GetComponent<AudioSource>().Play();
		}
		ammo1--;
		_GUN_FLASH.GetComponent<Renderer>().enabled = true;
		FLASH_LIGHT.GetComponent<Light>().enabled = true;
		_fireTimer = 3;
		_GUN.transform.Translate(new Vector3(0f,0f,-0.5f));	
	}
	
	public GameObject Bullet1;
	public GameObject Bullet2;
	
	public Transform[] RocketPos;
	
	Vector3 gunPositionStartFull;
	
	/// <summary>
	/// Each frame, in order: the destruction alarm, gunner fire and aim, the distance check every
	/// 10 seconds, the seat refresh every 10 seconds, the passenger exit, then the driver exit.
	/// </summary>
	void Update () {
		if(_damaged==1&&Time.time>_alarm_timer+8f){
			DestroyVehicle();
		}
		if(_GunControl&&BaseLogic._control){
			// fireRate is reset even with no ammo, so holding the trigger still waits between
			// attempts. The shot spreads up to 0.01 on the flash's local x and y.
			if(Input.GetKey(KeyCode.Mouse0)&&Time.time>fireRate+fireRateReal){
				if(ammo1>0){
					Vector3 direction = _GUN_FLASH.transform.TransformDirection(Random.Range(-0.01f,0.01f),Random.Range(-0.01f,0.01f),1f);
					Fire(direction);
					if(Network.PLAYER){
						Network.PLAYER.GetComponent<PhotonView>().RPC("FireVehicle",PhotonTargets.Others,direction);
					}
				}
				fireRate = Time.time;
			}
			if(Input.GetKey(KeyCode.D)){
				// Rotates by a fixed 0.1 degrees per frame, so aim speed depends on frame rate.
				_TURRET.transform.Rotate(0f,0.1f,0f);
			}
			if(Input.GetKey(KeyCode.A)){
				_TURRET.transform.Rotate(0f,-0.1f,0f);
			}
			if(Input.GetKey(KeyCode.W)){
				_GUN.transform.Rotate(-0.1f,0f,0f);
			}
			if(Input.GetKey(KeyCode.S)){
				_GUN.transform.Rotate(0.1f,0f,0f);
			}		
		}
		// Every 10 seconds, beyond 350 units makes the rigidbody kinematic and pauses FixedUpdate,
		// and coming back within that distance resumes physics.
		if(Time.time>_lodSysTimer+10f&&Camera.main){
			float dist = Vector3.Distance(Camera.main.transform.position,transform.position);			
			if(dist<350f){
				if(_lodSys){
					GetComponent<Rigidbody>().isKinematic = false;
					_lodSys = false;
				}
			}else{
				if(!_lodSys){
					GetComponent<Rigidbody>().isKinematic = true;
					_lodSys = true;
				}
			}	
			_lodSysTimer = Time.time;
		}
		// Every 10 seconds, frees all seats if no HeroBase child remains, and a seated local
		// player repeats their InCar or InTurret RPC to the other clients.
		if(Time.time>_checkSlotsTimer+10f){
			if(Camera.main){
				Component[] __players = GetComponentsInChildren<HeroBase>();
				if(__players.Length==0){
					for(int i=0;i<allow_slot.Length;i++){
						allow_slot[i] = false;
					}
				}
			}
			if(_control||_passenger){
				if(Network.PLAYER){
					if(GUNNER_CAR&&_choiceSlot==1){
						Network.PLAYER.GetComponent<PhotonView>().RPC("InTurret",PhotonTargets.Others,name);
					}else{
						Network.PLAYER.GetComponent<PhotonView>().RPC("InCar",PhotonTargets.Others,name+"\n"+_choiceSlot+"\n"+_VEH_ID);
					}
				}
			}
			_checkSlotsTimer = Time.time;
		}
		if(_passenger){
			if(Input.GetKeyDown("e")){
				if(speedcar<10f&&Time.time>_oldTimeEnterCar+3f){
					RaycastHit hit;
					// The passenger may leave only when nothing lies within 2 units along
					// EXIT_POS's left direction. If something does, it just logs the hit.
					if(Physics.Raycast(EXIT_POS.position,EXIT_POS.TransformDirection(Vector3.left),out hit,2f)){							
						Debug.Log("rayhit: "+hit.collider.name);
					}else{
						StartCoroutine("OutCarEffect");
					}
				}
			}
		}
		if(!_control){
			return;
		}
		if(Input.GetKeyDown("e")){
			// The driver may leave only with zero input this physics step, at speedcar below 10,
			// and after the cooldown. Unlike the passenger exit, there is no raycast check.
			if(accelerate==0f&&steer==0f){
				if(speedcar<10f&&Time.time>_oldTimeEnterCar+3f){
					StartCoroutine("OutCarEffect");
				}
			}
		}
	}
}
