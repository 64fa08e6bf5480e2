/*
 * Drives one humanoid hero and mirrors its state over PhotonNetwork RPCs: body parts, worn gear,
 * health, death, respawn, vehicles, and world objects spawned on its behalf. One component serves
 * four roles picked by flags: the first-person model (isMyHero), an AI bot (BOT), the local
 * player's networked body (photonView.isMine) and a remote player's copy. Start finds the skeleton
 * bones by name and hangs weapon, backpack, helmet and mask objects off them; on remote copies
 * only, it also builds hit colliders and a kinematic ragdoll. Update then runs the death and
 * respawn cycle for bots and the local body, and distance and location culling for remote copies.
 * Gear travels packed into Quaternion components, and many RPCs do nothing unless this hero's
 * LOCATION_ID matches BaseLogic.LOCATION_ID, the local player's location.
 */
using UnityEngine;
using System.Collections;

public class HeroBase : MonoBehaviour {
	/// <summary>
	/// Seconds from death to respawn for the local body, and also the delay PhysicsOff waits before
	/// freezing the ragdoll again; Start lowers it to 10 in GAME_MODE 6, so the respawn countdown
	/// there lasts 10 seconds instead of 60.
	/// </summary>
	int deadTimer = 60;
	public GameObject fundament;
	/// <summary>
	/// Spawn points looked up by the names "SPWAN0" to "SPWAN39"; a slot whose object is absent
	/// stays null. Awake fills it for non-first-person heroes and SetRandomPosition refills it
	/// before each use.
	/// </summary>
	GameObject[] SPAWN = new GameObject[40];
	/// <summary>
	/// Multiplier applied to every attachment scale in CreateCustomize; at 1 the prefab scales are
	/// used unchanged.
	/// </summary>
	float _scaleMod = 1f;
    
    public GameObject wall;
    public GameObject wall_window;
    public GameObject wall_door;
    public GameObject celling;
    public GameObject stairs2;
    public GameObject balkon;
	public GameObject ramp;
	
	/// <summary>
	/// Photon player ID of whoever killed this hero, stored by DeathLocal; -1 until then. The local
	/// body's death camera looks for the hero owned by this ID.
	/// </summary>
	int Killerid = -1;
	
	public bool ShowShootTrace = true;
	
	/// <summary>
	/// True while this remote copy is hidden because it stands in another location; the next
	/// culling pass in Update reads it to show the copy again once the locations match.
	/// </summary>
	bool playerOff;
	
	Renderer H_Body;
	Renderer A_Loader;
	Renderer B_Kirzach;
	Renderer B_SportShoes;
	Renderer B_Valenki;
	Renderer M_Balaklava;
	Renderer M_Gas1;
	Renderer M_Gas2;
	Renderer S_Jeans;
	Renderer S_SportShtani;
	Renderer T_Kitel;
	Renderer T_Puhovik;
	Renderer T_Rubashka;
	Renderer T_Olempiyka;
	Renderer T_Sviter;
	Renderer T_Bushlat;
	Renderer T_Palto;
	
	/// <summary>
	/// Replaced in Awake by six runtime copies of the body materials indexed by H_Skin_ID, so an
	/// array assigned in the inspector is not kept.
	/// </summary>
	public Material[] H_Body_Diffuse;
	public Material H_Body_Transparent;
    public int H_Skin_ID;
	
	/// <summary>
	/// Last cloth ids applied by the SetCloth_* setters; the first-person branch of Update compares
	/// them with BaseLogic to notice a change, and the *_RPC handlers use them to drop the item
	/// being replaced.
	/// </summary>
	int _clothShirt;
	int _clothShoes;
	int _clothPants;
	
	/// <summary>
	/// Every child renderer, gathered in Awake for non-first-person heroes; SetCustomizeView moves
	/// all of them between layers 0 and 20.
	/// </summary>
	Renderer[] visibleObjects;
	/// <summary>
	/// Left-hand grip point taken from the hands weapon object; OnAnimatorIK pins the left hand to
	/// it.
	/// </summary>
	Transform leftHandObj;

    public int bodyArmorCoef = 10;
	/// <summary>
	/// Body armor value last applied; the first-person branch of Update compares it with
	/// BaseLogic._bodyArmor.
	/// </summary>
	int bodyArmor;
	
	/// <summary>
	/// Team of this hero, set by the SetSide RPC; DeathExplode compares it with BaseLogic.SideReal
	/// to decide whether a kill costs or earns money.
	/// </summary>
	public int SIDE;
	
	public float _updateMobAttackRPC;
	
	public AudioClip hahaha;
	
	public GameObject[] TRACERS;

    public bool BOT;
	public int BOT_ANIM;
	public int BOT_WEAPON;
	public int BOT_CLOTH;
	public int BOT_HELMET;
	
	public AudioClip hit_arm;
	public AudioClip hit_ground;
	public AudioClip hit_metal;
	public AudioClip hit_water;
	public AudioClip hit_wood;
	
	/// <summary>
	/// Set at Start and by each Respawn RPC, with _godModeTimer stamped; only the remote-copy
	/// branch of Update clears it, 3 seconds later.
	/// </summary>
	public bool _godMode;
	float _godModeTimer;

    public float headArmor = 1;

    public GameObject VEHICLE;
	public GameObject HOLE;
	
	/// <summary>
	/// Selects the first-person model role; together with BOT it picks which branch Awake, Start
	/// and Update take, and isMyHeroClient further limits the left-hand IK.
	/// </summary>
	public bool isMyHero;
	public bool isMyHeroClient;
	
	float _updateTimer;
	/// <summary>
	/// Time.time at the moment Dead ran for the local body; the respawn countdown in Update
	/// measures from it.
	/// </summary>
	public float respawnTimer;
	
	GameObject blood;
	GameObject blood2;
	GameObject sparkParticles;
	GameObject hitSpark;
	GameObject tracerParticles;
	GameObject slowSmokeParticles;
	GameObject muzzleSmokeParticles;
	GameObject fastSmokeParticles;
	GameObject debrisParticles;
	GameObject water;
	GameObject water2;
	
	/// <summary>
	/// Current health. Change it only through SetHitPoints, because the local body's Update treats
	/// any mismatch with hitPointsProtected as tampering.
	/// </summary>
	public int hitPointsReal;
	/// <summary>
	/// Health times 567, written together with hitPointsReal; for example 75 HP stores 42525, and
	/// 42525 / 567 gives 75 back.
	/// </summary>
	int hitPointsProtected;
	
	/// <summary>
	/// Root object that the location culling in Update switches off while this remote copy is in
	/// another location.
	/// </summary>
	public GameObject SMD_Root;
	public PhotonView photonView;
	
	Rigidbody[] rbs;
	Component[] tmp;
	int i;
	
	/// <summary>
	/// Bone transforms, colliders, rigidbodies and joints of the ragdoll; the transforms are found
	/// by CreateStandartBones, while the colliders, bodies and joints are created by
	/// CreateColiders, which runs only for remote copies.
	/// </summary>
	public Transform Bip01;
	public BoxCollider Bip01bc;
	public Rigidbody Bip01rb;
	Transform LThigh;
	public CapsuleCollider LThighbc;
	Rigidbody LThighrb;
	CharacterJoint LThighhj;
	public Transform RThigh;
	public CapsuleCollider RThighbc;
	Rigidbody RThighrb;
	CharacterJoint RThighhj;
	Transform LCalf;
	public CapsuleCollider LCalfbc;
	Rigidbody LCalfrb;
	CharacterJoint LCalfhj;
	Transform RCalf;
	public CapsuleCollider RCalfbc;
	Rigidbody RCalfrb;
	CharacterJoint RCalfhj;
	Transform Spine3a;
	public BoxCollider Spine3abc;
	Rigidbody Spine3arb;
	CharacterJoint Spine3ahj;
	Transform Spine3b;
	public BoxCollider Spine3bbc;
	Rigidbody Spine3brb;
	CharacterJoint Spine3bhj;
	Transform Spine3c;
	public BoxCollider Spine3cbc;
	Rigidbody Spine3crb;
	CharacterJoint Spine3chj;
	public Transform Head;
	public CapsuleCollider Headbc;
	Rigidbody Headrb;
	CharacterJoint Headhj;
	Transform LUpperArm;
	public CapsuleCollider LUpperArmbc;
	Rigidbody LUpperArmrb;
	CharacterJoint LUpperArmhj;
	Transform RUpperArm;
	public CapsuleCollider RUpperArmbc;
	Rigidbody RUpperArmrb;
	CharacterJoint RUpperArmhj;
	public Transform LForearm;
	public CapsuleCollider LForearmbc;
	Rigidbody LForearmrb;
	CharacterJoint LForearmhj;
	public Transform RForearm;
	public CapsuleCollider RForearmbc;
	Rigidbody RForearmrb;
	CharacterJoint RForearmhj;
	
	/// <summary>
	/// True from death until respawn; it keeps Dead and DeathLocal from running twice and makes
	/// Attack ignore further damage.
	/// </summary>
	public bool _syncDead;
	public Animator animator;
	public GameObject ITEM;
	
	Transform Hand;
	public GameObject WEAPONS_HANDS_OBJ;
	GameObject WEAPONS_PISTOL_OBJ;
	GameObject WEAPONS_RIFLE_OBJ;
	GameObject BACKPACK_OBJ;
	GameObject HELMET_OBJ;
	GameObject MASK_OBJ;
	
	public GameObject BACKPACK_ITEM;
	public GameObject HELMET_ITEM;
	public GameObject MASK_ITEM;
	public GameObject CLOTH_ITEM;
	public GameObject[] WEAPONS;
	
	/// <summary>
	/// Location this hero is in, set by SetSide; compared with BaseLogic.LOCATION_ID to ignore RPCs
	/// and to hide the hero while it is elsewhere.
	/// </summary>
	public int LOCATION_ID;
	public int SEX = 1;
	
	/// <summary>
	/// Moves the hero under the scene object "_BASEPARENTSYNC"; remote copies go there in Awake,
	/// after death and after leaving a vehicle.
	/// </summary>
	void SetDefaultParent() {
		GameObject deff = GameObject.Find("_BASEPARENTSYNC");
		transform.parent = deff.transform;
	}
	
	/// <summary>
	/// Puts the skin material chosen by H_Skin_ID on the first six slots of the body renderer;
	/// H_Body must already be found by CreateStandartBones, and the renderer needs at least six
	/// material slots.
	/// </summary>
	void SetDefaultMaterials() {
		Material[] damas = H_Body.materials;
		damas[0] = H_Body_Diffuse[H_Skin_ID];
		damas[1] = H_Body_Diffuse[H_Skin_ID];
		damas[2] = H_Body_Diffuse[H_Skin_ID];
		damas[3] = H_Body_Diffuse[H_Skin_ID];
		damas[4] = H_Body_Diffuse[H_Skin_ID];
		damas[5] = H_Body_Diffuse[H_Skin_ID];
		H_Body.materials = damas;
	}
    
	/// <summary>
	/// Each body material is instantiated, so this hero holds its own six copies. Photon view and
	/// animator are fetched for every role before the first-person check.
	/// </summary>
	void Awake () {
        photonView = GetComponent<PhotonView>();
		H_Body_Diffuse = new Material[6];
		H_Body_Diffuse[0] = (Material)Instantiate(Resources.Load("x1_Body_00"));
		H_Body_Diffuse[1] = (Material)Instantiate(Resources.Load("x1_Body_01"));
		H_Body_Diffuse[2] = (Material)Instantiate(Resources.Load("x1_Body_02"));
		H_Body_Diffuse[3] = (Material)Instantiate(Resources.Load("x1_Body_03"));
		H_Body_Diffuse[4] = (Material)Instantiate(Resources.Load("x1_Body_04"));
		H_Body_Diffuse[5] = (Material)Instantiate(Resources.Load("x1_Body_05"));
		
		animator = GetComponent<Animator>();

        // The first-person model stops here, so it gets no visibleObjects, no SPAWN entries and no
        // hit points of its own.
        if (isMyHero) {
            H_Skin_ID = BaseLogic.SKIN_ID;
            return;
        }

		visibleObjects = gameObject.GetComponentsInChildren<Renderer>();
		
		// Caches all 40 spawn points by name; names not found leave null entries.
		for (int i = 0; i < 40; i++) {
			SPAWN[i] = GameObject.Find("SPWAN" + i);
		}

		// Goes through SetHitPoints so the protected copy matches; for a bot this also sends it
		// after the local player if one exists.
		SetHitPoints(100);

		// Remote player copies are reparented under the shared sync root; bots and the local body
		// keep their parent.
		if (!BOT) {
			if(!photonView.isMine)
				SetDefaultParent();
		}
	}
	
	/// <summary>
	/// The single place that writes both health fields, which keeps the integrity check in Update
	/// consistent. For a bot, every call, damage included, aims its SoldierAI at the local player
	/// and restarts its attack.
	/// </summary>
	public void SetHitPoints(int hp) {
		hitPointsReal = hp;
		hitPointsProtected = hp*567;
		
		if (BOT && BaseLogic._player) {
			GetComponent<SoldierAI>().fireTarget = BaseLogic._player.transform;
			GetComponent<SoldierAI>().Attack();
		}
	}

	/// <summary>
	/// God mode starts on for every role; what else happens depends on whether this is the
	/// first-person model or a bot, the local networked body, or a remote copy.
	/// </summary>
	void Start () {
		_godMode = true;
		_godModeTimer = Time.time;

		// First-person model and bots get bones, attachments, skin and clothing from BaseLogic,
		// but CreateColiders is not run for them here.
		if (isMyHero || BOT) {
			CreateStandartBones();
			CreateCustomize();
			SetDefaultMaterials();
			UpdateCloth();
			if (BOT) {
				// A bot carries BOT_WEAPON in hand and always wears helmet 10 and backpack 7;
				// helmet 10 gives headArmor 1.75 in SetHelmetLocal.
				WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>()._slotWeapon1 = BOT_WEAPON;
				SetHelmetLocal(10);
                SetBackpackLocal(7);
			} else {
				HELMET_OBJ.GetComponent<Helmet>().isMyHero = true;
				MASK_OBJ.GetComponent<Mask>().isMyHero = true;
				BACKPACK_OBJ.GetComponent<BackPack>().isMyHero = true;
				WEAPONS_RIFLE_OBJ.GetComponent<WeaponsBack>().isMyHero = true;
				WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>().isMyHero = true;
				WEAPONS_PISTOL_OBJ.GetComponent<WeaponsBack>().isMyHero = true;
			}
		}else {
			// Networked bodies: backdating the timer by 7 seconds makes the first culling pass in
			// Update, which waits 8 seconds, run about one second after Start.
			_lodSysTimer = Time.time-7f;
			
			blood = GameObject.Find("EF_Blood");
			blood2 = GameObject.Find("EF_Blood2");
			sparkParticles = GameObject.Find("EF_Sparks");
			hitSpark = GameObject.Find("EF_HitSpark");
			
			tracerParticles = GameObject.Find("EF_Tracer");
			
			slowSmokeParticles = GameObject.Find("EF_SlowSmoke");
			muzzleSmokeParticles = GameObject.Find("EF_MuzzleSmoke");
			fastSmokeParticles = GameObject.Find("EF_FastSmoke");
			debrisParticles = GameObject.Find("EF_Debris");
			
			water = GameObject.Find("EF_Water");
			water2 = GameObject.Find("EF_Water2");

			// The local player's networked body: it gets attachments but no hit colliders, and
			// SetCustomizeView(false) puts its renderers on layer 20 and deactivates the
			// attachments. Each gear slot is then both broadcast to others and applied locally.
			if (photonView.isMine) {
                if (BaseLogic.GAME_MODE == 6) //deadmatch
					deadTimer = 10;
				
				CreateStandartBones();
				CreateCustomize();
				SetDefaultMaterials();
				SetCustomizeView(false);
				
				if (BaseLogic._helmet > 0) {
					photonView.RPC("SetHelmet", PhotonTargets.Others, System.Convert.ToInt32(BaseLogic._helmet));
					SetHelmetLocal(BaseLogic._helmet);
				}
				if (BaseLogic._backpack > 0) {
					photonView.RPC("SetBackpack", PhotonTargets.Others, System.Convert.ToInt32(BaseLogic._backpack));
					SetBackpackLocal(BaseLogic._backpack);
				}
				if (BaseLogic._weaponSlot1_real > 0) {
					// Weapons are packed into a Quaternion as x = slot 1, y = slot 2, z = mod of
					// slot 1, w = slot 3; SetWeaponsLocal unpacks the same order.
					photonView.RPC("SetWeapons", PhotonTargets.Others, new Quaternion((float)BaseLogic._weaponSlot1_real, (float)BaseLogic._weaponSlot2_real, (float)BaseLogic._weaponMod1, (float)BaseLogic._weaponSlot3_real));
					SetWeaponsLocal(new Quaternion((float)BaseLogic._weaponSlot1_real, (float)BaseLogic._weaponSlot2_real, (float)BaseLogic._weaponMod1, (float)BaseLogic._weaponSlot3_real));
				}
				
				UpdateCloth();
				
				// Clothing is sent even when every slot is 0, unlike helmet, backpack and weapons,
				// which are only sent when nonzero.
				photonView.RPC("SetCloth_All_RPC", PhotonTargets.Others, new Quaternion((float)BaseLogic._ClothMask, (float)BaseLogic._ClothPants, (float)BaseLogic._ClothShirt, (float)BaseLogic._ClothShoes));
				
				// -1 means the player arrives without a vehicle.
				if(BaseLogic._playerVehicleId != -1)
					createStartVehicle();
			}else {
				// Remote copies: CreateColiders looks up the bones itself and adds hit parts and
				// the ragdoll before the attachments are parented.
				CreateColiders();
				CreateCustomize();
				SetDefaultMaterials();
			}
		}
	}


	/// <summary>
	/// Spawns the vehicle the player arrived with, names it "_Vehicle_owner_&lt;owner
	/// name&gt;_id_&lt;vehicle id&gt;", the format InCar also searches for, and tells other clients
	/// its fuel, accuma flag and engine state.
	/// </summary>
	void createStartVehicle() {
		GameObject eVeh = null;
		// Vehicle ids 1 to 6 each map to one prefab; InCar uses the same table.
		if (BaseLogic._playerVehicleId == 1)
			eVeh = (GameObject)Instantiate(Resources.Load("_VEHICLE_KOPEYKA"), Vector3.zero, Quaternion.identity);
		else if (BaseLogic._playerVehicleId == 2)
			eVeh = (GameObject)Instantiate(Resources.Load("_VEHICLE_ZIL"), Vector3.zero, Quaternion.identity);
		else if (BaseLogic._playerVehicleId == 3)
			eVeh = (GameObject)Instantiate(Resources.Load("_VEHICLE_MI8"), Vector3.zero, Quaternion.identity);
		else if (BaseLogic._playerVehicleId == 4)
			eVeh = (GameObject)Instantiate(Resources.Load("_VEHICLE_T40"), Vector3.zero, Quaternion.identity);
		else if (BaseLogic._playerVehicleId == 5)
			eVeh = (GameObject)Instantiate(Resources.Load("_VEHICLE_MSK"), Vector3.zero, Quaternion.identity);
		else if (BaseLogic._playerVehicleId == 6)
			eVeh = (GameObject)Instantiate(Resources.Load("_VEHICLE_UAZ"), Vector3.zero, Quaternion.identity);
		
		eVeh.name = "_Vehicle_owner_"+photonView.owner.name+"_id_"+BaseLogic._playerVehicleId+"";
		
		VEHICLE = eVeh;

		// Only car and helicopter systems take the saved fuel; the fuel goes to others as
		// "name\nfuel", which SetVehicleFuel splits.
		if(eVeh.GetComponent<CarSystem>()) {
			eVeh.GetComponent<CarSystem>().FUEL = BaseLogic._playerVehicleFuel;
			eVeh.GetComponent<CarSystem>().detail_accuma = true;
			photonView.RPC("SetVehicleFuel", PhotonTargets.Others, eVeh.name + "\n" + eVeh.GetComponent<CarSystem>().FUEL);
		}else if (eVeh.GetComponent<HeliSystem>()) {
			eVeh.GetComponent<HeliSystem>().FUEL = BaseLogic._playerVehicleFuel;
			eVeh.GetComponent<HeliSystem>().detail_accuma = true;
			eVeh.GetComponent<HeliSystem>().thrustInput = 0.468f;
			photonView.RPC("SetVehicleFuel", PhotonTargets.Others, eVeh.name + "\n" + eVeh.GetComponent<HeliSystem>().FUEL);
		}
		
		eVeh.SendMessage("SetEngine");
		eVeh.GetComponent<AudioSource>().Play();
		eVeh.SendMessage("ActivateObject");
		
		Debug.Log("ActivateObject!");
		
		// OUTPUT Locations
		if (BaseLogic.idExitLocation == 1) { // location: wood
			// Random.Range with ints excludes the top value, so wood uses spawn points 0 to 4,
			// village 5 to 9 and city 20 to 24; helicopters start 20 units above the chosen point.
			int jx = Random.Range(0,5);
			if(eVeh.GetComponent<HeliSystem>()) {
				eVeh.transform.position = SPAWN[jx].transform.position + new Vector3(0,20,0);
			}else {
				eVeh.transform.position = SPAWN[jx].transform.position;
			}
			eVeh.transform.rotation = SPAWN[jx].transform.rotation;
		}else if (BaseLogic.idExitLocation == 2) { // location: village
			int jx = Random.Range(5,10);
			if(eVeh.GetComponent<HeliSystem>()) {
				eVeh.transform.position = SPAWN[jx].transform.position + new Vector3(0,20,0);
			}else {
				eVeh.transform.position = SPAWN[jx].transform.position;
			}
			eVeh.transform.rotation = SPAWN[jx].transform.rotation;
		}else if (BaseLogic.idExitLocation == 3) { // location: city
			int jx = Random.Range(20,25);
			if(eVeh.GetComponent<HeliSystem>()) {
				eVeh.transform.position = SPAWN[jx].transform.position + new Vector3(0,20,0);
			}else {
				eVeh.transform.position = SPAWN[jx].transform.position;
			}
			eVeh.transform.rotation = SPAWN[jx].transform.rotation;
		}else {
			// Any other exit location puts the vehicle at the player's saved coordinates and
			// leaves its rotation as spawned.
			eVeh.transform.position = new Vector3(BaseLogic.player_posx, BaseLogic.player_posy, BaseLogic.player_posz);
		}
		
		// SetAccuma finds the vehicle by name on other clients, while SetVehicleEngine acts on the
		// VEHICLE field of their copy of this hero.
		photonView.RPC("SetAccuma", PhotonTargets.Others, eVeh.name);
		photonView.RPC("SetVehicleEngine", PhotonTargets.Others);
	}
	
	// Customize skeletons
	void CreateCustomize() {
		// HANDS
		WEAPONS_HANDS_OBJ = (GameObject)Instantiate(Resources.Load("WEAPON_HANDS"));
		// Each attachment is parented to a bone found by CreateStandartBones, so that lookup must
		// run first; a bone that was not found leaves the attachment at the scene root.
		WEAPONS_HANDS_OBJ.transform.parent = Hand;
		if(isMyHero) {
			// The hands object uses one local pose on the first-person model and another on
			// networked bodies.
			WEAPONS_HANDS_OBJ.transform.localPosition = new Vector3(-0.0326703f, 0.136226f, 0.008914177f);
			WEAPONS_HANDS_OBJ.transform.localEulerAngles = new Vector3(5.396598f, 184.9062f, 3.309551f);
		}else {
			WEAPONS_HANDS_OBJ.transform.localPosition = new Vector3(-0.02855584f, 0.1209799f, 0.0289f);
			WEAPONS_HANDS_OBJ.transform.localEulerAngles = new Vector3(348.349f, 162.9596f, 9.8457f);
		}
		WEAPONS_HANDS_OBJ.transform.localScale = new Vector3(0.3710609f*_scaleMod, 0.3710609f*_scaleMod, 0.3710609f*_scaleMod);
		// HandPos from the hands object's WeaponsBack becomes the left-hand IK target.
		leftHandObj = WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>().HandPos;
		
		// PISTOL
		WEAPONS_PISTOL_OBJ = (GameObject)Instantiate(Resources.Load("WEAPON_PISTOL"));
		// The pistol rides on the left thigh, the rifle on "mixamorig:Spine", the backpack on
		// "mixamorig:Spine2", and helmet and mask on the head.
		WEAPONS_PISTOL_OBJ.transform.parent = LThigh;
		WEAPONS_PISTOL_OBJ.transform.localPosition = new Vector3(0.03485113f, 0.004857205f, -0.01749298f);
		WEAPONS_PISTOL_OBJ.transform.localEulerAngles = new Vector3(19.12641f, 196.5524f, 174.4875f);
		WEAPONS_PISTOL_OBJ.transform.localScale = new Vector3(0.3710609f*_scaleMod, 0.3710609f*_scaleMod, 0.3710609f*_scaleMod);
		
		// RIFLE
		WEAPONS_RIFLE_OBJ = (GameObject)Instantiate(Resources.Load("WEAPON_RIFLE"));
		WEAPONS_RIFLE_OBJ.transform.parent = Spine3a;
		WEAPONS_RIFLE_OBJ.transform.localPosition = new Vector3(0.01236546f, 0.08395701f, -0.04560495f);
		WEAPONS_RIFLE_OBJ.transform.localEulerAngles = new Vector3(354.3771f, 172.4341f, 342.9074f);
		WEAPONS_RIFLE_OBJ.transform.localScale = new Vector3(0.3710609f*_scaleMod, 0.3710609f*_scaleMod, 0.3710609f*_scaleMod);
		
		// BACKPACK
		BACKPACK_OBJ = (GameObject)Instantiate(Resources.Load("BACKPACK"));
		BACKPACK_OBJ.transform.parent = Spine3c;
		BACKPACK_OBJ.transform.localPosition = new Vector3(-0.003367406f, 0.03319157f, -0.03520306f);
		BACKPACK_OBJ.transform.localEulerAngles = new Vector3(0f, 270f, 251.6f);
		BACKPACK_OBJ.transform.localScale = new Vector3(0.9f*_scaleMod, 0.9f*_scaleMod, 0.9f*_scaleMod);
		
		// HELMET
		HELMET_OBJ = (GameObject)Instantiate(Resources.Load("HELMETS"));
		HELMET_OBJ.transform.parent = Head;
		HELMET_OBJ.transform.localPosition = new Vector3(0.003764318f, -0.004583662f, 0.0103287f);
		HELMET_OBJ.transform.localEulerAngles = new Vector3(356.3944f, 90f, -90f);
		HELMET_OBJ.transform.localScale = new Vector3(0.8860683f*_scaleMod, 0.8860683f*_scaleMod, 0.8860683f*_scaleMod);
		
		// MASK
		MASK_OBJ = (GameObject)Instantiate(Resources.Load("MASKS"));
		MASK_OBJ.transform.parent = Head;
		MASK_OBJ.transform.localPosition = new Vector3(0, 0, 0);
		MASK_OBJ.transform.localEulerAngles = new Vector3(0, 0, 0);
		MASK_OBJ.transform.localScale = new Vector3(1f*_scaleMod, 1f*_scaleMod, 1f*_scaleMod);
	}
	
	/// <summary>
	/// Applies all four clothing slots from BaseLogic's globals; bots take the same values, while
	/// remote copies get their clothing through SetCloth_All_RPC instead.
	/// </summary>
	void UpdateCloth() {
		// Set All Masks
		SetMaskLocal(BaseLogic._ClothMask);
		// Set All Shirts
		SetCloth_Shirt(BaseLogic._ClothShirt);
		// Set All Pants
		SetCloth_Pants(BaseLogic._ClothPants);
		// Set All Shoes
		SetCloth_Shoes(BaseLogic._ClothShoes);
	}
	
	// Create Bone
	void CreateStandartBones() {
		// Renderers are matched by exact object name; a model lacking one leaves that field null,
		// and each cloth setter checks A_Loader, S_Jeans or B_Kirzach before touching the rest.
		foreach (Renderer child in gameObject.GetComponentsInChildren<Renderer>()) {
			if( child.name == "loader") {
				A_Loader = child;
			}else if( child.name == "kirzachi") {
				B_Kirzach = child;
			}else if( child.name == "sport_shoes") {
				B_SportShoes = child;
			}else if( child.name == "valenki") {
				B_Valenki = child;
			}else if( child.name == "jeans") {
				S_Jeans = child;
			}else if( child.name == "sport shtani") {
				S_SportShtani = child;
			}else if( child.name == "kitel") {
				T_Kitel = child;
			}else if( child.name == "kurtka") {
				T_Puhovik = child;
			}else if( child.name == "rubashka") {
				T_Rubashka = child;
			}else if( child.name == "olempiika") {
				T_Olempiyka = child;
			}else if( child.name == "Sviter") {
				T_Sviter = child;
			}else if( child.name == "Bushlat") {
				T_Bushlat = child;
			}else if( child.name == "palto") {
				T_Palto = child;
			}else if( child.name == "__") {
				H_Body = child;
			}
		}
		// Bones are matched by their exact rig names; Hand, the "mixamorig:RightHand" bone,
		// carries the hands weapon.
		foreach (Transform child in gameObject.GetComponentsInChildren<Transform>()) {
			if( child.name == "mixamorig:Hips") {
				Bip01 = child;
			}else if( child.name == "mixamorig:LeftUpLeg") {
				LThigh = child;
			}else if( child.name == "mixamorig:RightUpLeg") {
				RThigh = child;	
			}else if( child.name == "mixamorig:LeftLeg") {
				LCalf = child;	
			}else if( child.name == "mixamorig:RightLeg") {
				RCalf = child;	
			}else if( child.name == "mixamorig:Spine") {
				Spine3a = child;	
			}else if( child.name == "mixamorig:Spine1") {
				Spine3b = child;	
			}else if( child.name == "mixamorig:Spine2") {
				Spine3c = child;	
			}else if( child.name == "mixamorig:Head") {
				Head = child;	
			}else if( child.name == "mixamorig:LeftArm") {
				LUpperArm = child;	
			}else if( child.name == "mixamorig:RightArm") {
				RUpperArm = child;	
			}else if( child.name == "mixamorig:LeftForeArm") {
				LForearm = child;
			}else if( child.name == "mixamorig:RightForeArm") {
				RForearm = child;
			}else if( child.name == "mixamorig:RightHand") {
				Hand = child;
			}
		}
	}
	
	// Create Colliders
	void CreateColiders()
	{
		// Runs the bone lookup itself. Every part then gets a collider, the tag "arm", layer 21
		// and an InputDamage that points back at this hero with a damage multiplier.
		CreateStandartBones();
		Bip01bc = Bip01.gameObject.AddComponent<BoxCollider>();
        Bip01bc.center = new Vector3(0.0f, 0.0f, 0.0f);
        Bip01bc.size = new Vector3(0.13f, 0.07f, 0.08f);
        Bip01.tag = "arm";
		Bip01.gameObject.layer = 21;
		
		// Multipliers by part: hips and Spine2 1, thighs, Spine and Spine1 0.85, calves 0.8, upper
		// arms and forearms 0.7, head 4.
		Bip01.gameObject.AddComponent<InputDamage>();
		Bip01.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		Bip01.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
		
		LThighbc = LThigh.gameObject.AddComponent<CapsuleCollider>();
        LThighbc.center = new Vector3(0.0f, 0.025f, 0.0f);
        LThighbc.radius = 0.03748383f;
        LThighbc.height = 0.1961349f;
        LThighbc.direction = 1;
		
		LThigh.tag = "arm";
		LThigh.gameObject.layer = 21;
		
		LThigh.gameObject.AddComponent<InputDamage>();
		LThigh.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		LThigh.gameObject.GetComponent<InputDamage>().DamageMult = 0.85f;
		
		RThighbc = RThigh.gameObject.AddComponent<CapsuleCollider>();
        RThighbc.center = new Vector3(0.0f, 0.025f, 0.0f);
        RThighbc.radius = 0.03748383f;
        RThighbc.height = 0.1961349f;
        RThighbc.direction = 1;
		
		RThigh.tag = "arm";
		RThigh.gameObject.layer = 21;
		
		RThigh.gameObject.AddComponent<InputDamage>();
		RThigh.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		RThigh.gameObject.GetComponent<InputDamage>().DamageMult = 0.85f;
		
		LCalfbc = LCalf.gameObject.AddComponent<CapsuleCollider>();
        LCalfbc.center = new Vector3(0.0f, 0.03f, 0.0f);
        LCalfbc.radius = 0.03300667f;
        LCalfbc.height = 0.1931866f;
        LCalfbc.direction = 1;
		
		LCalf.tag = "arm";
		LCalf.gameObject.layer = 21;
		
		LCalf.gameObject.AddComponent<InputDamage>();
		LCalf.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		LCalf.gameObject.GetComponent<InputDamage>().DamageMult = 0.8f;
		
		RCalfbc = RCalf.gameObject.AddComponent<CapsuleCollider>();
        RCalfbc.center = new Vector3(0.0f, 0.03f, 0.0f);
        RCalfbc.radius = 0.03300667f;
        RCalfbc.height = 0.1931866f;
        RCalfbc.direction = 1;
		
		RCalf.tag = "arm";
		RCalf.gameObject.layer = 21;
		
		RCalf.gameObject.AddComponent<InputDamage>();
		RCalf.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		RCalf.gameObject.GetComponent<InputDamage>().DamageMult = 0.8f;
		
		Spine3abc = Spine3a.gameObject.AddComponent<BoxCollider>();
        Spine3abc.center = new Vector3(0.022f, 0.01f, 0.0f);
        Spine3abc.size = new Vector3(0.08f, 0.05f, 0.1f);
		
		Spine3a.tag = "arm";
		Spine3a.gameObject.layer = 21;
		
		Spine3a.gameObject.AddComponent<InputDamage>();
		Spine3a.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		Spine3a.gameObject.GetComponent<InputDamage>().DamageMult = 0.85f;
		
		Spine3bbc = Spine3b.gameObject.AddComponent<BoxCollider>();
        Spine3bbc.center = new Vector3(0.0f, 0.015f, 0.0f);
        Spine3bbc.size = new Vector3(0.12f, 0.06f, 0.1f);
		
		Spine3b.tag = "arm";
		Spine3b.gameObject.layer = 21;
		
		Spine3b.gameObject.AddComponent<InputDamage>();
		Spine3b.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		Spine3b.gameObject.GetComponent<InputDamage>().DamageMult = 0.85f;
		
		Spine3cbc = Spine3c.gameObject.AddComponent<BoxCollider>();
        Spine3cbc.center = new Vector3(0.0f, 0.03f, 0.0f);
        Spine3cbc.size = new Vector3(0.13f, 0.1f, 0.1f);
		
		Spine3c.tag = "arm";
		Spine3c.gameObject.layer = 21;
		
		Spine3c.gameObject.AddComponent<InputDamage>();
		Spine3c.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		Spine3c.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
		
		Headbc = Head.gameObject.AddComponent<CapsuleCollider>();
        Headbc.center = new Vector3(0, 0.035f, 0.015f);
        Headbc.radius = 0.04f;
        Headbc.height = 0.1f;
        Headbc.direction = 1;
		
		Head.tag = "arm";
		Head.gameObject.layer = 21;
		
		Head.gameObject.AddComponent<InputDamage>();
		Head.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		// The head's 4 is four times the hips value and the largest of all parts.
		Head.gameObject.GetComponent<InputDamage>().DamageMult = 4f;
		
		LUpperArmbc = LUpperArm.gameObject.AddComponent<CapsuleCollider>();
        LUpperArmbc.center = new Vector3(0, 0.02f, 0);
        LUpperArmbc.radius = 0.028f;
        LUpperArmbc.height = 0.1f;
        LUpperArmbc.direction = 1;
		
		LUpperArm.tag = "arm";
		LUpperArm.gameObject.layer = 21;
		
		LUpperArm.gameObject.AddComponent<InputDamage>();
		LUpperArm.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		LUpperArm.gameObject.GetComponent<InputDamage>().DamageMult = 0.7f;
		
		RUpperArmbc = RUpperArm.gameObject.AddComponent<CapsuleCollider>();
        RUpperArmbc.center = new Vector3(0, 0.02f, 0);
        RUpperArmbc.radius = 0.028f;
        RUpperArmbc.height = 0.1f;
        RUpperArmbc.direction = 1;
		
		RUpperArm.tag = "arm";
		RUpperArm.gameObject.layer = 21;
		
		RUpperArm.gameObject.AddComponent<InputDamage>();
		RUpperArm.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		RUpperArm.gameObject.GetComponent<InputDamage>().DamageMult = 0.7f;
		
		LForearmbc = LForearm.gameObject.AddComponent<CapsuleCollider>();
        LForearmbc.center = new Vector3(0, 0.06f, 0);
        LForearmbc.radius = 0.026f;
        LForearmbc.height = 0.13f;
        LForearmbc.direction = 1;
		
		LForearm.tag = "arm";
		LForearm.gameObject.layer = 21;
		
		LForearm.gameObject.AddComponent<InputDamage>();
		LForearm.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		LForearm.gameObject.GetComponent<InputDamage>().DamageMult = 0.7f;
		
		RForearmbc = RForearm.gameObject.AddComponent<CapsuleCollider>();
        RForearmbc.center = new Vector3(0, 0.06f, 0);
        RForearmbc.radius = 0.026f;
        RForearmbc.height = 0.13f;
        RForearmbc.direction = 1;
		
		RForearm.tag = "arm";
		RForearm.gameObject.layer = 21;
		
		RForearm.gameObject.AddComponent<InputDamage>();
		RForearm.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
		RForearm.gameObject.GetComponent<InputDamage>().DamageMult = 0.7f;
		
		// Masses add up to 2.625: hips and three spine parts at 0.3125 each (1.25), four leg parts
		// at 0.1875 each (0.75), head and four arm parts at 0.125 each (0.625).
		Bip01rb = Bip01.gameObject.AddComponent<Rigidbody>();
		Bip01rb.mass = 0.3125f;
		LThighrb = LThigh.gameObject.AddComponent<Rigidbody>();
		LThighrb.mass = 0.1875f;
		// Joints chain thighs to the hips, calves to thighs, the spine parts to each other from
		// the hips up, head and upper arms to Spine2, and forearms to their upper arms.
		LThighhj = LThigh.gameObject.AddComponent<CharacterJoint>();
		LThighhj.connectedBody = Bip01rb;
		LThighhj.axis = new Vector3(0.0f, -1f, 0.0f);
		LThighhj.swingAxis = new Vector3(0.0f, 0.0f, 1f);
		RThighrb = RThigh.gameObject.AddComponent<Rigidbody>();
		RThighrb.mass = 0.1875f;
		RThighhj = RThigh.gameObject.AddComponent<CharacterJoint>();
		RThighhj.connectedBody = Bip01rb;
		RThighhj.axis = new Vector3(0.0f, -1f, 0.0f);
		RThighhj.swingAxis = new Vector3(0.0f, 0.0f, 1f);
		LCalfrb = LCalf.gameObject.AddComponent<Rigidbody>();
		LCalfrb.mass = 0.1875f;
		LCalfhj = LCalf.gameObject.AddComponent<CharacterJoint>();
		LCalfhj.connectedBody = LThighrb;
		LCalfhj.axis = new Vector3(0.0f, -1f, 0.0f);
		LCalfhj.swingAxis = new Vector3(0.0f, 0.0f, 1f);
		RCalfrb = RCalf.gameObject.AddComponent<Rigidbody>();
		RCalfrb.mass = 0.1875f;
		RCalfhj = RCalf.gameObject.AddComponent<CharacterJoint>();
		RCalfhj.connectedBody = RThighrb;
		RCalfhj.axis = new Vector3(0.0f, -1f, 0.0f);
		RCalfhj.swingAxis = new Vector3(0.0f, 0.0f, 1f);
		Spine3arb = Spine3a.gameObject.AddComponent<Rigidbody>();
		Spine3arb.mass = 0.3125f;
		Spine3ahj = Spine3a.gameObject.AddComponent<CharacterJoint>();
		Spine3ahj.connectedBody = Bip01rb;
		Spine3ahj.axis = new Vector3(0.0f, -1f, 0.0f);
		Spine3ahj.swingAxis = new Vector3(0.0f, 0.0f, -1f);
		Spine3brb = Spine3b.gameObject.AddComponent<Rigidbody>();
		Spine3brb.mass = 0.3125f;
		Spine3bhj = Spine3b.gameObject.AddComponent<CharacterJoint>();
		Spine3bhj.connectedBody = Spine3arb;
		Spine3bhj.axis = new Vector3(0.0f, -1f, 0.0f);
		Spine3bhj.swingAxis = new Vector3(0.0f, 0.0f, -1f);
		Spine3crb = Spine3c.gameObject.AddComponent<Rigidbody>();
		Spine3crb.mass = 0.3125f;
		Spine3chj = Spine3c.gameObject.AddComponent<CharacterJoint>();
		Spine3chj.connectedBody = Spine3brb;
		Spine3chj.axis = new Vector3(0.0f, -1f, 0.0f);
		Spine3chj.swingAxis = new Vector3(0.0f, 0.0f, -1f);
		Headrb = Head.gameObject.AddComponent<Rigidbody>();
		Headrb.mass = 0.125f;
		Headhj = Head.gameObject.AddComponent<CharacterJoint>();
		Headhj.connectedBody = Spine3crb;
		Headhj.axis = new Vector3(0.0f, -1f, 0.0f);
		Headhj.swingAxis = new Vector3(0.0f, 0.0f, -1f);
		LUpperArmrb = LUpperArm.gameObject.AddComponent<Rigidbody>();
		LUpperArmrb.mass = 0.125f;
		LUpperArmhj = LUpperArm.gameObject.AddComponent<CharacterJoint>();
		LUpperArmhj.connectedBody = Spine3crb;
		LUpperArmhj.axis = new Vector3(0.0f, 0.0f, 1f);
		LUpperArmhj.swingAxis = new Vector3(1f, 0.0f, 0.0f);
		RUpperArmrb = RUpperArm.gameObject.AddComponent<Rigidbody>();
		RUpperArmrb.mass = 0.125f;
		RUpperArmhj = RUpperArm.gameObject.AddComponent<CharacterJoint>();
		RUpperArmhj.connectedBody = Spine3crb;
		RUpperArmhj.axis = new Vector3(0.0f, 0.0f, 1f);
		RUpperArmhj.swingAxis = new Vector3(1f, 0.0f, 0.0f);
		LForearmrb = LForearm.gameObject.AddComponent<Rigidbody>();
		LForearmrb.mass = 0.125f;
		LForearmhj = LForearm.gameObject.AddComponent<CharacterJoint>();
		
		LForearmhj.connectedBody = LUpperArmrb;
		LForearmhj.axis = new Vector3(1f, 0.0f, 0.0f);
		LForearmhj.swingAxis = new Vector3(0.0f, 0.0f, 1f);
		RForearmrb = RForearm.gameObject.AddComponent<Rigidbody>();
		RForearmrb.mass = 0.125f;
		RForearmhj = RForearm.gameObject.AddComponent<CharacterJoint>();
		
		RForearmhj.connectedBody = RUpperArmrb;
		RForearmhj.axis = new Vector3(1f, 0.0f, 0.0f);
		RForearmhj.swingAxis = new Vector3(0.0f, 0.0f, 1f);
		// All thirteen bodies start kinematic so the animator drives the bones; RagdollOn and
		// RagdollOff toggle exactly these thirteen.
		Bip01rb.isKinematic = true;
		LThighrb.isKinematic = true;
		RThighrb.isKinematic = true;
		LCalfrb.isKinematic = true;
		RCalfrb.isKinematic = true;
		Spine3arb.isKinematic = true;
		Spine3brb.isKinematic = true;
		Spine3crb.isKinematic = true;
		Headrb.isKinematic = true;
		LUpperArmrb.isKinematic = true;
		RUpperArmrb.isKinematic = true;
		LForearmrb.isKinematic = true;
		RForearmrb.isKinematic = true;
	}
	
	// Set active Sketet hidden
	void SetCustomizeView(bool view) { // <- Bool.  ON/OFF
		// Needs visibleObjects from Awake and the attachments from CreateCustomize. Hiding uses
		// layer 20 and deactivates the attachments, which also stops SetHelmetLocal and
		// SetMaskLocal from acting until they are shown again.
		if (view) {	// <- View
			for (int i = 0; i < visibleObjects.Length; i++) {
				visibleObjects[i].gameObject.layer = 0 ;
			}
			
			WEAPONS_HANDS_OBJ.SetActive(true);
			WEAPONS_PISTOL_OBJ.SetActive(true);
			WEAPONS_RIFLE_OBJ.SetActive(true);
			BACKPACK_OBJ.SetActive(true);
			HELMET_OBJ.SetActive(true);
			MASK_OBJ.SetActive(true);
			
			// When the local body is shown while seated it picks a pose: a gunner seat (choice
			// slot from 1 up to CountGunners on a vehicle with GUNNER_CAR) crouches the animator
			// on Network.PLAYER, any other seat sets InCar here. With CountGunners 2, slot 2
			// crouches and slot 3 sets InCar.
			if(photonView.isMine) {
				if(VEHICLE) {
					if(VEHICLE.GetComponent<CarSystem>()) {
						if(VEHICLE.GetComponent<CarSystem>()._choiceSlot > 0 && VEHICLE.GetComponent<CarSystem>().GUNNER_CAR) {
						
						if(VEHICLE.GetComponent<CarSystem>()._choiceSlot <= VEHICLE.GetComponent<CarSystem>().CountGunners) {
							Network.PLAYER.GetComponent<Animator>().SetBool("Crouched", true);
							Network.PLAYER.GetComponent<Animator>().SetFloat("Speed", 0f);
						}else {
							animator.SetBool("InCar", true);
						}
						
						}else {
							animator.SetBool("InCar", true);
						}
					}else if(VEHICLE.GetComponent<HeliSystem>()) {						
						if(VEHICLE.GetComponent<HeliSystem>()._choiceSlot > 0 && VEHICLE.GetComponent<HeliSystem>().GUNNER_CAR) {
							
							if(VEHICLE.GetComponent<HeliSystem>()._choiceSlot <= VEHICLE.GetComponent<HeliSystem>().CountGunners) {
								Network.PLAYER.GetComponent<Animator>().SetBool("Crouched", true);
								Network.PLAYER.GetComponent<Animator>().SetFloat("Speed", 0f);
							}else {
								animator.SetBool("InCar", true);
							}
							
						}else {
							animator.SetBool("InCar", true);
						}
					}else {
						animator.SetBool("InCar", true);
					}
				}
			}
		}else {
			for (int i = 0; i < visibleObjects.Length; i++) {
				visibleObjects[i].gameObject.layer = 20 ;
			}
			
			WEAPONS_HANDS_OBJ.SetActive(false);
			WEAPONS_PISTOL_OBJ.SetActive(false);
			WEAPONS_RIFLE_OBJ.SetActive(false);
			BACKPACK_OBJ.SetActive(false);
			HELMET_OBJ.SetActive(false);
			MASK_OBJ.SetActive(false);
		}
	}
	
	/// <summary>
	/// Left-hand IK runs only on the first-person model while isMyHeroClient is false and the
	/// animator's "Rifle" bool is set; weights of 1 snap the hand fully onto leftHandObj.
	/// </summary>
	void OnAnimatorIK() {
		if (isMyHero && !isMyHeroClient) {
			#region IK TEST
			if (animator.GetBool("Rifle")) {
				if(!isMyHeroClient) {
            		animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1);
					animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 1);
					animator.SetIKPosition(AvatarIKGoal.LeftHand, leftHandObj.position);
					animator.SetIKRotation(AvatarIKGoal.LeftHand, leftHandObj.rotation);
				}
			}
			#endregion
		}
	}
	
	// Lod System
	bool _lodSys = false;
	/// <summary>
	/// _lodSys marks this hero as culled, either far from the camera or in another location; it
	/// makes RagdollOn, FireEffect and several RPCs return early and SetWeaponsLocal keep the old
	/// weapon mod. _lodSysTimer schedules the next culling pass.
	/// </summary>
	public float _lodSysTimer;
	
	/// <summary>
	/// Three branches: bots and the first-person model, the local networked body, and remote
	/// copies.
	/// </summary>
	void Update () {
		if (isMyHero || BOT) { // or bot
			if (BOT) {
				if (!_syncDead) {
					if (hitPointsReal <= 0)
						Dead();
					
					// Bot culling: within 250 units of the main camera the animator and SoldierAI
					// run, farther out both stop. Resetting the timer to now plus 1 to 3 seconds
					// puts the next pass 11 to 13 seconds later and spreads bots apart.
					if (Time.time > _lodSysTimer + 10) {
						if (!_syncDead) {
							if (Vector3.Distance(BaseLogic._mainCamera.transform.position, transform.position) < 250f) {
								_lodSys = false;
								
								animator.enabled = true;
								GetComponent<SoldierAI>().enabled = true;
							} else {
								_lodSys = true;
								
								animator.enabled = false;
								GetComponent<SoldierAI>().enabled = false;
							}
							_lodSysTimer = Time.time + Random.Range(1f, 3f);
						} else { // Zombie mertv
							_lodSysTimer = Time.time + Random.Range(1f, 3f);
						}
					}
				}
			}else { // !== BOT
				// First-person model: a change in pants, shirt or shoes in BaseLogic reapplies all
				// clothing; a mask change alone is not noticed here.
				if (BaseLogic._ClothPants != _clothPants || BaseLogic._ClothShirt != _clothShirt || BaseLogic._ClothShoes != _clothShoes) {
					UpdateCloth(); // local armor
				}
				if (BaseLogic._bodyArmor != bodyArmor)
					SetBodyArmorLocal(BaseLogic._bodyArmor);
			}
		}else if (photonView.isMine) {
			// Integrity check on the local body: if hitPointsReal no longer equals
			// hitPointsProtected / 567, health is zeroed, a clip plays, a ban code is stored, the
			// hero is saved and the room is left. Values set through SetHitPoints pass, e.g. 100 *
			// 567 = 56700 and 56700 / 567 = 100.
			if (hitPointsReal != hitPointsProtected/567) {
				SetHitPoints(0);
				if(hahaha) AudioSource.PlayClipAtPoint(hahaha, transform.position);
				BaseLogic.SetBan(9998);
				BaseLogic._player.SendMessage("SaveHero");
				if(PhotonNetwork.room != null)
					PhotonNetwork.LeaveRoom();
			}
			
			if (!_syncDead) {
				if (hitPointsReal <= 0)
					Dead();
				else if (Time.time > _updateTimer + 10) {
					if (BaseLogic._helmet > 0) {
						photonView.RPC("SetHelmet", PhotonTargets.Others, System.Convert.ToInt32(BaseLogic._helmet));
						SetHelmetLocal(BaseLogic._helmet);
					}
					if (BaseLogic._backpack > 0) {
						photonView.RPC("SetBackpack", PhotonTargets.Others, System.Convert.ToInt32(BaseLogic._backpack));
						SetBackpackLocal(BaseLogic._backpack);
					}
					if (BaseLogic._weaponSlot1_real > 0) {
						photonView.RPC("SetWeapons", PhotonTargets.Others, new Quaternion((float)BaseLogic._weaponSlot1_real, (float)BaseLogic._weaponSlot2_real, (float)BaseLogic._weaponMod1, (float)BaseLogic._weaponSlot3_real));
						SetWeaponsLocal(new Quaternion((float)BaseLogic._weaponSlot1_real, (float)BaseLogic._weaponSlot2_real, (float)BaseLogic._weaponMod1, (float)BaseLogic._weaponSlot3_real));
					}
					
					photonView.RPC("SetCloth_All_RPC", PhotonTargets.Others, new Quaternion((float)BaseLogic._ClothMask, (float)BaseLogic._ClothPants, (float)BaseLogic._ClothShirt, (float)BaseLogic._ClothShoes));
					
					// The timer is stamped after sending, so the gap is measured from the last
					// resend.
					_updateTimer = Time.time; // update info
				}
			}else {
				// Dead local body: the GUI panel is looked up by name every frame for the
				// countdown text.
				GameObject uipanel = GameObject.Find("!!!FPS Gui");
				
				// With deadTimer 60: for the first 3 seconds the respawn label counts down, then
				// the panel label takes over and the spectator camera starts once, at 57 seconds
				// the screen fades, and at 60 the hero respawns; with 10 these become 3, 7 and 10.
				if (Time.time > respawnTimer + 3) {
					// Seconds left, truncated: respawnTimer 100, deadTimer 60 and Time.time 130.4
					// give (int)29.6 = 29.
					int leftTime = (int)(respawnTimer + deadTimer - Time.time);
					
					uipanel.GetComponent<AdminMenu>().AdminButtons[3].GetComponent<UILabel>().text = "" + string.Format(Localization.instance.Get("You_are_dead"), "" + leftTime);
				
					// BaseLogic.RECON makes this block run once per death; it hides the weapon,
					// shows the recon panel and hands the camera to MouseOrb with the cursor
					// freed.
					if (BaseLogic.RECON == false) {
						BaseLogic._playerWeapon.SetActive(false);
						uipanel.SendMessage("ShowReconPanel");
						
						HeroBase[] IDPlayers = (HeroBase[])FindObjectsOfType(typeof(HeroBase));
						
						BaseLogic._mainCamera.GetComponent<CameraKick>().enabled = false;
						BaseLogic._mainCamera.transform.parent.GetComponent<SmoothMouseLook>().enabled = false;
						BaseLogic._mainCamera.GetComponent<MouseOrb>().enabled = true;
						
						// If the local player is its own killer, the camera orbits this body;
						// otherwise it searches all heroes for the one owned by Killerid, and when
						// none matches, MouseOrb keeps whatever target it had.
						if (PhotonNetwork.player.ID == Killerid) {
							BaseLogic._mainCamera.GetComponent<MouseOrb>().target = transform;
							uipanel.GetComponent<AdminMenu>().AdminButtons[3].GetComponent<UILabel>().text = "" + PhotonNetwork.player.name + " / HP: " + hitPointsReal;
							BaseLogic.target_playerID = "" + PhotonNetwork.player.name;
						}else {
							foreach (HeroBase _id in IDPlayers) {
								if(_id && _id.photonView) {
									if(_id.photonView.owner.ID == Killerid) {
										BaseLogic._mainCamera.GetComponent<MouseOrb>().target = _id.transform;
										uipanel.GetComponent<AdminMenu>().AdminButtons[3].GetComponent<UILabel>().text = "" + _id.photonView.owner.name + " / HP: " + _id.hitPointsReal;
										BaseLogic.target_playerID = "" + _id.photonView.owner.name;
										break;
									}
								}
							}
						}
						BaseLogic._mainCamera.GetComponent<MouseOrb>()._HeroOsmotr = true;
						BaseLogic._respawnTimerGui.GetComponent<UILabel>().text = "";
						
						Screen.lockCursor = false;
						Cursor.visible = true;
						
						BaseLogic.RECON = true;
					}
				}else {
					BaseLogic._respawnTimerGui.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("You_are_dead"), "" + (int)(respawnTimer + deadTimer - Time.time));
				}
				
				
				// Three seconds before respawn the orbit camera is turned off and a 4-second fade
				// starts; disabling MouseOrb makes this happen once.
				if (Time.time > respawnTimer + deadTimer-3) {
					if (BaseLogic._mainCamera.GetComponent<MouseOrb>().enabled) {
						BaseLogic._mainCamera.GetComponent<MouseOrb>().enabled = false;
						
						BaseLogic._player.SendMessage("FadeIn", 4f);
					}
					
					if (Time.time > respawnTimer + deadTimer) {
						// Outside SURVIVAL_DM, worn gear drops as world items through CreateWeapon
						// on every client, with id offsets that CreateWeaponLocal reverses:
						// backpack +99, helmet +199, mask +599, pants, shirt and shoes +300.
						// Helmet 10 goes as 209 and comes back as HELMET_ID 10; shirt 23 goes as
						// 323 and becomes CLOTH_ID 23.
						if(BaseLogic.SURVIVAL_DM == false) {
							//spawn loot after death
							
							if (BaseLogic._backpack != 0 && Network.PLAYER)
								Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2((BaseLogic._backpack+99),0));
							
							if (BaseLogic._helmet != 0 && Network.PLAYER)
								Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2((BaseLogic._helmet+199),0));
							
							if (BaseLogic._ClothMask != 0 && Network.PLAYER)
								Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2((BaseLogic._ClothMask+599),0));

							if (BaseLogic._ClothPants != 0 && Network.PLAYER)
								Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2((BaseLogic._ClothPants+300),0));
							
							if (BaseLogic._ClothShirt != 0 && Network.PLAYER)
								Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2((BaseLogic._ClothShirt+300),0));
							
							if (BaseLogic._ClothShoes != 0 && Network.PLAYER)
								Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2((BaseLogic._ClothShoes+300),0));

						}
						// Heroserialize is switched to optimized sync with its teleport flag set
						// before AllRespawn moves the body.
						GetComponent<Heroserialize>()._optimizedSync = true;
						GetComponent<Heroserialize>()._optimizedSyncTime = Time.time;
						GetComponent<Heroserialize>()._teleport = true;
						
						BaseLogic._playerWeapon.SetActive(true);
						
						uipanel.SendMessage("ShowBasePanel");
						BaseLogic._mainCamera.GetComponent<CameraKick>().enabled = true;
						BaseLogic._mainCamera.transform.parent.GetComponent<SmoothMouseLook>().enabled = true;
						
						BaseLogic._mainCamera.GetComponent<MouseOrb>()._HeroOsmotr = false;
						BaseLogic._mainCamera.GetComponent<MouseOrb>().enabled = false;
						
						BaseLogic.RECON = false;
						
						AllRespawn();
					}
				}
			}
		}else {
			// Remote copies lose god mode 3 seconds after Start or a Respawn RPC.
			if (_godMode == true)
				if (Time.time > _godModeTimer + 3)
					_godMode = false;
			
			// Remote culling runs 8 seconds after the timer and then reschedules 1 to 3 seconds
			// ahead, so passes come 9 to 11 seconds apart.
			if (Time.time > _lodSysTimer + 8) {
				if (!_syncDead) {
					_lodSysTimer = Time.time + Random.Range(1f, 3f);
					// A hero in another location is hidden, loses sync and is marked culled,
					// unless BaseLogic.ADMIN is 89, which keeps it shown, animated and fully
					// synced. The return skips the distance checks.
					if(BaseLogic.LOCATION_ID != LOCATION_ID) {
						if (BaseLogic.ADMIN == 89) {
							SMD_Root.SetActive(true);
							
							playerOff = false;
		
							GetComponent<Heroserialize>().enabled = true;
							_lodSys = false;
							
							SetCustomizeView(true);
							animator.enabled = true;
							
							GetComponent<Heroserialize>()._optimizedSync = false;
						}else {
							SMD_Root.SetActive(false);
							playerOff = true;
							
							GetComponent<Heroserialize>().enabled = false;
							_lodSys = true;
							
							SetCustomizeView(false);
						}
						return;
					}
					
					if (playerOff) { // back in this location: shown and synced again
						SMD_Root.SetActive(true);
						playerOff = false;
						GetComponent<Heroserialize>().enabled = true;
						SetCustomizeView(true);
					}
					
					float dist = Vector3.Distance(BaseLogic._mainCamera.transform.position, transform.position);
					
					// Within 420 units the copy syncs fully and animates while its hit points are
					// above 0; within 40 _optimizedSync2 is also set. At 30 units both apply, at
					// 100 only full sync, at 500 optimized sync with the animator off.
					if (dist < 420) { // 420m
						_lodSys = false;
						GetComponent<Heroserialize>()._optimizedSync = false;
						if (hitPointsReal > 0)
							animator.enabled = true;
						
						if (dist < 40)
							GetComponent<Heroserialize>()._optimizedSync2 = true;
						else
							GetComponent<Heroserialize>()._optimizedSync2 = false;
					}else {
						_lodSys = true;
						GetComponent<Heroserialize>()._optimizedSync = true;
						GetComponent<Heroserialize>()._optimizedSync2 = false;

						animator.enabled = false;
					}
				} else { // Hero mertv
					// A dead copy only pushes the next pass 1 to 3 seconds on.
					_lodSysTimer = Time.time + Random.Range(1f, 3f);
				}
			}
		}
	}
	
	/// <summary>
	/// Skipped for culled heroes and heroes in another location. PhysicsOff starts before the
	/// kinematic check, so RagdollOff is scheduled deadTimer seconds later even when Bip01rb is
	/// null or already free.
	/// </summary>
	public void RagdollOn() {
		if (_lodSys)
			return;
		
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		StartCoroutine("PhysicsOff");
		
		if (Bip01rb && Bip01rb.isKinematic == true) {
			Bip01rb.isKinematic = false;
			LThighrb.isKinematic = false;
			RThighrb.isKinematic = false;
			LCalfrb.isKinematic = false;
			RCalfrb.isKinematic = false;
			Spine3arb.isKinematic = false;
			Spine3brb.isKinematic = false;
			Spine3crb.isKinematic = false;
			Headrb.isKinematic = false;
			LUpperArmrb.isKinematic = false;
			RUpperArmrb.isKinematic = false;
			LForearmrb.isKinematic = false;
			RForearmrb.isKinematic = false;
			
			// Freed bodies move from layer 21 to 26; RagdollOff moves them back.
			Bip01rb.gameObject.layer = 26;
			LThighrb.gameObject.layer = 26;
			RThighrb.gameObject.layer = 26;
			LCalfrb.gameObject.layer = 26;
			RCalfrb.gameObject.layer = 26;
			Spine3arb.gameObject.layer = 26;
			Spine3brb.gameObject.layer = 26;
			Spine3crb.gameObject.layer = 26;
			Headrb.gameObject.layer = 26;
			LUpperArmrb.gameObject.layer = 26;
			RUpperArmrb.gameObject.layer = 26;
			LForearmrb.gameObject.layer = 26;
			RForearmrb.gameObject.layer = 26;
		}
	}
	
	/// <summary>
	/// Resets the local player after the countdown: health and stats, weapons and worn gear in
	/// BaseLogic, VIP loot, camera and inventory, then a new spawn position and a Respawn RPC to
	/// others.
	/// </summary>
	void AllRespawn() {
		BaseLogic.PLAYER_DEATH = false;
		_syncDead = false;
		
		BaseLogic._player.GetComponent<FPSRigidBodyWalker>().staminaForSprint = 40f;
		
		// A bot gets 30 hit points here, any other body 100.
		if (BOT)
			SetHitPoints(30);
		else
			SetHitPoints(100);
		
		// FPSPlayer keeps its own stats: full health, and hunger, thirst and temperature back to
		// 0.
		FPSPlayer.SetHitPoints(100);
		FPSPlayer.SetHungerPoints(0);
		FPSPlayer.SetThirstPoints(0);
		FPSPlayer.SetTemperaturePoints(0);
		
		BaseLogic.RADIO = 0;
		
		animator.enabled = true;
		
		// exit with Water
		GameObject fixWater = GameObject.Find("!Water Zone Trigger");
		if(fixWater)
			fixWater.SendMessage("OutWater");
		
		// Clearing slots, mods, ammo and worn gear in BaseLogic also lets the first-person model's
		// Update notice the clothing change and redress itself.
		BaseLogic.SetWeaponSlot1(0);
		BaseLogic.SetWeaponSlot2(0);
		BaseLogic.SetWeaponSlot3(0);
		BaseLogic._weaponMod1 = 0;
		BaseLogic._weaponMod2 = 0;
		BaseLogic._weaponMod3 = 0;
		BaseLogic.SetWeaponSlotAmmo1(0);
		BaseLogic.SetWeaponSlotAmmo2(0);
		BaseLogic.SetWeaponSlotAmmo3(0);
		
		BaseLogic._backpack = 0;
		BaseLogic._helmet = 0;
		BaseLogic.SetClothMask(0);
		BaseLogic.SetClothPants(0);
		BaseLogic.SetClothShirt(0);
		BaseLogic.SetClothShoes(0);
		BaseLogic._bodyArmor = 0;
		
		// Natiroam vip loot
		BaseLogic.SetVIP(1);
		BaseLogic.AddVipLoot();
		BaseLogic.CheckWeapons();
		
		BaseLogic._player.GetComponent<FPSPlayer>().crosshairEnabled = true;
		
		BaseLogic._mainCamera.transform.parent.GetComponent<SmoothMouseLook>().enabled = true;
		
		BaseLogic._respawnTimerGui.GetComponent<UILabel>().text = "";
		
		BaseLogic._inventory4.SetActive(true); // Aktiv
		
		// SetRandomPosition moves transform.parent, not this object.
		SetRandomPosition (); // Set Position
		
		// Other clients reset their copy through the Respawn RPC; this body's own gear state lives
		// in BaseLogic.
		photonView.RPC("Respawn", PhotonTargets.Others);
		
		GetComponent<Heroserialize>().enabled = true;
		
		BaseLogic._player.SendMessage("ShowInventory");
	}
	
	/// <summary>
	/// Refinds all 40 spawn points before choosing, then moves the parent object.
	/// </summary>
	void SetRandomPosition() {
		for (int i = 0; i < 40; i++) {
			SPAWN[i] = GameObject.Find("SPWAN" + i);
		}
		
		// After arriving from another location (idExitLocation 1 to 3) the player starts at that
		// location's spawn points with their rotation, and the id is reset to 0 so later respawns
		// use the general points 10 to 19, position only. Any other nonzero id only logs and
		// resets.
		if (BaseLogic.idExitLocation != 0) { // S lokacii
			// OUTPUT ARR
			if (BaseLogic.idExitLocation == 1) { // location: wood
				int jx = Random.Range(0,5);
				transform.parent.transform.position = SPAWN[jx].transform.position;
				transform.parent.transform.rotation = SPAWN[jx].transform.rotation; // povorot
			}else if (BaseLogic.idExitLocation == 2) { // location: village
				int jx = Random.Range(5,10);
				transform.parent.transform.position = SPAWN[jx].transform.position;
				transform.parent.transform.rotation = SPAWN[jx].transform.rotation; // povorot
			}else if (BaseLogic.idExitLocation == 3) { // location: city
				int jx = Random.Range(20,25);
				transform.parent.transform.position = SPAWN[jx].transform.position;
				transform.parent.transform.rotation = SPAWN[jx].transform.rotation; // povorot
			}
			Debug.Log("SetRandomPosition, idExitLocation: " + BaseLogic.idExitLocation);
			BaseLogic.idExitLocation = 0;
		}else { // Respawn per location
			Debug.Log("SetRandomPosition, ELSE");
			
			int j = Random.Range(10,20);
			transform.parent.transform.position = SPAWN[j].transform.position;
		}
		BaseLogic.CheckWeapons();
	}
	
	/// <summary>
	/// Started by RagdollOn; waits deadTimer seconds, 60 by default, then freezes the ragdoll
	/// again.
	/// </summary>
	IEnumerator PhysicsOff() {
		yield return new WaitForSeconds(deadTimer);
		
		RagdollOff();
	}
	
	/// <summary>
	/// Acts only in the local player's location and only when the hip body is free; it restores
	/// kinematic bodies and the layer 21 that CreateColiders gave them.
	/// </summary>
	void RagdollOff() {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		if (Bip01rb && Bip01rb.isKinematic == false) {
			Bip01rb.isKinematic = true;
			LThighrb.isKinematic = true;
			RThighrb.isKinematic = true;
			LCalfrb.isKinematic = true;
			RCalfrb.isKinematic = true;
			Spine3arb.isKinematic = true;
			Spine3brb.isKinematic = true;
			Spine3crb.isKinematic = true;
			Headrb.isKinematic = true;
			LUpperArmrb.isKinematic = true;
			RUpperArmrb.isKinematic = true;
			LForearmrb.isKinematic = true;
			RForearmrb.isKinematic = true;
			
			Bip01rb.gameObject.layer = 21;
			LThighrb.gameObject.layer = 21;
			RThighrb.gameObject.layer = 21;
			LCalfrb.gameObject.layer = 21;
			RCalfrb.gameObject.layer = 21;
			Spine3arb.gameObject.layer = 21;
			Spine3brb.gameObject.layer = 21;
			Spine3crb.gameObject.layer = 21;
			Headrb.gameObject.layer = 21;
			LUpperArmrb.gameObject.layer = 21;
			RUpperArmrb.gameObject.layer = 21;
			LForearmrb.gameObject.layer = 21;
			RForearmrb.gameObject.layer = 21;
		}
	}
	
	#region RPC
	
	/// <summary>
	/// Sent by AllRespawn to others: resets this copy to 100 HP, stiffens the ragdoll, restarts
	/// animator and sync, strips every gear slot to 0 and grants 3 seconds of god mode. The owner's
	/// 10-second resend brings the gear back.
	/// </summary>
	[RPC]
	void Respawn() {
		_syncDead = false;
		SetHitPoints(100);
		RagdollOff();
		
		animator.enabled = true;
		GetComponent<Heroserialize>().enabled = true;
		GetComponent<Heroserialize>()._optimizedSync = true;
		GetComponent<Heroserialize>()._optimizedSyncTime = Time.time;
		
		SetMaskLocal(0);
		SetCloth_Shirt(0);
		SetCloth_Shoes(0);
		SetCloth_Pants(0);
		SetHelmetLocal(0);
		SetBackpackLocal(0);
		SetBodyArmorLocal(0);
		
		_godMode = true;
		_godModeTimer = Time.time;
	}

    /// <summary>
    /// Damage in hit points, applied only while alive and in the local player's location. On the
    /// owner's client it also drives screen effects scaled from the damage: 35 gives StartPanic 0.5
    /// and ApplyEffect about 1.94, then ApplyDamage2. Death itself follows from Update's check on
    /// hitPointsReal.
    /// </summary>
    [RPC]
    void Attack(int hits) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		if (_syncDead == false) {
			SetHitPoints(hitPointsReal - hits);
			if (photonView.isMine) {
				BaseLogic._player.SendMessage("FadeIn", 0.2f);
				BaseLogic._mainCamera.transform.parent.SendMessage("StartPanic", hits/70f);
				BaseLogic._mainCamera.SendMessage("ApplyEffect", hits/18f);
				BaseLogic._chatLabel.GetComponent<UILabel>().text = "Damage: [FF0000]" + hits + " HP";
				BaseLogic._player.SendMessage("ApplyDamage2", hits);
			}
		}
	}
	
	/// <summary>
	/// Sets health directly, with no location or death check.
	/// </summary>
	[RPC]
    void SetHP(int HP) {
        SetHitPoints(HP);
    }
	
	/// <summary>
	/// Called from Update for bots and the local body and from DeathLocal on the owner's client.
	/// The guard makes it run once per death.
	/// </summary>
	void Dead() {
		if(_syncDead == true) return;
		
		// For BOT
		if (BOT) {
			// TAKE LOOT!!!
			for(int i=0; i<2; i++) {
				GameObject loot = (GameObject)Instantiate(Resources.Load("_ITEM_BS"), transform.position, Quaternion.identity);
				
				// Each of two passes drops a magazine item and a food item; a bot with more than
				// one waypoint drops item 12, otherwise item 95, holding 25 to 29 rounds since the
				// int range excludes 30.
				if(GetComponent<SoldierAI>().Waypoints.Length > 1) {
					loot.SendMessage("ShowItem", 12); // PP2000
					loot.GetComponent<ItemPickup>().ITEM_COUNT = Random.Range(25,30);
					loot.GetComponent<ItemPickup>().isLoot = false;
				}else {
					loot.SendMessage("ShowItem", 95); // APS
					loot.GetComponent<ItemPickup>().ITEM_COUNT = Random.Range(25,30);
					loot.GetComponent<ItemPickup>().isLoot = false;
				}
				
				loot.transform.localScale = new Vector3(0.45f,0.45f,0.45f);
				loot.GetComponent<Rigidbody>().useGravity = true;
				loot.GetComponent<Rigidbody>().isKinematic= false;
				loot.GetComponent<Rigidbody>().angularVelocity = transform.TransformDirection(new Vector3(Random.Range(-3f,3f),Random.Range(-3f,3f),Random.Range(-3f,3f)));
				
				loot.name = "ITEM: " + name + ". Magz" + i;
				
				GameObject loot2 = (GameObject)Instantiate(Resources.Load("_ITEM_BS"), transform.position, Quaternion.identity);
				loot2.GetComponent<ItemPickup>().lootType = 0;
				loot2.GetComponent<ItemPickup>().inSceneObj = false;
				loot2.GetComponent<ItemPickup>().isLoot = false;
				// The second item's contents come from its GenerateLoot handler.
				loot2.SendMessage("GenerateLoot");
				
				loot2.transform.localScale = new Vector3(0.45f,0.45f,0.45f);
				loot2.GetComponent<Rigidbody>().useGravity = true;
				loot2.GetComponent<Rigidbody>().isKinematic= false;
				loot2.GetComponent<Rigidbody>().angularVelocity = transform.TransformDirection(new Vector3(Random.Range(-3f,3f),Random.Range(-3f,3f),Random.Range(-3f,3f)));
				loot2.name = "ITEM: " + name + ". Food";
				
				// Loot lasts 60 seconds in GAME_MODE 6 or SURVIVAL_DM and 1200 otherwise; the bot
				// itself is destroyed after 30, so its loot outlives it.
				if (BaseLogic.GAME_MODE == 6 || BaseLogic.SURVIVAL_DM) { // Deathmatch
					Destroy(loot, 60);
					Destroy(loot2, 60);
				}else {
					Destroy(loot, 1200);
					Destroy(loot2, 1200);
				}
			}
			
			_syncDead = true;
			
			animator.enabled = false;
			
			RagdollOn();
			GetComponent<SoldierAI>().dead = true;

			// The bot's hand weapon is dropped as a world item with repair 0 and removed from its
			// hands.
			CreateWeaponLocal(new Vector2(BOT_WEAPON,0)); // create weapon
			WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>()._slotWeapon1 = 0;

			Destroy(gameObject, 30);
			return;
		}
		
		if(VEHICLE) { // exit vehicle if he in car
			if(VEHICLE.GetComponent<CarSystem>()) {
				VEHICLE.GetComponent<CarSystem>().ExitCar();
			}else if(VEHICLE.GetComponent<HeliSystem>()) {
				VEHICLE.GetComponent<HeliSystem>().ExitCar();
			}else if(VEHICLE.GetComponent<TrackSystem>()) {
				VEHICLE.GetComponent<TrackSystem>().ExitCar();
			}
		}
		
		BaseLogic._player.SendMessage("HideInventory");
		BaseLogic._respawnTimerGui.GetComponent<UILabel>().text = "";
		
		// Pushes FPSPlayer's separate health down with a 1000-point hit while it is still
		// positive.
		if (FPSPlayer.hitPointsReal > 0)
			BaseLogic._player.SendMessage("ApplyDamage2", 1000);
		
		GetComponent<Heroserialize>().enabled = false;
		
		_syncDead = true;
		// Start of the respawn countdown read by Update.
		respawnTimer = Time.time;
		
		// Each filled inventory slot drops on every client through CreateItem. In GAME_MODE 6 or
		// SURVIVAL_DM every slot rolls 0 to 9 on its own and drops only below 4; rolls 2, 7 and 3
		// over three filled slots drop the first and third.
		for (int i = 0; i < BaseLogic.PLAYER_MAXSLOTS; i++) {
			
			if (BaseLogic.GAME_MODE == 6 || BaseLogic.SURVIVAL_DM) { // Deadmatch / Survive in dungeons \ rude city
				
				int dc = Random.Range(0,10);
				
				if (BaseLogic.PLAYER_SLOT_REAL[i] > 0 && dc < 4) { // 40% CHANCE LOOT UP
					photonView.RPC("CreateItem", PhotonTargets.All, new Vector2(BaseLogic.PLAYER_SLOT_REAL[i], BaseLogic.PLAYER_SLOT_COUNT_REAL[i]));
				}
			}else {
				if (BaseLogic.PLAYER_SLOT_REAL[i] > 0) {
					photonView.RPC("CreateItem", PhotonTargets.All, new Vector2(BaseLogic.PLAYER_SLOT_REAL[i], BaseLogic.PLAYER_SLOT_COUNT_REAL[i]));
				}
			}
		}

		// ClearLoot runs after the drops have read the slots.
		BaseLogic.ClearLoot();
	}
	
	/// <summary>
	/// Shared by the Death and DeathExplode RPCs. The owner's client runs the full Dead; other
	/// clients turn their copy into a ragdoll under the default parent with weapons cleared.
	/// Killerid is stored last, for the owner's spectator camera.
	/// </summary>
	void DeathLocal(int killerid) {
		if(_syncDead == true) return;
		
		// Health goes to 0 through SetHitPoints on every client.
		SetHitPoints(0);
			
		if (photonView.isMine) {
			Dead();
		}else {
			SetDefaultParent();
			GetComponent<Heroserialize>().enabled = false;
			animator.enabled = false;
			RagdollOn();
			_syncDead = true;
			SetWeaponsLocal(new Quaternion(0,0,0,0));
		}
		
		Killerid = killerid;
	}
	
	[RPC]
    void Death(int killerid) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		DeathLocal(killerid);
	}
	
	/// <summary>
	/// Like Death, plus a money change on the killer's client: killing a hero of the killer's own
	/// side costs 500 in GAME_MODE 6 or 100 otherwise, killing one of another side earns 250 or 50.
	/// </summary>
	[RPC]
    void DeathExplode(int killerid) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		DeathLocal(killerid);
		
		if (killerid == PhotonNetwork.player.ID) { // Killer +1
			if (BaseLogic.SideReal == SIDE) {
				if (BaseLogic.GAME_MODE == 6)
					BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY - 500); // 500p izd
				else
					BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY - 100); // 100p izd
			}else {
				if (BaseLogic.GAME_MODE == 6)
					BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY + 250);
				else
					BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY + 50);
			}
		}
	}
	
	/// <summary>
	/// Acts only while the helmet object exists and is active, so the hidden local body changes
	/// nothing here. Helmet 14 sets headArmor 2, helmets 3, 6, 10 and 11 set 1.75, any other id, 0
	/// included, resets it to 1.
	/// </summary>
	void SetHelmetLocal(int helm) {
        if (HELMET_OBJ && HELMET_OBJ.active) {
        	HELMET_OBJ.SendMessage("ShowHelmet", helm);
			
			if (helm == 14)
				headArmor = 2f;
			else if (helm == 6 || helm == 10 || helm == 11 || helm == 3)
				headArmor = 1.75f;
			else
				headArmor = 1f;
        }
    }
	
	[RPC]
    void SetMask(int helm) {
        SetMaskLocal(helm);
    }
	
	/// <summary>
	/// Same activity rule as the helmet; on the first-person model any mask above 0 sets
	/// BaseLogic._clothMaskTermo to 3 and 0 clears it.
	/// </summary>
	void SetMaskLocal(int helm) {
        if (MASK_OBJ && MASK_OBJ.active) {
        	MASK_OBJ.SendMessage("ShowHelmet", helm);
			
			if (isMyHero) {
				if (helm > 0)
					BaseLogic._clothMaskTermo = 3;
				else
					BaseLogic._clothMaskTermo = 0;
			}
        }
    }
	
	/// <summary>
	/// SendMessageUpwards delivers ShowBackpack to the backpack object and each of its parents, and
	/// DontRequireReceiver keeps a missing handler from logging an error. MortarCreateLocal sends 0
	/// and MortarDelete 15.
	/// </summary>
	void SetBackpackLocal(int back) {
        if (BACKPACK_OBJ) {
        	BACKPACK_OBJ.SendMessageUpwards("ShowBackpack", back, SendMessageOptions.DontRequireReceiver);
        }
    }
	
	/// <summary>
	/// The hands object shows slot 1 (x) and its mod (z), the pistol object slot 3 (w), the rifle
	/// object slot 2 (y). A zero Quaternion, as DeathLocal sends, empties all three.
	/// </summary>
	void SetWeaponsLocal(Quaternion weapons) {
        if (WEAPONS_HANDS_OBJ) {
        	WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>()._slotWeapon1 = System.Convert.ToInt32(weapons.x);
        	
			// While culled the mod keeps its previous value.
			if(!_lodSys) // for optimized sync
        		WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>()._modWeapon1 = System.Convert.ToInt32(weapons.z);
			
			WEAPONS_PISTOL_OBJ.GetComponent<WeaponsBack>()._slotWeapon3 = System.Convert.ToInt32(weapons.w);
        	WEAPONS_RIFLE_OBJ.GetComponent<WeaponsBack>()._slotWeapon2 = System.Convert.ToInt32(weapons.y);
        }
    }

    void SetBodyArmorLocal(int armor)
    {
    }
	
	/// <summary>
	/// Body material slot 1 covers the shirt area: true puts the skin material back, false makes it
	/// transparent under a shirt model. Renderer.materials hands out a copy, so the array is
	/// written back for the change to show; PantsDiffuse uses slot 3 and ShoesDiffuse slot 4 the
	/// same way.
	/// </summary>
	void ShirtDiffuse(bool ok) {
		if (ok == true) {
			Material[] damas = H_Body.materials;
			damas[0] = H_Body.materials[0];
			damas[1] = H_Body_Diffuse[H_Skin_ID];
			damas[2] = H_Body.materials[2];
			damas[3] = H_Body.materials[3];
			damas[4] = H_Body.materials[4];
			H_Body.materials = damas;
		}else {
			Material[] damas = H_Body.materials;
			damas[0] = H_Body.materials[0];
			damas[1] = H_Body_Transparent;
			damas[2] = H_Body.materials[2];
			damas[3] = H_Body.materials[3];
			damas[4] = H_Body.materials[4];
			H_Body.materials = damas;
		}
	}
	
	void PantsDiffuse(bool ok) {
		if (ok == true) {
			Material[] damas = H_Body.materials;
			damas[0] = H_Body.materials[0];
			damas[1] = H_Body.materials[1];
			damas[2] = H_Body.materials[2];
			damas[3] = H_Body_Diffuse[H_Skin_ID];
			damas[4] = H_Body.materials[4];
			H_Body.materials = damas;
		}else {
			Material[] damas = H_Body.materials;
			damas[0] = H_Body.materials[0];
			damas[1] = H_Body.materials[1];
			damas[2] = H_Body.materials[2];
			damas[3] = H_Body_Transparent;
			damas[4] = H_Body.materials[4];
			H_Body.materials = damas;
		}
	}
	
	void ShoesDiffuse(bool ok) {
		if (ok == true) {
			Material[] damas = H_Body.materials;
			damas[0] = H_Body.materials[0];
			damas[1] = H_Body.materials[1];
			damas[2] = H_Body.materials[2];
			damas[3] = H_Body.materials[3];
			damas[4] = H_Body_Diffuse[H_Skin_ID];
			H_Body.materials = damas;
		}else {
			Material[] damas = H_Body.materials;
			damas[0] = H_Body.materials[0];
			damas[1] = H_Body.materials[1];
			damas[2] = H_Body.materials[2];
			damas[3] = H_Body.materials[3];
			damas[4] = H_Body_Transparent;
			H_Body.materials = damas;
		}
	}
	
	/// <summary>
	/// The id is recorded first, even before the renderers exist; when A_Loader is null the lookup
	/// has not run, so nothing else is touched.
	/// </summary>
	void SetCloth_Shirt(int cloth) {
		_clothShirt = cloth;
		if (!A_Loader)
			return;
		
		// Every shirt model is hidden first, so at most one shows afterwards.
		A_Loader.enabled = false;
		T_Kitel.enabled = false;
		T_Olempiyka.enabled = false;
		T_Puhovik.enabled = false;
		T_Rubashka.enabled = false;
		T_Sviter.enabled = false;
		T_Bushlat.enabled = false;
		T_Palto.enabled = false;
		
		// 0 means bare: skin on the shirt slot and no Termo. Ids above the last band hide every
		// shirt and leave the body materials as they were.
		if (cloth == 0) {
			ShirtDiffuse(true);
			if (isMyHero)
				BaseLogic._clothShirtTermo = 0;
		}else if (cloth < 10) {
			// Each band picks one model and indexes its material list from the band's start: 1–9
			// mT_Kitel[cloth-1], 10–19 mT_Sport, 20–29 mT_Puhovik, 30–39 mT_Rubashka, 40–49
			// mT_Sviter, 50 and 51 mT_Bushlat, 60–69 mT_Palto. Shirt 23 shows the Puhovik model
			// with mT_Puhovik[3] and, on the first-person model, Termo 18.
			T_Kitel.enabled = true;
			T_Kitel.material = BaseLogic.mT_Kitel[cloth-1];
			
			ShirtDiffuse(false);
			if (isMyHero)
				BaseLogic._clothShirtTermo = 10;			
		}else if (cloth < 20) {
			T_Olempiyka.enabled = true;
			T_Olempiyka.material = BaseLogic.mT_Sport[cloth-10];
			
			ShirtDiffuse(false);
			if (isMyHero)
				BaseLogic._clothShirtTermo = 8;			
		}else if (cloth < 30) {
			T_Puhovik.enabled = true;
			T_Puhovik.material = BaseLogic.mT_Puhovik[cloth-20];
			
			ShirtDiffuse(false);
			if (isMyHero)
				BaseLogic._clothShirtTermo = 18;			
		}else if (cloth < 40) {
			T_Rubashka.enabled = true;
			T_Rubashka.material = BaseLogic.mT_Rubashka[cloth-30];
			
			ShirtDiffuse(false);
			if (isMyHero)
				BaseLogic._clothShirtTermo = 6;			
		}else if (cloth < 50) {
			T_Sviter.enabled = true;
			T_Sviter.material = BaseLogic.mT_Sviter[cloth-40];
			
			ShirtDiffuse(false);
			if (isMyHero)
				BaseLogic._clothShirtTermo = 10;			
		}else if (cloth == 50 || cloth == 51) {
			T_Bushlat.enabled = true;
			T_Bushlat.material = BaseLogic.mT_Bushlat[cloth-50];
			
			ShirtDiffuse(false);
			if (isMyHero)
				BaseLogic._clothShirtTermo = 20;			
		}else if (cloth < 70) {
			T_Palto.enabled = true;
			T_Palto.material = BaseLogic.mT_Palto[cloth-60];
			
			ShirtDiffuse(false);
			if (isMyHero)
				BaseLogic._clothShirtTermo = 16;			
		}
	}
	
	/// <summary>
	/// Pants 100–109 show jeans with mS_Jeans[cloth-100], 110–119 sport pants with
	/// mS_Sport[cloth-110], setting Termo 8 and 6 on the first-person model; 112 uses mS_Sport[2].
	/// </summary>
	void SetCloth_Pants(int cloth) {
		_clothPants = cloth;
		if (!S_Jeans)
			return;
		
		S_Jeans.enabled = false;
		S_SportShtani.enabled = false;
		
		if (cloth == 0) {
			PantsDiffuse(true);
			if (isMyHero)
				BaseLogic._clothPantsTermo = 0;
		}else if (cloth < 110) {
			S_Jeans.enabled = true;
			S_Jeans.material = BaseLogic.mS_Jeans[cloth-100];
			
			PantsDiffuse(false);
			if (isMyHero)
				BaseLogic._clothPantsTermo = 8;
		}else if (cloth < 120) {
			S_SportShtani.enabled = true;
			S_SportShtani.material = BaseLogic.mS_Sport[cloth-110];
			
			PantsDiffuse(false);
			if (isMyHero)
				BaseLogic._clothPantsTermo = 6;
		}
	}
	
	/// <summary>
	/// Shoes 70–79 show Kirzach with mB_Kirzachi[cloth-70] and Termo 8, 80–89 sport shoes with
	/// Termo 4, 90–99 Valenki with Termo 14; 93 uses mB_Valenki[3].
	/// </summary>
	void SetCloth_Shoes(int cloth) {
		_clothShoes = cloth;
		if (!B_Kirzach)
			return;
		
		B_Kirzach.enabled = false;
		B_SportShoes.enabled = false;
		B_Valenki.enabled = false;
		
		if (cloth == 0) {
			ShoesDiffuse(true);
			if (isMyHero)
				BaseLogic._clothShoesTermo = 0;
		}else if (cloth < 80) {
			B_Kirzach.enabled = true;
			B_Kirzach.material = BaseLogic.mB_Kirzachi[cloth-70];
			
			ShoesDiffuse(false);
			if (isMyHero)
				BaseLogic._clothShoesTermo = 8;
		}else if (cloth < 90) {
			B_SportShoes.enabled = true;
			B_SportShoes.material = BaseLogic.mB_Sport[cloth-80];
			
			// Sport shoes keep the skin material on body slot 4, unlike the other two shoe models.
			ShoesDiffuse(true);
			if (isMyHero)
				BaseLogic._clothShoesTermo = 4;
		}else if (cloth < 100) {
			B_Valenki.enabled = true;
			B_Valenki.material = BaseLogic.mB_Valenki[cloth-90];
			
			ShoesDiffuse(false);
			if (isMyHero)
				BaseLogic._clothShoesTermo = 14;
		}
	}

	/// <summary>
	/// Each float is rounded back to an int; this applies clothing with no location check and drops
	/// no replaced items.
	/// </summary>
	[RPC]
    void SetCloth_All_RPC(Quaternion cloth) { // cloth.x - mask | cloth.y - pants | cloth.z - shirt | cloth.w - shoes
		SetMaskLocal(System.Convert.ToInt32(cloth.x));
		SetCloth_Pants(System.Convert.ToInt32(cloth.y));
		SetCloth_Shirt(System.Convert.ToInt32(cloth.z));
		SetCloth_Shoes(System.Convert.ToInt32(cloth.w));
	}
	
	/// <summary>
	/// The previous shirt, if any, drops as cloth item 300 + id on this client, then the new one is
	/// applied and, on the owner, stored in BaseLogic. Replacing shirt 15 drops item 315, which
	/// CreateWeaponLocal turns into CLOTH_ID 15; pants and shoes below follow the same steps.
	/// </summary>
	[RPC]
    void SetCloth_Shirt_RPC(int cloth) {
		if (_clothShirt != 0)
			CreateWeaponLocal(new Vector2(300+_clothShirt,0));
		
		SetCloth_Shirt(cloth);
		
		if (photonView.isMine)
	        BaseLogic.SetClothShirt(cloth);
	}
	
	[RPC]
    void SetCloth_Pants_RPC(int cloth) {
		if (_clothPants != 0)
			CreateWeaponLocal(new Vector2(300+_clothPants,0));
		
		SetCloth_Pants(cloth);
		
		if (photonView.isMine)
	        BaseLogic.SetClothPants(cloth);
	}
	
	[RPC]
    void SetCloth_Shoes_RPC(int cloth) {
		if (_clothShoes != 0)
			CreateWeaponLocal(new Vector2(300+_clothShoes,0));
		
		SetCloth_Shoes(cloth);
		
		if (photonView.isMine)
	        BaseLogic.SetClothShoes(cloth);
	}
	
	/// <summary>
	/// Subtracts through SetHitPoints with no location or death check; a negative value adds
	/// health.
	/// </summary>
	void ApplyDamage(int dmg) {
        SetHitPoints(hitPointsReal - dmg);
    }

    [RPC]
    void SetBodyArmor(int armor) {
        SetBodyArmorLocal(armor);
    }
	
	[RPC]
    void SetHelmet(int helm) {
        SetHelmetLocal(helm);
    }
	
	[RPC]
    void SetBackpack(int back) {
        SetBackpackLocal(back);
    }
	
	[RPC]
    void SetWeapons(Quaternion weapons) {
        SetWeaponsLocal(weapons);
    }
	
	[RPC]
    void SetCloth(int cloth) {
        
    }
	
	/// <summary>
	/// x is the item id and y the count, both rounded to int. Spawns ITEM near the hero in the
	/// local player's location only.
	/// </summary>
	void CreateItemLocal(Vector2 itemx) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		int cweaponID = System.Convert.ToInt32(itemx.x);
		int cweaponCount = System.Convert.ToInt32(itemx.y);
		
		//createitem
		GameObject ltemL = Instantiate(ITEM, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(0.5f, 1.3f), transform.position.z), transform.rotation) as GameObject;
		// ShowItem picks which item the pickup displays; the pickup gets the count and isLoot
		// false.
		ltemL.SendMessage("ShowItem", cweaponID);
		ltemL.GetComponent<ItemPickup>().ITEM_COUNT = cweaponCount;
		ltemL.GetComponent<ItemPickup>().isLoot = false;
		ltemL.transform.localScale = new Vector3(0.45f,0.45f,0.45f);
		ltemL.GetComponent<Rigidbody>().useGravity = true;
		ltemL.GetComponent<Rigidbody>().isKinematic= false;
		// Thrown relative to the hero: sideways ±1, up 1 to 2, forward 2 to 3, with random spin.
		ltemL.GetComponent<Rigidbody>().velocity = transform.TransformDirection(new Vector3(Random.Range(-1f, 1f), Random.Range(1f, 2f), Random.Range(2f, 3f)));
		ltemL.GetComponent<Rigidbody>().angularVelocity = transform.TransformDirection(new Vector3(Random.Range(-3f,3f),Random.Range(-3f,3f),Random.Range(-3f,3f)));
		ltemL.AddComponent<BuoyancyForce>(); // add bouyancyForce component
		ltemL.GetComponent<BuoyancyForce>().Density = 900; // wood
		
		// Named "ITEM_<owner ID>_<id>_<count>"; owner 4 dropping item 13 with 30 gives
		// "ITEM_4_13_30".
		ltemL.name = "ITEM_" + photonView.owner.ID + "_" + cweaponID + "_" + cweaponCount;
		
		// Items last 60 seconds in GAME_MODE 6 or SURVIVAL_DM and 1800 otherwise.
		if (BaseLogic.GAME_MODE == 6 || BaseLogic.SURVIVAL_DM) { // Deathmatch
			Destroy(ltemL, 60);
		}else {
			Destroy(ltemL, 1800);
		}
	}

	[RPC]
    void CreateItem(Vector2 itemx) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		CreateItemLocal(itemx);
	}
	
	[RPC]
    void DestroyObject(string nameObj) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		GameObject obj = GameObject.Find(nameObj);
		
		if(obj)
			Destroy(obj);
	}
	
	/// <summary>
	/// The id chooses what spawns and y becomes a gun's repair value. This has no location check;
	/// the CreateWeapon RPC adds one.
	/// </summary>
	void CreateWeaponLocal(Vector2 weaponInfo) {
		int cweaponID = System.Convert.ToInt32(weaponInfo.x);
		int cweaponCount = System.Convert.ToInt32(weaponInfo.y);

		//createitem
        GameObject ltem;
		// 5000, 5001 and 5002 load the fire, ammonal and C4 prefabs; 5003–5100 an AT mine,
		// 5101–5200 an AP mine, 5201 and 5202 grenades.
		if(cweaponID == 5000) { // Fire
			ltem = (GameObject)Instantiate(Resources.Load("_FIRE_OBJECT1"));
			ltem.name = "_FIRE_OBJECT1";
			ltem.transform.position = new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(0.5f, 1.3f), transform.position.z);
		}else if(cweaponID == 5001) { // 5001
			ltem = (GameObject)Instantiate(Resources.Load("_AMMONAL_OBJECT1"));
			ltem.transform.position = new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(0.5f, 1.3f), transform.position.z);
		}else if(cweaponID == 5002) { // 5002
			ltem = (GameObject)Instantiate(Resources.Load("_C4"));
			ltem.transform.position = new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(0.5f, 1.3f), transform.position.z);
		}else if(cweaponID > 5002 && cweaponID <= 5100) { // Tank mine
			ltem = (GameObject)Instantiate(Resources.Load("_AT_MINE"));
			ltem.transform.position = new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(0.5f, 1.3f), transform.position.z);
			// Mine names carry the owner's ID and the item id, e.g. "_MINE_AT_4_id_5010", so
			// ExploseMine can find that exact mine by name.
			ltem.name = "_MINE_AT_"+photonView.owner.ID+"_id_"+cweaponID;
		}else if(cweaponID > 5100 && cweaponID <= 5200) { // person mine
			ltem = (GameObject)Instantiate(Resources.Load("_AP_MINE"));
			ltem.transform.position = new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(0.5f, 1.3f), transform.position.z);
			ltem.name = "_MINE_AP_"+photonView.owner.ID+"_id_"+cweaponID;
		}else if(cweaponID == 5201) { // grenade RGD
			ltem = (GameObject)Instantiate(Resources.Load("_GRENADE_RGD"));
			ltem.transform.position = new Vector3(transform.position.x + Random.Range(-0.15f, 0.15f), transform.position.y + Random.Range(0.95f, 1.1f), transform.position.z);
		}else if(cweaponID == 5202) { // grenade F1
			ltem = (GameObject)Instantiate(Resources.Load("_GRENADE_F1"));
			ltem.transform.position = new Vector3(transform.position.x + Random.Range(-0.15f, 0.15f), transform.position.y + Random.Range(0.95f, 1.1f), transform.position.z);
		}else if(cweaponID >= 100 && cweaponID <= 190) { // Backpack
			ltem = (GameObject)Instantiate(BACKPACK_ITEM, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(0.5f, 1.3f), transform.position.z), transform.rotation);
			ltem.name = "BACKPACK_ITEM: " + photonView.owner.name + ". " + cweaponID;
			// These offsets reverse the ones used when gear drops: backpack id - 99, helmet id -
			// 199, mask id - 599, clothing id - 300; 106 gives BACKPACK_ID 7.
			ltem.GetComponent<BackPackPickup>().BACKPACK_ID = (cweaponID - 99);
		}else if(cweaponID >= 200 && cweaponID <= 290) { // Helmet
			ltem = (GameObject)Instantiate(HELMET_ITEM, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(0.5f, 1.3f), transform.position.z), transform.rotation);
			ltem.name = "HELMET_ITEM: " + photonView.owner.name + ". " + cweaponID;
			ltem.GetComponent<HelmetPickup>().HELMET_ID = (cweaponID - 199);
		}else if(cweaponID >= 600 && cweaponID <= 690) { // Mask
			ltem = (GameObject)Instantiate(MASK_ITEM, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(0.5f, 1.3f), transform.position.z), transform.rotation);
			ltem.name = "MASK_ITEM: " + photonView.owner.name + ". " + cweaponID;
			ltem.GetComponent<MaskPickup>().MASK_ID = (cweaponID - 599);
		}else if(cweaponID >= 300 && cweaponID < 600) { // Cloth
			ltem = (GameObject)Instantiate(CLOTH_ITEM, new Vector3(transform.position.x + Random.Range(-0.25f, 0.25f), transform.position.y + Random.Range(0.25f, 0.5f), transform.position.z), transform.rotation);
			ltem.name = "CLOTH_SHIRT_ITEM: " + photonView.owner.name + ". " + cweaponID;
			ltem.GetComponent<ClothPickup>().CLOTH_ID = (cweaponID - 300);
		}else { // Gun
			// Any id matched by no range above indexes WEAPONS directly, so it must be below
			// WEAPONS.Length.
			ltem = (GameObject)Instantiate(WEAPONS[cweaponID], new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(0.5f, 1.3f), transform.position.z), transform.rotation);
			ltem.GetComponent<WeaponPickup>()._repair = cweaponCount;
			ltem.name = "WEAPON: " + (BOT ? name : photonView.owner.name) + ". " + cweaponID + ". " + cweaponCount;
		}
		
        // Everything spawned gets gravity and a non-kinematic body.
        if (ltem) {
            ltem.GetComponent<Rigidbody>().useGravity = true;
            ltem.GetComponent<Rigidbody>().isKinematic = false;
			
			// Grenades trigger the throw animation. On the owner they fly along the camera, 6 up
			// and 25 forward; elsewhere along (-17, -25, 0) in head space. Grenades get no Destroy
			// timer.
			if(cweaponID == 5201 || cweaponID == 5202) { // Grenade
				animator.SetTrigger("Grenade");
				
				if(photonView.isMine)
					ltem.GetComponent<Rigidbody>().velocity = BaseLogic._mainCamera.transform.TransformDirection(new Vector3(0, 6, 25));
				else
					ltem.GetComponent<Rigidbody>().velocity = Head.TransformDirection(new Vector3(-17, -25, 0));
				
				ltem.GetComponent<Rigidbody>().angularVelocity = transform.TransformDirection(new Vector3(Random.Range(-3f,3f),Random.Range(-3f,3f),Random.Range(-3f,3f)));
			}else {
				ltem.GetComponent<Rigidbody>().velocity = transform.TransformDirection(new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(1f, 2f), Random.Range(2f, 3f)));
				
				// Only ids below 100 tumble; other drops spawn without spin.
				if(cweaponID < 100)
					ltem.GetComponent<Rigidbody>().angularVelocity = transform.TransformDirection(new Vector3(Random.Range(-3f,3f),0,Random.Range(-3f,3f)));
				
				// Every non-grenade drop, explosives included, is destroyed after 60 seconds in
				// GAME_MODE 6 or SURVIVAL_DM, 1800 otherwise.
				if (BaseLogic.GAME_MODE == 6 || BaseLogic.SURVIVAL_DM) { // Deathmatch
					Destroy(ltem, 60);
				}else {
					Destroy(ltem, 1800);
				}
			}
        }
    }
	
	/// <summary>
	/// Each type spawns a fixed set: one or two weapons with repair 1200 to 1499 plus item stacks;
	/// type 0 gives weapon 5, three item 13 × 30, three 93 × 25 and one 44 × 100. Types outside 0
	/// to 5 spawn nothing.
	/// </summary>
	[RPC]
    void CreateBonusPack(int type) { // type pack
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		if(type == 0) {
			CreateWeaponLocal(new Vector2(5,Random.Range(1200,1500)));
			
			CreateItemLocal(new Vector2(13,30));
			CreateItemLocal(new Vector2(13,30));
			CreateItemLocal(new Vector2(13,30));
			
			CreateItemLocal(new Vector2(93,25));
			CreateItemLocal(new Vector2(93,25));
			CreateItemLocal(new Vector2(93,25));
			
			CreateItemLocal(new Vector2(44,100));
		}else if(type == 1) {
			CreateWeaponLocal(new Vector2(23,Random.Range(1200,1500)));
			
			CreateItemLocal(new Vector2(110,64));
			CreateItemLocal(new Vector2(110,64));
			CreateItemLocal(new Vector2(110,64));
			CreateItemLocal(new Vector2(110,64));
			
			CreateItemLocal(new Vector2(44,100));
		}else if(type == 2) {
			CreateWeaponLocal(new Vector2(27,Random.Range(1200,1500)));
			
			CreateItemLocal(new Vector2(109,10));
			CreateItemLocal(new Vector2(109,10));
			CreateItemLocal(new Vector2(109,10));
			CreateItemLocal(new Vector2(109,10));
			
			CreateItemLocal(new Vector2(37,10));
			CreateItemLocal(new Vector2(37,10));
			CreateItemLocal(new Vector2(37,10));
			CreateItemLocal(new Vector2(37,10));
			
			CreateItemLocal(new Vector2(44,100));
		}else if(type == 3) {
			CreateWeaponLocal(new Vector2(22,Random.Range(1200,1500)));
			CreateWeaponLocal(new Vector2(9,Random.Range(1200,1500)));
			
			CreateItemLocal(new Vector2(33,100));
			CreateItemLocal(new Vector2(33,100));
			CreateItemLocal(new Vector2(33,100));
			CreateItemLocal(new Vector2(33,100));
			CreateItemLocal(new Vector2(33,100));
			
			CreateItemLocal(new Vector2(77,100));
			
			CreateItemLocal(new Vector2(44,100));
		}else if(type == 4) {
			CreateWeaponLocal(new Vector2(12,Random.Range(1200,1500)));
			CreateWeaponLocal(new Vector2(8,Random.Range(1200,1500)));
			
			CreateItemLocal(new Vector2(41,20));
			CreateItemLocal(new Vector2(41,20));
			CreateItemLocal(new Vector2(41,20));
			CreateItemLocal(new Vector2(41,20));
			
			CreateItemLocal(new Vector2(14,15));
			CreateItemLocal(new Vector2(14,15));
			CreateItemLocal(new Vector2(14,15));
			CreateItemLocal(new Vector2(14,15));
		}
		// Type 5 is tested separately, but no value can match both this and an earlier type.
		if(type == 5) {
			CreateWeaponLocal(new Vector2(22,Random.Range(1200,1500)));
			CreateWeaponLocal(new Vector2(9,Random.Range(1200,1500)));
			
			CreateItemLocal(new Vector2(77,100));
			CreateItemLocal(new Vector2(77,100));
			CreateItemLocal(new Vector2(44,100));
			CreateItemLocal(new Vector2(44,100));
			
			CreateItemLocal(new Vector2(39,100));
			CreateItemLocal(new Vector2(1,100));
			CreateItemLocal(new Vector2(2,100));
			CreateItemLocal(new Vector2(7,100));
			CreateItemLocal(new Vector2(59,100));
			CreateItemLocal(new Vector2(59,100));
			CreateItemLocal(new Vector2(7,100));
		}
	}

    [RPC]
    void CreateWeapon(Vector2 weaponID) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		CreateWeaponLocal(weaponID);
	}

    /// <summary>
    /// Plays the hands weapon's shot, aims its flash along dir, then spawns tracers flagged
    /// isOthers whose shape depends on the slot-1 weapon id.
    /// </summary>
    void FireEffectLocal(Quaternion dir) {
        if (WEAPONS_HANDS_OBJ) {
            WEAPONS_HANDS_OBJ.SendMessage("Fire");
            WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>().FLASH.transform.rotation = dir;
			
			int tesid = WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>()._slotWeapon1;
			// Ids 3, 13 and 19 fire five pellets at bulletSpeed 10, each turned up to ±1 degree on
			// x and y with roll reset to 0; 17 fires one thin, long TRACERS[0]; 6, 10, 11, 16 and
			// 21 a wide TRACERS[1]; every other id a medium TRACERS[1].
			if (tesid == 3 || tesid == 13 || tesid == 19) { // MPA2000
				for (int i=0; i<5; i++) {
					GameObject BALLISTIC = (GameObject)Instantiate(TRACERS[0], WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>().FLASH.transform.position, dir);
					BALLISTIC.GetComponent<Ballistic>().bulletSpeed = 10f;
					BALLISTIC.transform.eulerAngles = new Vector3(BALLISTIC.transform.eulerAngles.x + Random.Range(-1f,1f), BALLISTIC.transform.eulerAngles.y + Random.Range(-1f,1f), 0);
					BALLISTIC.GetComponent<Ballistic>().isOthers = true;
					BALLISTIC.transform.localScale = new Vector3(0.4f, 0.4f, 40);
				}
			}else if(tesid == 17) { // XM-8
				GameObject BALLISTIC = (GameObject)Instantiate(TRACERS[0], WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>().FLASH.transform.position, dir);
				BALLISTIC.GetComponent<Ballistic>().isOthers = true;
				BALLISTIC.transform.localScale = new Vector3(0.35f, 0.35f, 70);
			}else if(tesid == 16 || tesid == 21 || tesid == 10 || tesid == 11 || tesid == 6) {
				GameObject BALLISTIC = (GameObject)Instantiate(TRACERS[1], WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>().FLASH.transform.position, dir);
				BALLISTIC.GetComponent<Ballistic>().isOthers = true;
				BALLISTIC.transform.localScale = new Vector3(0.9f, 0.9f, 40);
			}else {
				GameObject BALLISTIC = (GameObject)Instantiate(TRACERS[1], WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>().FLASH.transform.position, dir);
				BALLISTIC.GetComponent<Ballistic>().isOthers = true;
				BALLISTIC.transform.localScale = new Vector3(0.6f, 0.6f, 50);
			}
        }
    }
	
	/// <summary>
	/// Skipped on culled copies and in other locations, so far-off shooters spawn no tracers.
	/// </summary>
	[RPC]
    void FireEffect(Quaternion dir) {
		if (_lodSys)
			return;
		
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		FireEffectLocal(dir);
    }
	
	/// <summary>
	/// "MeleeAttack" also fires and "Reloading" also reloads the hands weapon; whatever name
	/// arrives is then set as an animator trigger, so it must exist in the controller.
	/// </summary>
	[RPC]
    void AnimatorTrigger(string anim) {
		if (_lodSys)
			return;
		
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		if (anim == "MeleeAttack") {
			if (WEAPONS_HANDS_OBJ) {
				WEAPONS_HANDS_OBJ.SendMessage("Fire");
			}
		}else if (anim == "Reloading") {
			if (WEAPONS_HANDS_OBJ)
				WEAPONS_HANDS_OBJ.SendMessage("Reload");
		}
		animator.SetTrigger(anim);
    }
	
	[RPC]
    void FlashLight(bool ok) {
    }
	
	// Cheater, Ban and Kill are an admin's: the back end's profile of the sender (his name is his viewer id) must say so
	static WWW SenderProfile(PhotonMessageInfo info) {
		// The sender's Photon name goes as viewer_id to BaseLogic.loadProfileURL; the download
		// starts when the WWW is created.
		return new WWW(BaseLogic.loadProfileURL + "viewer_id=" + info.sender.name);
	}
	/// <summary>
	/// A download error, or an admin field other than 25, counts as not admin.
	/// </summary>
	static bool IsAdmin(WWW profile) {
		return profile.error == null && JsonFx.Json.JsonReader.Deserialize<ProfileLoader.Profile>(profile.text).admin == 25;
	}
	/// <summary>
	/// Every client receives it, but only the player whose ID is _id acts, and only after yield
	/// return finishes the sender's profile download and it proves admin; the local gold then rises
	/// by one.
	/// </summary>
	[RPC]
    IEnumerator Cheater(int _id, PhotonMessageInfo info) {
		if(_id == PhotonNetwork.player.ID) {
			WWW sender = SenderProfile(info);
			yield return sender;
			if(IsAdmin(sender))
				BaseLogic.SetGold(BaseLogic.PLAYER_GOLD2 + 1);
		}
    }
	/// <summary>
	/// Same check, then ban code 3 is stored, the hero is saved and the room is left.
	/// </summary>
	[RPC]
    IEnumerator Ban(int _id, PhotonMessageInfo info) {
		if(_id == PhotonNetwork.player.ID) {
			WWW sender = SenderProfile(info);
			yield return sender;
			if(!IsAdmin(sender))
				yield break;
			BaseLogic.SetBan(3);
			BaseLogic._player.SendMessage("SaveHero");
			if(PhotonNetwork.room != null)
				PhotonNetwork.LeaveRoom();
		}
    }
	/// <summary>
	/// Same check, then 200 damage goes to the local player.
	/// </summary>
	[RPC]
    IEnumerator Kill(int _id, PhotonMessageInfo info) {
		if(_id == PhotonNetwork.player.ID) {
			WWW sender = SenderProfile(info);
			yield return sender;
			if(IsAdmin(sender))
				BaseLogic._player.SendMessage("ApplyDamage", 200);
		}
    }
	
	/// <summary>
	/// Payload "x\ny\nz\ntype", parsed with the current culture's number format; "10.5\n2\n-4\n150"
	/// spawns a bear at (10.5, 2, -4). Types below 100 give a boar, the 100s a bear, the 200s
	/// _ANIMAL_WOLF2, the 300s _ANIMAL_WOLF3, the 400s _ANIMAL_WOLF; 500 and up nothing.
	/// </summary>
	[RPC]
    void CreateAnimal(string _infoAnimal) {
		if (_lodSys)
			return;
		
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		string[] splitValues = _infoAnimal.Split(char.Parse("\n"));

		float posx = System.Convert.ToSingle(splitValues[0]);
		float posy = System.Convert.ToSingle(splitValues[1]);
		float posz = System.Convert.ToSingle(splitValues[2]);
		int type = System.Convert.ToInt32(splitValues[3]);

        Vector3 position = new Vector3(posx, posy, posz);

        GameObject AnimalDd = null;
		if (type < 100)
        	AnimalDd = (GameObject)Instantiate(Resources.Load("_ANIMAL_BOAR"));
		else if (type >= 100 && type < 200)
			AnimalDd = (GameObject)Instantiate(Resources.Load("_ANIMAL_BEAR"));
		else if (type >= 200 && type < 300)
			AnimalDd = (GameObject)Instantiate(Resources.Load("_ANIMAL_WOLF2"));
		else if (type >= 300 && type < 400)
			AnimalDd = (GameObject)Instantiate(Resources.Load("_ANIMAL_WOLF3"));
		else if (type >= 400 && type < 500)
			AnimalDd = (GameObject)Instantiate(Resources.Load("_ANIMAL_WOLF"));
		
        if (AnimalDd) {
					AnimalDd.transform.position = position;
					// Random yaw, and the name "ANIMAL_<owner name>. TYPE: <type>".
					AnimalDd.transform.eulerAngles = new Vector3(0,Random.Range(0,360),0);
			AnimalDd.name = "ANIMAL_" + photonView.owner.name + ". TYPE: " + type;
        }
    }
	
	/// <summary>
	/// Kills by name: a living AnimalAI or Bird gets Death2, a HeroBase gets 0 HP so a bot's Update
	/// runs Dead next. Unknown names do nothing.
	/// </summary>
	[RPC]
    void DeadAnimal(string namez) {
		if (_lodSys)
			return;
		
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;

        GameObject dede = GameObject.Find(namez);
		if (dede) {
			if(dede.GetComponent<AnimalAI>()) {
				if (dede.GetComponent<AnimalAI>().isDead == false) {
					dede.SendMessage("Death2");
				}
			}else if(dede.GetComponent<Bird>()) {
				if (dede.GetComponent<Bird>().dead == false) {
					dede.SendMessage("Death2");
				}
			}else if(dede.GetComponent<HeroBase>()) {
				dede.GetComponent<HeroBase>().SetHitPoints(0);
			}
		}
    }
	
	/// <summary>
	/// Payload "name:x:y:z:type", so the name must not contain a colon. An existing bot is moved
	/// there and attacks this hero; an existing living animal with no target is moved, targets this
	/// hero, jumps and plays an attack clip.
	/// </summary>
	[RPC]
    void SetTargetAnimal(string namez) {
		if (_lodSys)
			return;
		
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		string[] splitValues = namez.Split(char.Parse(":"));

		string nameAnimal = splitValues[0];
		float posx = System.Convert.ToSingle(splitValues[1]);
		float posy = System.Convert.ToSingle(splitValues[2]);
		float posz = System.Convert.ToSingle(splitValues[3]);
		int typezz = System.Convert.ToInt32(splitValues[4]);

        GameObject dede = GameObject.Find(nameAnimal);
	    if (dede) { // bot
	    	if (dede.GetComponent<HeroBase>()) {
	    		dede.transform.position = new Vector3(posx,posy,posz);
				
				dede.GetComponent<SoldierAI>().fireTarget = transform;
				dede.GetComponent<SoldierAI>().Attack();
	    	}else if (dede.GetComponent<AnimalAI>().isDead == false && dede.GetComponent<AnimalAI>().target == null) { // animal
				dede.transform.position = new Vector3(posx,posy,posz);
				
				dede.GetComponent<AnimalAI>().target = gameObject;	
				dede.GetComponent<AnimalAI>().Jump();
				
				dede.GetComponent<AudioSource>().maxDistance = 35;
				dede.GetComponent<AudioSource>().clip = dede.GetComponent<AnimalAI>().snd_attack[Random.Range(0, dede.GetComponent<AnimalAI>().snd_attack.Length)];
				dede.GetComponent<AudioSource>().volume = 0.6f;
				dede.GetComponent<AudioSource>().Play();
			}
		}else if (typezz == 100 || typezz == 101) {
			// Nothing has that name and type is 100 or 101: a bot is spawned on this client only,
			// with botID 101 and two waypoints found as name + "_WP00" and name + "_WP01", which
			// must exist in the scene.
			GameObject boss = (GameObject)Instantiate(Resources.Load("HeroMaleBT_BOT")); // NOT SYNC!! create boss for 1 desantless in wood
			boss.name = nameAnimal;
			boss.transform.position = new Vector3(posx,posy,posz);
			boss.GetComponent<SoldierAI>().botID = 101;
			
			boss.GetComponent<SoldierAI>().Waypoints = new Transform[2]; // 2 waypoint on map
			for (int i = 0; i < boss.GetComponent<SoldierAI>().Waypoints.Length; i++) {
				GameObject hhhwp = GameObject.Find(nameAnimal + "_WP0"+i);
				boss.GetComponent<SoldierAI>().Waypoints[i] = hhhwp.transform;
			}
			
			boss.GetComponent<SoldierAI>().fireTarget = transform;
			boss.GetComponent<SoldierAI>().Attack();
		}else { // Animal not founded, create animal
			// Other missing animals: types 1, 2, 3, 5 and 6 load the wolf, boar, bear, vampire and
			// ghoul prefabs, any other type creates nothing. The NavMeshAgent starts disabled, and
			// the animal goes under "_HORROR_SYSTEM(Clone)" when that exists.
			GameObject HORROR = GameObject.Find("_HORROR_SYSTEM(Clone)");
			GameObject voj2 = null;

			if(typezz == 1)
				voj2 = (GameObject)Instantiate(Resources.Load("_ANIMAL_WOLF"));
			
			if(typezz == 2)
				voj2 = (GameObject)Instantiate(Resources.Load("_ANIMAL_BOAR"));
			
			if(typezz == 3)
				voj2 = (GameObject)Instantiate(Resources.Load("_ANIMAL_BEAR"));
			
			if(typezz == 5)
				voj2 = (GameObject)Instantiate(Resources.Load("_ANIMAL_VAMPIRE"));

			if(typezz == 6)
				voj2 = (GameObject)Instantiate(Resources.Load("_ANIMAL_GHOUL"));

			if(voj2) {
				voj2.GetComponent<NavMeshAgent>().enabled = false;
				
				voj2.name = nameAnimal;
				voj2.transform.position = new Vector3(posx,posy,posz);
				if(HORROR)
					voj2.transform.parent = HORROR.transform;
		        
				voj2.GetComponent<AnimalAI>().target = gameObject;	
		        voj2.GetComponent<AudioSource>().maxDistance = 75;
				voj2.GetComponent<AudioSource>().clip = voj2.GetComponent<AnimalAI>().snd_attack[Random.Range(0, voj2.GetComponent<AnimalAI>().snd_attack.Length)];
				voj2.GetComponent<AudioSource>().volume = 1f;
				voj2.GetComponent<AudioSource>().Play();
			}
		}
    }
	
	/// <summary>
	/// Sends a living animal walking toward this hero without making it the attack target.
	/// </summary>
	[RPC]
    void SetTargetAnimalSearch(string namez) {
		if (_lodSys)
			return;
		
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        GameObject dede = GameObject.Find(namez);
        if (dede) {
            if (dede.GetComponent<AnimalAI>().isDead == false) {
				dede.GetComponent<AnimalAI>().MovedTarget = transform;
		        dede.GetComponent<AnimalAI>().status = "Walk";
		        dede.GetComponent<AnimalAI>().Moved = true;
			}
		}
    }
	
	/// <summary>
	/// Drops a living animal's target and sets it seeking at speed 1.3.
	/// </summary>
	[RPC]
    void SetTargetAnimalNull(string namez) {
		if (_lodSys)
			return;
		
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        GameObject dede = GameObject.Find(namez);
        if (dede) {
            if (dede.GetComponent<AnimalAI>().isDead == false) {
				dede.GetComponent<AnimalAI>().target = null;
				dede.GetComponent<AnimalAI>().status = "Seeking";
				dede.GetComponent<AnimalAI>().animator.SetBool("Seeking", true); 
	            dede.GetComponent<AnimalAI>().animator.SetBool("Run", false);
	            dede.GetComponent<AnimalAI>().animator.SetBool("Idle", false);
				dede.GetComponent<AnimalAI>().navigator.speed = 1.3f;
	        }
		}
    }

    [RPC]
    void SetFootType(int foot) {
		if (_lodSys)
			return;
		
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        GetComponent<Heroserialize>().steps_type = foot;
    }

    /// <summary>
    /// VEHICLE must be set by the caller. Marks the seat taken, parents the hero to the vehicle and
    /// copies that seat's local pose.
    /// </summary>
    void InCarLocal(int slot) { // car and helicopters
		if(VEHICLE.GetComponent<CarSystem>()) {
			VEHICLE.GetComponent<CarSystem>().PILOT = gameObject;
			VEHICLE.GetComponent<CarSystem>().allow_slot[slot] = true;
			
			transform.parent = VEHICLE.transform;
			transform.localPosition = VEHICLE.GetComponent<CarSystem>().pos_slot[slot].transform.localPosition;
			transform.localRotation = VEHICLE.GetComponent<CarSystem>().pos_slot[slot].transform.localRotation;
			
			animator.SetBool("InCar", true);
			
			// Entering a car releases every wheel brake.
			for(int i=0;i<VEHICLE.GetComponent<CarSystem>().m_WheelColliders.Length; i++) {
				VEHICLE.GetComponent<CarSystem>().m_WheelColliders[i].brakeTorque = 0;
			}
		}else if(VEHICLE.GetComponent<TrackSystem>()) {
			VEHICLE.GetComponent<TrackSystem>().allow_slot[slot] = true;
			
			transform.parent = VEHICLE.transform;
			transform.localPosition = VEHICLE.GetComponent<TrackSystem>().pos_slot[slot].transform.localPosition;
			transform.localRotation = VEHICLE.GetComponent<TrackSystem>().pos_slot[slot].transform.localRotation;
			
			animator.SetBool("InCar", true);
		}else if(VEHICLE.GetComponent<HeliSystem>()) {
			VEHICLE.GetComponent<HeliSystem>().PILOT = gameObject;
			VEHICLE.GetComponent<HeliSystem>().allow_slot[slot] = true;
			
			transform.parent = VEHICLE.transform;
			transform.localPosition = VEHICLE.GetComponent<HeliSystem>().pos_slot[slot].transform.localPosition;
			transform.localRotation = VEHICLE.GetComponent<HeliSystem>().pos_slot[slot].transform.localRotation;
			
			animator.SetBool("InCar", true);
		}
		
		// The driver renames the vehicle to "_Vehicle_owner_<name>_id_<_VEH_ID>", the name InCar
		// searches for, and hands it to Heroserialize once; any other seat switches this hero's
		// sync off and it rides along as a child.
		if (slot == 0) { // driver
			
			if(VEHICLE.GetComponent<CarSystem>()) {
				VEHICLE.name = "_Vehicle_owner_"+photonView.owner.name+"_id_"+VEHICLE.GetComponent<CarSystem>()._VEH_ID+"";
			}else if(VEHICLE.GetComponent<HeliSystem>()) {
				VEHICLE.name = "_Vehicle_owner_"+photonView.owner.name+"_id_"+VEHICLE.GetComponent<HeliSystem>()._VEH_ID+"";
			}
			
			if (GetComponent<Heroserialize>().inVehicle == false) {
				GetComponent<Heroserialize>()._VEHICLE = VEHICLE;
				GetComponent<Heroserialize>().inVehicle = true;
				GetComponent<Heroserialize>()._optimizedSync = true;
				GetComponent<Heroserialize>()._optimizedSyncTime = Time.time;
			}
		}else {
			GetComponent<Heroserialize>().enabled = false;
		}
	}

	/// <summary>
	/// Payload "name\nslot\n..." with at least three fields; the slot on a car or helicopter is
	/// marked taken.
	/// </summary>
	[RPC]
	void SetCarAllowSlot(string carname) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        string[] splitValues = carname.Split(char.Parse("\n"));
        GameObject car = GameObject.Find(splitValues[0]);
	    int slot = System.Convert.ToInt32(splitValues[1]);
		System.Convert.ToInt32(splitValues[2]);
		
		if(car) {
			if(car.GetComponent<CarSystem>()) {
				car.GetComponent<CarSystem>().allow_slot[slot] = true;
			}else	if(car.GetComponent<HeliSystem>()) {
				car.GetComponent<HeliSystem>().allow_slot[slot] = true;
			}
		}
	}
	
    /// <summary>
    /// Payload "name\nslot\nvehicle id". Looks for the named vehicle, then for this owner's vehicle
    /// under the standard name, otherwise spawns one from the id table 1 to 6 at the origin. For
    /// "Car_12\n0\n6", when neither "Car_12" nor "_Vehicle_owner_&lt;name&gt;_id_6" exists, a
    /// _VEHICLE_UAZ is created.
    /// </summary>
    [RPC]
    void InCar(string carname) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        string[] splitValues = carname.Split(char.Parse("\n"));
        GameObject car = GameObject.Find(splitValues[0]);
        int slot = System.Convert.ToInt32(splitValues[1]);
        int vehId = System.Convert.ToInt32(splitValues[2]);
		
		GameObject ourCar = GameObject.Find("_Vehicle_owner_"+photonView.owner.name+"_id_"+vehId+"");
		
        if (car) {
            VEHICLE = car;
			InCarLocal(slot);
        }else if (ourCar) {
			VEHICLE = ourCar;
			InCarLocal(slot);
		}else { // create vehicles
			GameObject veh = null;
			if (vehId == 1) {
				veh = (GameObject)Instantiate(Resources.Load("_VEHICLE_KOPEYKA"), Vector3.zero, Quaternion.identity);
			}else if (vehId == 2) {
				veh = (GameObject)Instantiate(Resources.Load("_VEHICLE_ZIL"), Vector3.zero, Quaternion.identity);
			}else if (vehId == 3) {
				veh = (GameObject)Instantiate(Resources.Load("_VEHICLE_MI8"), Vector3.zero, Quaternion.identity);
			}else if (vehId == 4) {
				veh = (GameObject)Instantiate(Resources.Load("_VEHICLE_T40"), Vector3.zero, Quaternion.identity);
			}else if (vehId == 5) {
				veh = (GameObject)Instantiate(Resources.Load("_VEHICLE_MSK"), Vector3.zero, Quaternion.identity);
			}else if (vehId == 6) {
				veh = (GameObject)Instantiate(Resources.Load("_VEHICLE_UAZ"), Vector3.zero, Quaternion.identity);
			}
			
			veh.name = "_Vehicle_owner_"+photonView.owner.name+"_id_"+vehId+"";
			VEHICLE = veh;
			InCarLocal(slot);
			
			Debug.Log("Vehicle null, Create vehicle: " + veh.name);
		}
    }

    /// <summary>
    /// Uses the mortar named carname, creating it first if absent, always at seat 0; only other
    /// clients' copies mark the seat taken. Heroserialize gets the mortar base as vehicle and
    /// _stvol as gun.
    /// </summary>
    [RPC]
    void InTurret(string carname) { // STATIC GUN MORTAR ONLY !!
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        GameObject obj = GameObject.Find(carname);
			
		if (!obj) { // CREATE MORTAR
			MortarCreateLocal(carname);
			obj = GameObject.Find(carname);
		}
		
        if (obj) {
			VEHICLE = obj;
			if(obj.GetComponent<MortarSystem>()) {
				if (!photonView.isMine)
					obj.GetComponent<MortarSystem>().allow_slot[0] = true;
				
				transform.parent = obj.transform;
				transform.localPosition = obj.GetComponent<MortarSystem>().pos_slot[0].transform.localPosition;
				transform.localRotation = obj.GetComponent<MortarSystem>().pos_slot[0].transform.localRotation;
				
				animator.SetBool("Crouched", true);
				animator.SetFloat("Speed", 0f);
				
				GetComponent<Heroserialize>()._VEHICLE = obj.GetComponent<MortarSystem>().baseMortat.gameObject;
				GetComponent<Heroserialize>()._GUN = obj.GetComponent<MortarSystem>()._stvol.gameObject;
				GetComponent<Heroserialize>().inVehicle = true;
				GetComponent<Heroserialize>().isGUNNER = true;
				
			}
        }
    }
	
	/// <summary>
	/// Payload "name\nslot". The hero crouches at the seat's position, keeping its rotation; a car
	/// without CarSystem or TrackSystem is taken as a helicopter.
	/// </summary>
	[RPC]
    void InGunner(string carname) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        string[] splitValues = carname.Split(char.Parse("\n"));
        GameObject car = GameObject.Find(splitValues[0]);
        int slot = System.Convert.ToInt32(splitValues[1]);
		
        if (car) {
			VEHICLE = car;
			animator.SetBool("Crouched", true);
			animator.SetFloat("Speed", 0f);
			
			transform.parent = car.transform;
			if (car.GetComponent<CarSystem>()) {
				if (!photonView.isMine)
					car.GetComponent<CarSystem>().allow_slot[slot] = true;
				transform.localPosition = car.GetComponent<CarSystem>().pos_slot[slot].transform.localPosition;
			}else if (car.GetComponent<TrackSystem>()){
				if (!photonView.isMine)
					car.GetComponent<TrackSystem>().allow_slot[slot] = true;
				transform.localPosition = car.GetComponent<TrackSystem>().pos_slot[slot].transform.localPosition;
			}else {
				if (!photonView.isMine)
					car.GetComponent<HeliSystem>().allow_slot[slot] = true;
				transform.localPosition = car.GetComponent<HeliSystem>().pos_slot[slot].transform.localPosition;
			}
			
			// On the owner's client the hero is parented back to the local player at once, so only
			// other clients' copies ride attached.
			if(photonView.isMine)
				transform.parent = BaseLogic._player.transform;
			
			GetComponent<Heroserialize>().GUNNER = true;
        }
    }
	
	/// <summary>
	/// Payload "name\nslot". VEHICLE and seat poses are cleared even when the vehicle is gone.
	/// </summary>
	[RPC]
    void ExitCar(string carname) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        string[] splitValues = carname.Split(char.Parse("\n"));
        GameObject car = GameObject.Find(splitValues[0]);
		int slot = System.Convert.ToInt32(splitValues[1]);

		VEHICLE = null;
		
		animator.SetBool("InCar", false);
		animator.SetBool("Crouched", false);
		
		// The driver's sync corrections are zeroed; a passenger's sync, switched off by
		// InCarLocal, comes back on.
		if (slot == 0) { // driver
			GetComponent<Heroserialize>()._VEHICLE = null;
			GetComponent<Heroserialize>().inVehicle = false;
			GetComponent<Heroserialize>().correct1 = Vector3.zero;
			GetComponent<Heroserialize>().correct2 = Quaternion.identity;
			GetComponent<Heroserialize>().correct3 = Vector3.zero;
			GetComponent<Heroserialize>().correct4 = 0;
		}else {
			GetComponent<Heroserialize>()._VEHICLE = null;
			GetComponent<Heroserialize>().inVehicle = false;
			GetComponent<Heroserialize>().isGUNNER = false;
			GetComponent<Heroserialize>().enabled = true; // For Dead
		}
		
		// Remote copies return under the shared root; the owner's body keeps its parent.
		if(!photonView.isMine)
			SetDefaultParent();
		
		// OPTIMIZED SYNC
		GetComponent<Heroserialize>().GUNNER = false;
		GetComponent<Heroserialize>().isGUNNER = false;
		
		// Sync restarts in optimized mode with the teleport flag set.
		GetComponent<Heroserialize>()._optimizedSync = true;
		GetComponent<Heroserialize>()._teleport = true;
		GetComponent<Heroserialize>()._optimizedSyncTime = Time.time;
		
        // Only if the vehicle still exists: a driver's exit stops a car or helicopter engine, the
        // seat is freed, and a driver leaving anything but a helicopter stops its audio.
        if (car) {
			if (car.GetComponent<CarSystem>()) {
				if (slot == 0)
        			car.GetComponent<CarSystem>().engine_start = false;
				car.GetComponent<CarSystem>().allow_slot[slot] = false;
	        }else if (car.GetComponent<TrackSystem>()) {
				car.GetComponent<TrackSystem>().allow_slot[slot] = false;
	        }else { // If heli -->
				if (slot == 0)
        			car.GetComponent<HeliSystem>().engine_start = false;
				car.GetComponent<HeliSystem>().allow_slot[slot] = false;
			} // <-- If heli
			
			if (slot == 0 && !car.GetComponent<HeliSystem>()) // driver && !Heli
				car.GetComponent<AudioSource>().Stop();
        }
    }

    /// <summary>
    /// Both Prods handlers need VEHICLE to carry a CarSystem.
    /// </summary>
    [RPC]
    void LoadProds() {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        if (VEHICLE) {
        	VEHICLE.GetComponent<CarSystem>().Prods = 1;
			VEHICLE.SendMessage("SetProds", 1);
		}
    }
	
	[RPC]
    void HideProds() {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        if (VEHICLE) {
        	VEHICLE.GetComponent<CarSystem>().Prods = 0;
			VEHICLE.SendMessage("HideProds", 1);
			
		}
    }

    [RPC]
    void SetVehicleLight(bool fars) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        if (VEHICLE)
            VEHICLE.SendMessage("SetLight", fars);
    }
	
	/// <summary>
	/// Starts the engine and its sound on this hero's VEHICLE; createStartVehicle sends it right
	/// after spawning.
	/// </summary>
	[RPC]
    void SetVehicleEngine()  {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        if (VEHICLE) {
            VEHICLE.SendMessage("SetEngine");
			VEHICLE.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Plays the car's _signalSnd through its _signal source at volume 0.4; needs a CarSystem.
    /// </summary>
    [RPC]
    void Signal() {
		if (_lodSys)
			return;
		
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        if (VEHICLE) {
            VEHICLE.GetComponent<CarSystem>()._signal.GetComponent<AudioSource>().volume = 0.4f;
            VEHICLE.GetComponent<CarSystem>()._signal.GetComponent<AudioSource>().clip = VEHICLE.GetComponent<CarSystem>()._signalSnd;
            VEHICLE.GetComponent<CarSystem>()._signal.GetComponent<AudioSource>().pitch = 1f;
        	VEHICLE.GetComponent<CarSystem>()._signal.GetComponent<AudioSource>().Play();
		}
    }
	
    /// <summary>
    /// A vehicle is destroyed only when no HeroBase sits anywhere under it, that is when nobody is
    /// seated.
    /// </summary>
    [RPC]
    void DestroyVehicle(string carname) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        GameObject car = GameObject.Find(carname);
	    if (car) {
			
			HeroBase[] Players = car.GetComponentsInChildren<HeroBase>();
			
			if (Players.Length == 0)
            	Destroy(car);
        }
    }
	
	/// <summary>
	/// Marks a helicopter damaged and stamps its fire_timer; other vehicles are ignored.
	/// </summary>
	[RPC]
    void DamagedVehicle(string carname) { // Only Vertolet
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		GameObject car = GameObject.Find(carname);
	    if (car && car.GetComponent<HeliSystem>()) {
			car.GetComponent<HeliSystem>().fire_timer = Time.time;
			car.GetComponent<HeliSystem>()._damaged = 1;
        }
    }
	
	[RPC]
    void FireVehicle(Vector3 dir) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        if (VEHICLE)
            VEHICLE.SendMessage("Fire", dir);
    }
	
	[RPC]
    void FireVehicle2(Vector3 dir) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        if(VEHICLE)
            VEHICLE.SendMessage("Fire2", dir);
    }
	
	/// <summary>
	/// A car fires through its CAR_MORTAR when it has one; a static mortar first records this
	/// hero's owner ID as shooter.
	/// </summary>
	[RPC]
    void FireMortar(Vector3 dir) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        if(VEHICLE) {
			if(VEHICLE.GetComponent<CarSystem>()) {
				if (VEHICLE.GetComponent<CarSystem>().CAR_MORTAR) {
					VEHICLE.GetComponent<CarSystem>().CAR_MORTAR.SendMessage("FireOff", dir);
				}
			}else if(VEHICLE.GetComponent<MortarSystem>()) {
				VEHICLE.GetComponent<MortarSystem>().ownerID = photonView.owner.ID;
				VEHICLE.SendMessage("FireOff", dir);
			}
		}
    }
	
	[RPC]
    void ExploseMine(string name) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
		GameObject mine = GameObject.Find(name);
		if(mine) {
			mine.SendMessage("ExplosionMine");
		}
    }

    /// <summary>
    /// Not location-gated: rain is attached to the main camera and destroyed after 240 seconds,
    /// with its start time stored in BaseLogic.
    /// </summary>
    [RPC]
    void SetRain() {
		BaseLogic._rainTimer = Time.time;
		BaseLogic._RAIN_ON = true;
		GameObject rain = (GameObject)Instantiate(Resources.Load("_WEATHER"));
		rain.transform.parent = BaseLogic._mainCamera.transform;
		rain.transform.localPosition = Vector3.zero;
		Destroy(rain, 240f);
    }
	
	/// <summary>
	/// Payload "name\ndamage". Damage above 50 is ignored, and only the client whose vehicle has
	/// _control set applies it; "Car_12\n30" hurts that car by 30 there only.
	/// </summary>
	[RPC]
    void ApplyVehicleDamage(string carname) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        string[] splitValues = carname.Split(char.Parse("\n"));
        GameObject car = GameObject.Find(splitValues[0]);
	    int dmg = System.Convert.ToInt32(splitValues[1]);
		
		
	    if (car && dmg <= 50) { // if control vehicle
			if (car.GetComponent<CarSystem>()) {
				if (car.GetComponent<CarSystem>()._control == true)
            		car.SendMessage("ApplyDamage", dmg);
			}else if (car.GetComponent<HeliSystem>()){
				if (car.GetComponent<HeliSystem>()._control == true)
            		car.SendMessage("ApplyDamage", dmg);
			}else if (car.GetComponent<TrackSystem>()){
				if (car.GetComponent<TrackSystem>()._control == true)
            		car.SendMessage("ApplyDamage", dmg);
			}
		}
    }
	
	/// <summary>
	/// Sends 99000 damage with no control check.
	/// </summary>
	[RPC]
    void ApplyVehicleDamage2(string carname) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        GameObject car = GameObject.Find(carname);
	    if (car)
            car.SendMessage("ApplyDamage", 99000);
    }
	
	[RPC]
    void ActivateButton(string carname) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        GameObject car = GameObject.Find(carname);
	    if (car)
            car.SendMessage("ActivateObject2");
    }
	
	/// <summary>
	/// Only GAME_TIME is set; the log prints ROUND_TIME.
	/// </summary>
	[RPC]
    void SetRoundTime(int gameTime) {
		BaseLogic.GAME_TIME = gameTime;
		Debug.Log("Client Set Time: " + BaseLogic.ROUND_TIME);
    }
    
    /// <summary>
    /// x = side, y = location, z = skin id, each rounded to int. LOCATION_ID decides which later
    /// RPCs this copy accepts; the skin shows only once SetDefaultMaterials runs, which happens in
    /// Start.
    /// </summary>
    [RPC]
    void SetSide(Vector3 side) {
        SIDE = System.Convert.ToInt32(side.x);
        LOCATION_ID = System.Convert.ToInt32(side.y);
        H_Skin_ID = System.Convert.ToInt32(side.z);
    }
    
    /// <summary>
    /// Payload "name\nfuel", fuel as an integer.
    /// </summary>
    [RPC]
    void SetVehicleFuel(string carname) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        string[] splitValues = carname.Split(char.Parse("\n"));
        GameObject car = GameObject.Find(splitValues[0]);
	    int fuel = System.Convert.ToInt32(splitValues[1]);
		
		if (car) {
	        if (car.GetComponent<CarSystem>())
	        	car.GetComponent<CarSystem>().FUEL = fuel;
			else if (car.GetComponent<HeliSystem>())
				car.GetComponent<HeliSystem>().FUEL = fuel;
		}
    }
	
	/// <summary>
	/// Sets detail_accuma on the named car or helicopter.
	/// </summary>
	[RPC]
    void SetAccuma(string carname) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        GameObject car = GameObject.Find(carname);
	    
		if (car) {
	        if (car.GetComponent<CarSystem>()) {
	        	car.GetComponent<CarSystem>().detail_accuma = true;
				return;
			}else if (car.GetComponent<HeliSystem>()) {
				car.GetComponent<HeliSystem>().detail_accuma = true;
				return;
			}
		}
    }
	
	/// <summary>
	/// Spawns the mortar under the given name at the hero's rotation, which lets InTurret find it
	/// right after, and hides the backpack by showing backpack 0; MortarDelete shows backpack 15
	/// again.
	/// </summary>
	void MortarCreateLocal(string carname) {
		GameObject MORTA = (GameObject)Instantiate(Resources.Load("_STATIC_GUN_MORTAR"));
        MORTA.transform.position = new Vector3(transform.position.x, transform.position.y+0.85f, transform.position.z); // 0.85m -- over charcter
        MORTA.transform.rotation = transform.rotation; // povorot
		
        MORTA.name = carname;
		
		SetBackpackLocal(0);
	}
	
	[RPC]
    void MortarCreate(string carname) { // STATIC GUN MORTAR ONLY !!
		MortarCreateLocal(carname);
    }
	
	[RPC]
    void MortarDelete(string name) { // STATIC GUN MORTAR ONLY !!
		SetBackpackLocal(15);
        GameObject MORTA = GameObject.Find(name);
        if(MORTA)
            Destroy(MORTA);
    }
	
	/// <summary>
	/// Opens or closes a door by name; names not found are ignored.
	/// </summary>
	[RPC]
    void OpenDynamicDoor(string doorName)  {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        GameObject door = GameObject.Find(doorName);
	    if (door)
            door.SendMessage("OpenDoor");
    }
	
	[RPC]
    void CloseDynamicDoor(string doorName) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        GameObject door = GameObject.Find(doorName);
	    if (door)
            door.SendMessage("CloseDoor");
    }

    //building

    [RPC]
    void BuildHouse(string building) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        // Payload "x:y:z:rx:ry:rz:type:name"; "10:0:5:0:90:0:1:Wall_7" builds a wall at (10, 0, 5)
        // turned 90 degrees about y, named Wall_7. Types 0 to 7 pick the foundation, wall, window
        // wall, door wall, ceiling, stairs, balcony and ramp prefabs.
        string[] splitValues = building.Split(char.Parse(":"));

        float buildPosx = System.Convert.ToSingle(splitValues[0]);
        float buildPosy = System.Convert.ToSingle(splitValues[1]);
        float buildPosz = System.Convert.ToSingle(splitValues[2]);

        Vector3 buildPos = new Vector3(buildPosx, buildPosy, buildPosz);

        float buildRotationx = System.Convert.ToSingle(splitValues[3]);
        float buildRotationy = System.Convert.ToSingle(splitValues[4]);
        float buildRotationz = System.Convert.ToSingle(splitValues[5]);

        Vector3 buildRotation = new Vector3(buildRotationx, buildRotationy, buildRotationz);

        int type = System.Convert.ToInt32(splitValues[6]);

        string nameObj = splitValues[7];

        GameObject build = null;

        if (type == 0)
            build = (GameObject)Instantiate(fundament, buildPos, Quaternion.identity);
        else if (type == 1)
            build = (GameObject)Instantiate(wall, buildPos, Quaternion.identity);
        else if (type == 2)
            build = (GameObject)Instantiate(wall_window, buildPos, Quaternion.identity);
        else if (type == 3)
            build = (GameObject)Instantiate(wall_door, buildPos, Quaternion.identity);
        else if (type == 4)
            build = (GameObject)Instantiate(celling, buildPos, Quaternion.identity);
        else if (type == 5)
            build = (GameObject)Instantiate(stairs2, buildPos, Quaternion.identity);
        else if (type == 6)
            build = (GameObject)Instantiate(balkon, buildPos, Quaternion.identity);
        else if (type == 7)
            build = (GameObject)Instantiate(ramp, buildPos, Quaternion.identity);

        // Only the first child renderer gets a MeshCollider and layer 10; every type except the
        // foundation also gets RigidBodyExplore marked as destroyable.
        Renderer chinnik = (build.GetComponentInChildren<Renderer>()) as Renderer;
        chinnik.gameObject.AddComponent<MeshCollider>();
        if (type != 0) {
            chinnik.gameObject.AddComponent<RigidBodyExplore>();
            chinnik.GetComponent<RigidBodyExplore>().isDestroyedObject = true;
        }
        chinnik.gameObject.layer = 10;
        // Rotation is applied after spawning at identity.
        build.transform.eulerAngles = buildRotation;
        build.name = nameObj;
		
		// A smoke effect marks the new building; it gets no Destroy timer here.
		GameObject smoke = (GameObject)Instantiate(Resources.Load("DestroyObjSmoke"));
        smoke.transform.position = build.transform.position;
    }
	
    /// <summary>
    /// Forwarded to the local player's weapon object with the tree's position.
    /// </summary>
    [RPC]
    void DestroyTree(Vector3 postree) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        BaseLogic._playerWeapon.SendMessage("DestroyTree", postree);
    }
    
    /// <summary>
    /// Finds the building by the name BuildHouse gave it, puffs smoke there and destroys it.
    /// </summary>
    [RPC]
    void DestroyBuild(string postree) {
		if(BaseLogic.LOCATION_ID != LOCATION_ID)
			return;
		
        GameObject buildd = GameObject.Find(postree);
        if (buildd) {
            GameObject smoke = (GameObject)Instantiate(Resources.Load("DestroyObjSmoke"));
            smoke.transform.position = buildd.transform.position;
            Destroy(buildd);
        }
    }
	#endregion
	
}
