/*
 * Runs one first-person gun, melee tool or empty hand for the local player. It loads stats by
 * GameObject name, reads the fire, reload and fire-mode keys each frame, spawns tracers, shells
 * and effects, applies recoil, and moves rounds between the inventory, a reserve count (ammoReal)
 * and the loaded clip (bulletsLeftReal). Awake must run first because it caches the player,
 * walker, sight and weapon-switch components and the two audio sources that Update and Reload use.
 * Update is the hub: it checks the paired stat fields, settles sprint and reload state, then calls
 * Fire, which starts FireOneShot; melee swings continue into MeleeAttack and HitObject. Reloads
 * start from ReloadGun on a key press or automatically when the clip is empty, run in the Reload
 * coroutine, and are reported with shots, hits and deaths to other clients through Photon RPCs.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Most numeric stats are stored twice: a plain field and a partner holding the same value times
/// 471, both written by the matching Set method. Update divides each partner by 471 and, on any
/// mismatch, resets the pair to a fixed value and calls Banz, so every such field must be changed
/// only through its setter. Example: SetDamage(30) stores 30 and 14130, and 14130 / 471 = 30
/// passes. The product is an unchecked int, so values above 4,559,413 wrap and then fail the
/// comparison.
/// </summary>
public class WeaponBehavior : MonoBehaviour
{
	public Renderer[] _gunRenderer;

	public Texture[] _gunTextures;

	public Material _gunMaterial;

	/// <summary>
	/// Wear value. CleaningGun shows the first texture while it is at least 1000 and the second
	/// below that. Each gun shot in FireOneShot lowers it by 2, 5 or 10 depending on clip size.
	/// Fire jams whenever it is below a random draw from 0 to 1099. Example: at 550, draws 551 to
	/// 1099 beat it, so about half the trigger pulls only click.
	/// </summary>
	public int _weaponRepair = 1500;

	public bool isPistol = false;

	public Light _flashlight;

	public int zoomFOVReal = 55;

	/// <summary>
	/// Starts at 55, which does not equal 55 / 471 = 0. The pair only passes Update's check after
	/// Awake calls SetZoomFov. The same holds for the other nonzero partner initializers below.
	/// </summary>
	private int zoomFOVProtected = 55;

	public int zoomFOV_modReal = 40;

	private int zoomFOV_modProtected = 40;

	private int PriceProtected;

	public bool showAimingCrosshair = true;

	public bool droppable = true;

	public bool addsToTotalWeaps = true;

	public float weaponUnzoomXPosition = -0.02f;

	public float weaponUnzoomYPosition = 0.0127f;

	public float weaponUnzoomZPosition;

	public float weaponZoomXPosition = -0.07f;

	public float weaponZoomYPosition = 0.032f;

	public float weaponZoomYPosition2 = 0.032f;

	public float weaponZoomYPosition3 = 0.032f;

	public float weaponZoomZPosition;

	public float weaponSprintXPosition = 0.075f;

	public float weaponSprintYPosition = 0.0075f;

	public float weaponSprintZPosition;

	public bool PistolSprintAnim = false;

	[HideInInspector]
	public bool dropWillDupe;

	public bool canZoom = true;

	public float swayAmountUnzoomed = 1f;

	public float swayAmountZoomed = 1f;

	public float sprintBobAmountX = 1f;

	public float sprintBobAmountY = 1f;

	public float walkBobAmountX = 1f;

	public float walkBobAmountY = 1f;

	[HideInInspector]
	public bool shooting = false;

	[HideInInspector]
	public bool sprintAnimState = false;

	[HideInInspector]
	public bool sprintState = false;

	/// <summary>
	/// Time at which the player last left the sprint pose. Fire waits recoveryTimeAmt past it
	/// before a shot: 0.4 s, or 0.2 s with the pistol sprint animation.
	/// </summary>
	private float recoveryTime = 0f;

	private float horizontal;

	private float vertical;

	private int hitCount;

	public GameObject SmokeEffect;

	public GameObject TRACER;

	public GameObject Melee_Effect_Blood;

	public GameObject Melee_Effect_Wood;

	public GameObject Melee_Effect_Other;

	private GameObject HOLE;

	public GameObject _SmokeEffect;

	public int magazine_id;

	public int mod_id;

	public int mod2_id;

	public int modflash_id;

	private float reload_time;

	public GameObject MOD0;

	public GameObject MOD;

	public GameObject MOD2;

	public GameObject MOD_FLASHLIGHT;

	public GameObject MOD_SIL;

	public Renderer MAGAZINE;

	public bool MOD_ACTIVE;

	public bool MOD_SIL_ACTIVE;

	public bool fireModeSelectable = false;

	/// <summary>
	/// Latch for the fire-mode key. It is set while the key is up and cleared on a toggle, so
	/// holding the key switches the mode only once.
	/// </summary>
	private bool fireModeState = false;

	public bool semiAuto = false;

	/// <summary>
	/// Set after a semi-automatic shot and cleared when the fire key is released, giving one shot
	/// per press.
	/// </summary>
	private bool semiState = false;

	/// <summary>
	/// Set when Fire refuses a shot underwater. While it is set, Update stops calling Fire until
	/// the fire key is released.
	/// </summary>
	private bool waterFireState = false;

	public bool unarmed = false;

	public float meleeSwingDelay = 0f;

	private bool swingSide = false;

	/// <summary>
	/// Time of the last shot or jam. Fire needs fireRate seconds past it, and Update uses it to
	/// clear shooting, to time barrel smoke and to delay the muzzle light fade. Start sets it to -1
	/// so the first shot is not held back.
	/// </summary>
	[HideInInspector]
	public float shootStartTime;

	public int damageReal;

	private int damageProtected;

	public int bulletsLeftReal;

	private int bulletsLeftProtected;

	public int ammoReal;

	private int ammoProtected;

	public int maxAmmoReal;

	private int maxAmmoProtected;

	public int shotSpreadReal;

	private int shotSpreadProtected;

	public int haveWeapon;

	/// <summary>
	/// Partner of haveWeapon, holding it times 471, checked like the other pairs.
	/// </summary>
	private int oldhaveWeapon;

	public int reloadTime;

	public int reloadTimeProtected;

	public int bulletsPerClipReal;

	private int bulletsPerClipProtected;

	/// <summary>
	/// Rounds loaded per reload step. When it equals bulletsPerClipReal, the weapon reloads as a
	/// whole magazine. Any smaller value makes Reload load that many rounds per pass and loop,
	/// counting them in bulletsReloadedReal. Awake sets it to the clip size.
	/// </summary>
	public int bulletsToReloadReal;

	public int bulletsToReloadProtected;

	private int bulletsNeeded;

	public int bulletsReloadedReal;

	public int bulletsReloadedProtected;

	/// <summary>
	/// When the current Reload pass began. If the player starts sprinting after half of reloadTime
	/// has passed, Update completes a magazine reload at once.
	/// </summary>
	private float reloadStartTime = 0f;

	/// <summary>
	/// Set once that early completion has been applied, so the rounds are not added twice. Cleared
	/// when the player leaves the sprint pose.
	/// </summary>
	private bool sprintReloadState = false;

	/// <summary>
	/// End of the last stepped reload pass. Fire allows a shot during a stepped reload only
	/// reloadTime after it.
	/// </summary>
	private float reloadEndTime = 0f;

	private float recoveryTimeAmt = 0f;

	/// <summary>
	/// When the weapon was last readied by a switch. Fire and the automatic reload both wait
	/// readyTime past it.
	/// </summary>
	private float startTime = 0f;

	/// <summary>
	/// Start of the window, reloadLastTime seconds long, after the final step of a stepped reload.
	/// Update sets lastReload during that window, and Fire refuses to shoot while it is true.
	/// </summary>
	[HideInInspector]
	public float reloadLastStartTime = 0f;

	[HideInInspector]
	public bool lastReload = false;

	/// <summary>
	/// Latch reset when the fire key is released, so the empty click and the underwater click each
	/// play only once per press.
	/// </summary>
	private bool cantFireState;

	public float fireRate = 0.097f;

	public float fireAnimSpeed = 1f;

	public int projectileCount = 1;

	public bool fireableUnderwater = true;

	public int range = 100;

	public int force = 200;

	public Transform muzzleFlash;

	public ParticleEmitter barrelSmokeParticles;

	[HideInInspector]
	public Transform barrelSmokePos;

	/// <summary>
	/// Shots in the current burst; barrel smoke only emits once it reaches barrelSmokeShots. It is
	/// reset when fire is released on automatic weapons, or 0.25 s after the last shot.
	/// </summary>
	private int bulletsJustFired;

	public int barrelSmokeShots = 0;

	public GameObject muzzleLightObj;

	public float reloadAnimSpeed = 1.15f;

	public float shellRldAnimSpeed = 0.7f;

	public float readyAnimSpeed = 1f;

	public float readyTime = 0.6f;

	[HideInInspector]
	public float reloadLastTime = 1.2f;

	private float shotSpreadAmt;

	private Color muzzleSmokeColor = Color.white;

	public float muzzleSmokeAlpha = 0.25f;

	/// <summary>
	/// Alpha units removed per second while the muzzle flash is shown. Start sets it to 12 and a
	/// fire-mode switch sets it to 11.
	/// </summary>
	private float muzzleFlashReduction = 6.5f;

	/// <summary>
	/// The alpha acts as a timer. MuzzFlash sets it to 0.2, and Update hides the flash once it
	/// reaches zero. At 12 per second that is about 0.2 / 12 ≈ 0.017 s, close to one frame at 60
	/// fps.
	/// </summary>
	public Color muzzleFlashColor = new Color(1f, 1f, 1f, 0f);

	public float muzzleLightDelay = 0.1f;

	public float muzzleLightReduction = 100f;

	public int kickUpReal = 7;

	public int kickSideReal = 2;

	private int kickUpProtected = 7;

	private int kickSideProtected = 2;

	/// <summary>
	/// Camera rotation target computed in WeaponKick; the camera moves only 10% of the way toward
	/// it per shot.
	/// </summary>
	[HideInInspector]
	public Quaternion kickRotation;

	private float kickUpAmt;

	private float kickSideAmt;

	public float kickBackAmtUnzoom = -0.025f;

	public float kickBackAmtZoom = -0.0175f;

	public bool useViewClimb = false;

	public float viewClimbUp = 1f;

	public float viewClimbSide = 1f;

	public float viewClimbRight = 0.75f;

	public int shotsBeforeRecoil = 4;

	public bool useRecoilIncrease = false;

	public float viewKickIncrease = 1.75f;

	public float aimDirRecoilIncrease = 2f;

	public GameObject shellPrefabRB;

	public GameObject shellPrefabMesh;

	public Transform shellEjectPosition;

	public Vector3 shellEjectDirection = new Vector3(0f, 0f, 0f);

	public Vector3 shellScale = new Vector3(1f, 1f, 1f);

	public float shellForce = 0.2f;

	public float shellUp = 0.75f;

	public float shellSide = 1f;

	public float shellForward = 0.1f;

	public float shellRotateUp = 0.25f;

	public float shellRotateSide = 0.25f;

	public int shellDuration = 5;

	public float shellEjectDelay;

	private AudioSource firefx;

	private AudioSource otherfx;

	public AudioClip fireSnd;

	public AudioClip fireSnd2;

	public AudioClip reloadSnd;

	public AudioClip reloadLastSnd;

	public AudioClip noammoSnd;

	public AudioClip readySnd;

	public AudioClip hit_arm;

	public AudioClip hit_ground;

	public AudioClip hit_metal;

	public AudioClip hit_water;

	public AudioClip hit_wood;

	/// <summary>
	/// Update eases gunAngles toward this target with SmoothDampAngle and writes the result to the
	/// local Euler angles every frame.
	/// </summary>
	[HideInInspector]
	public Vector3 gunAnglesTarget = Vector3.zero;

	[HideInInspector]
	public Vector3 gunAngles = Vector3.zero;

	private Vector3 gunAngleVel = Vector3.zero;

	/// <summary>
	/// Recomputed every Update from sprint, climb and hide state. It is false while sprinting
	/// forward or back, unless zoomed with a gun and not reloading. It is also false while the gun
	/// is lowered for climbing.
	/// </summary>
	private bool canShoot = true;

	[HideInInspector]
	public int weaponNumber;

	public GameObject playerObj;

	public GameObject weaponObj;

	public GameObject weaponMesh;

	[HideInInspector]
	public GameObject cameraObj;

	[HideInInspector]
	public GameObject ammoGuiObj;

	private Transform myTransform;

	private Transform mainCamTransform;

	public bool lenta = false;

	/// <summary>
	/// Renderers of the visible rounds when lenta is set. Fire hides the one at the new round
	/// count, Reload reactivates their objects, and ReloadLenta re-enables as many renderers as
	/// there was reserve ammo.
	/// </summary>
	public Renderer[] bullets;

	private FPSPlayer FPSPlayerComponent;

	private FPSRigidBodyWalker FPSWalkerComponent;

	/// <summary>
	/// Index 0 plays shots and index 1 plays reload, ready and click sounds, so weaponObj needs at
	/// least two AudioSource components.
	/// </summary>
	private AudioSource[] aSources;

	private Ironsights IronsightsComponent;

	private PlayerWeapons PlayerWeaponsComponent;

	/// <summary>
	/// Picks the texture from _weaponRepair and writes it to both the shared _gunMaterial and each
	/// renderer's own material. Nothing happens when _gunTextures is empty. Below 1000 it reads
	/// index 1, so two textures are then needed. It is called after every gun shot and whenever the
	/// weapon is switched in.
	/// </summary>
	private void CleaningGun()
	{
		if (_gunTextures.Length > 0)
		{
			for (int i = 0; i < _gunRenderer.Length; i++)
			{
				if (_weaponRepair >= 1000)
				{
					_gunMaterial.SetTexture("_MainTex", _gunTextures[0]);
					_gunRenderer[i].material.SetTexture("_MainTex", _gunTextures[0]);
				}
				else
				{
					_gunMaterial.SetTexture("_MainTex", _gunTextures[1]);
					_gunRenderer[i].material.SetTexture("_MainTex", _gunTextures[1]);
				}
			}
		}
	}

	/// <summary>
	/// Caches the components Update and Reload rely on, sets attachment visibility, then fills the
	/// stat pairs from the name table. The zoom pair is settled last from the sight ids. Fire,
	/// FireOneShot and the other shot methods fetch their own component copies instead of these.
	/// </summary>
	private void Awake()
	{
		PlayerWeaponsComponent = weaponObj.GetComponent<PlayerWeapons>();
		IronsightsComponent = playerObj.GetComponent<Ironsights>();
		aSources = weaponObj.GetComponents<AudioSource>();
		otherfx = aSources[1];
		firefx = aSources[0];
		FPSPlayerComponent = playerObj.GetComponent<FPSPlayer>();
		FPSWalkerComponent = playerObj.GetComponent<FPSRigidBodyWalker>();
		// MOD and MOD_SIL visibility follows the inspector flags. MOD2 is hidden only when MOD is
		// assigned.
		if (MOD)
		{
			if (MOD_ACTIVE)
			{
				MOD.SetActive(true);
			}
			else
			{
				MOD.SetActive(false);
			}
			if (MOD2)
			{
				MOD2.SetActive(false);
			}
		}
		if (MOD_SIL)
		{
			if (MOD_SIL_ACTIVE)
			{
				MOD_SIL.SetActive(true);
			}
			else
			{
				MOD_SIL.SetActive(false);
			}
		}
		// Re-stores the kick pair through the setters because the partner initializers (7 and 2)
		// are not the values times 471. Without this, Update would reset both kicks to 99 on the
		// first frame.
		SetKickUp(kickUpReal);
		SetKickSide(kickSideReal);
		// Cleared before the name table so that only the branches that set modflash_id leave it
		// nonzero.
		modflash_id = 0;
		// Stats are chosen by exact GameObject name. A name that matches no branch keeps its
		// inspector values for plain fields such as range and fireRate. Melee entries use a clip
		// and maximum ammo of 999 and a reload time of 999. magazine_id is the inventory item that
		// ReloadGun draws rounds from.
		if (name == "!Unarmed")
		{
			// The empty hand gets zero range, damage, clip and spread.
			range = 0;
			SetDamage(0);
			fireRate = 1f;
			SetMaxAmmo(0);
			SetBulletsPerClip(0);
			SetShootSpread(0);
			SetZoomFov(0);
			SetZoomFovMod(50);
			SetReloadTime(999);
			SetKickUp(7);
			SetKickSide(2);
		}
		else if (name == "M_FONARIK")
		{
			range = 1;
			SetDamage(20);
			fireRate = 0.9f;
			SetMaxAmmo(999);
			SetBulletsPerClip(999);
			SetShootSpread(0);
			SetZoomFov(55);
			SetZoomFovMod(50);
			SetReloadTime(999);
			SetKickUp(7);
			SetKickSide(2);
		}
		else if (name == "M_AXE")
		{
			range = 1;
			SetDamage(15);
			fireRate = 0.8f;
			SetMaxAmmo(999);
			SetBulletsPerClip(999);
			SetShootSpread(0);
			SetZoomFov(55);
			SetZoomFovMod(50);
			SetReloadTime(999);
			SetKickUp(7);
			SetKickSide(2);
		}
		else if (name == "M_SHOVEL")
		{
			range = 1;
			SetDamage(7);
			fireRate = 0.6f;
			SetMaxAmmo(999);
			SetBulletsPerClip(999);
			SetShootSpread(0);
			SetZoomFov(55);
			SetZoomFovMod(50);
			SetReloadTime(999);
			SetKickUp(7);
			SetKickSide(2);
		}
		else if (name == "M_FAKEL")
		{
			range = 1;
			SetDamage(4);
			fireRate = 0.6f;
			SetMaxAmmo(999);
			SetBulletsPerClip(999);
			SetShootSpread(0);
			SetZoomFov(55);
			SetZoomFovMod(50);
			SetReloadTime(999);
			SetKickUp(7);
			SetKickSide(2);
		}
		else if (name == "M_BASEBALLBAT")
		{
			range = 1;
			SetDamage(10);
			fireRate = 0.7f;
			SetMaxAmmo(999);
			SetBulletsPerClip(999);
			SetShootSpread(0);
			SetZoomFov(55);
			SetZoomFovMod(50);
			SetReloadTime(999);
			SetKickUp(7);
			SetKickSide(2);
		}
		else if (name == "P_COLT")
		{
			range = 500;
			SetDamage(28);
			fireRate = 0.19f;
			SetMaxAmmo(6);
			SetBulletsPerClip(6);
			SetShootSpread(5);
			SetZoomFov(40);
			SetZoomFovMod(40);
			SetReloadTime(3);
			magazine_id = 22;
			modflash_id = 67;
			SetKickUp(9);
			SetKickSide(3);
		}
		else if (name == "P_GLOCK")
		{
			range = 500;
			SetDamage(23);
			fireRate = 0.12f;
			SetMaxAmmo(15);
			SetBulletsPerClip(15);
			SetShootSpread(7);
			SetZoomFov(40);
			SetZoomFovMod(40);
			SetReloadTime(3);
			magazine_id = 14;
			modflash_id = 67;
			mod2_id = 104;
			SetKickUp(5);
			SetKickSide(1);
		}
		else if (name == "P_NAGAN")
		{
			range = 500;
			SetDamage(22);
			fireRate = 0.17f;
			SetMaxAmmo(7);
			SetBulletsPerClip(7);
			SetShootSpread(7);
			SetZoomFov(40);
			SetZoomFovMod(40);
			SetReloadTime(3);
			magazine_id = 42;
			mod_id = 0;
			mod2_id = 104;
			SetKickUp(6);
			SetKickSide(2);
		}
		else if (name == "P_M1911")
		{
			range = 500;
			SetDamage(24);
			fireRate = 0.15f;
			SetMaxAmmo(7);
			SetBulletsPerClip(7);
			SetShootSpread(7);
			SetZoomFov(40);
			SetZoomFovMod(35);
			SetReloadTime(3);
			magazine_id = 68;
			mod_id = 1000;
			mod2_id = 104;
			SetKickUp(5);
			SetKickSide(2);
		}
		else if (name == "P_APS")
		{
			range = 500;
			SetDamage(23);
			fireRate = 0.14f;
			SetMaxAmmo(20);
			SetBulletsPerClip(20);
			SetShootSpread(6);
			SetZoomFov(40);
			SetZoomFovMod(40);
			SetReloadTime(3);
			magazine_id = 41;
			mod_id = 1000;
			mod2_id = 104;
			SetKickUp(6);
			SetKickSide(2);
		}
		else if (name == "R_SKS")
		{
			range = 500;
			SetDamage(30);
			fireRate = 0.2f;
			SetMaxAmmo(35);
			SetBulletsPerClip(15);
			SetShootSpread(2);
			SetZoomFov(25);
			SetZoomFovMod(26);
			SetReloadTime(3);
			magazine_id = 92;
			mod_id = 54;
			mod2_id = 104;
			SetKickUp(9);
			SetKickSide(3);
		}
		else if (name == "R_MAS56")
		{
			range = 500;
			SetDamage(33);
			fireRate = 0.2f;
			SetMaxAmmo(10);
			SetBulletsPerClip(10);
			SetShootSpread(2);
			SetZoomFov(25);
			SetZoomFovMod(26);
			SetReloadTime(3);
			magazine_id = 109;
			mod_id = 111;
			mod2_id = 104;
			SetKickUp(10);
			SetKickSide(4);
		}
		else if (name == "R_MK14")
		{
			range = 500;
			SetDamage(33);
			fireRate = 0.1f;
			SetMaxAmmo(20);
			SetBulletsPerClip(20);
			SetShootSpread(2);
			SetZoomFov(25);
			SetZoomFovMod(25);
			SetReloadTime(3);
			magazine_id = 96;
			mod_id = 97;
			SetKickUp(9);
			SetKickSide(3);
		}
		else if (name == "R_AK74")
		{
			range = 500;
			SetDamage(30);
			fireRate = 0.13f;
			SetMaxAmmo(30);
			SetBulletsPerClip(30);
			SetShootSpread(3);
			SetZoomFov(25);
			SetZoomFovMod(26);
			SetReloadTime(3);
			magazine_id = 13;
			mod_id = 107;
			mod2_id = 84;
			SetKickUp(7);
			SetKickSide(3);
		}
		else if (name == "R_BIZON")
		{
			range = 500;
			SetDamage(22);
			fireRate = 0.11f;
			SetMaxAmmo(64);
			SetBulletsPerClip(64);
			SetShootSpread(4);
			SetZoomFov(25);
			SetZoomFovMod(26);
			SetReloadTime(3);
			magazine_id = 110;
			mod_id = 107;
			mod2_id = 84;
			SetKickUp(6);
			SetKickSide(2);
		}
		else if (name == "R_RPK74")
		{
			range = 500;
			SetDamage(33);
			fireRate = 0.105f;
			SetMaxAmmo(45);
			SetBulletsPerClip(45);
			SetShootSpread(2);
			SetZoomFov(25);
			SetZoomFovMod(26);
			SetReloadTime(3);
			magazine_id = 86;
			mod_id = 58;
			SetKickUp(7);
			SetKickSide(2);
		}
		else if (name == "R_PECHENEG")
		{
			range = 500;
			SetDamage(31);
			fireRate = 0.11f;
			SetMaxAmmo(100);
			SetBulletsPerClip(100);
			SetShootSpread(2);
			SetZoomFov(25);
			SetZoomFovMod(30);
			SetReloadTime(6);
			magazine_id = 69;
			mod_id = 107;
			mod2_id = 84;
			SetKickUp(7);
			SetKickSide(2);
		}
		else if (name == "R_HK")
		{
			range = 500;
			SetDamage(32);
			fireRate = 0.13f;
			SetMaxAmmo(20);
			SetBulletsPerClip(20);
			SetShootSpread(2);
			SetZoomFov(25);
			SetZoomFovMod(28);
			SetReloadTime(4);
			magazine_id = 15;
			mod_id = 53;
			SetKickUp(8);
			SetKickSide(2);
		}
		else if (name == "R_FNFAL")
		{
			range = 500;
			SetDamage(32);
			fireRate = 0.13f;
			SetMaxAmmo(20);
			SetBulletsPerClip(20);
			SetShootSpread(2);
			SetZoomFov(25);
			SetZoomFovMod(28);
			SetReloadTime(3);
			magazine_id = 112;
			mod_id = 111;
			SetKickUp(8);
			SetKickSide(2);
		}
		else if (name == "R_M4A1")
		{
			range = 500;
			SetDamage(26);
			fireRate = 0.09f;
			SetMaxAmmo(30);
			SetBulletsPerClip(30);
			SetShootSpread(4);
			SetZoomFov(25);
			SetZoomFovMod(28);
			SetReloadTime(3);
			magazine_id = 12;
			mod_id = 53;
			mod2_id = 104;
			SetKickUp(6);
			SetKickSide(2);
		}
		else if (name == "R_HKSL8")
		{
			range = 500;
			SetDamage(26);
			fireRate = 0.19f;
			SetMaxAmmo(20);
			SetBulletsPerClip(20);
			SetShootSpread(3);
			SetZoomFov(25);
			SetZoomFovMod(28);
			SetReloadTime(3);
			magazine_id = 82;
			mod_id = 84;
			mod2_id = 104;
			SetKickUp(8);
			SetKickSide(3);
		}
		else if (name == "R_MOSINA")
		{
			range = 500;
			SetDamage(35);
			fireRate = 1.2f;
			SetMaxAmmo(5);
			SetBulletsPerClip(5);
			SetShootSpread(1);
			SetZoomFov(25);
			SetZoomFovMod(26);
			SetReloadTime(2);
			magazine_id = 37;
			mod_id = 54;
			SetKickUp(14);
			SetKickSide(4);
		}
		else if (name == "R_DELISLE")
		{
			range = 500;
			SetDamage(23);
			fireRate = 1.2f;
			SetMaxAmmo(7);
			SetBulletsPerClip(7);
			SetShootSpread(2);
			SetZoomFov(25);
			SetZoomFovMod(26);
			SetReloadTime(4);
			magazine_id = 68;
			mod_id = 0;
			SetKickUp(8);
			SetKickSide(3);
		}
		else if (name == "R_TRG")
		{
			range = 500;
			SetDamage(40);
			fireRate = 1.25f;
			SetMaxAmmo(5);
			SetBulletsPerClip(5);
			SetShootSpread(1);
			SetZoomFov(25);
			SetZoomFovMod(25);
			SetReloadTime(3);
			magazine_id = 85;
			mod_id = 97;
			SetKickUp(7);
			SetKickSide(2);
		}
		else if (name == "R_SVD")
		{
			range = 500;
			SetDamage(35);
			fireRate = 0.65f;
			SetMaxAmmo(10);
			SetBulletsPerClip(10);
			SetShootSpread(1);
			SetZoomFov(25);
			SetZoomFovMod(26);
			SetReloadTime(3);
			magazine_id = 40;
			mod_id = 58;
			mod2_id = 104;
			SetKickUp(11);
			SetKickSide(3);
		}
		else if (name == "R_VSS")
		{
			range = 500;
			SetDamage(30);
			fireRate = 0.11f;
			SetMaxAmmo(10);
			SetBulletsPerClip(10);
			SetShootSpread(1);
			SetZoomFov(25);
			SetZoomFovMod(26);
			SetReloadTime(3);
			magazine_id = 74;
			mod_id = 58;
			SetKickUp(5);
			SetKickSide(1);
		}
		else if (name == "R_SHOTGUN")
		{
			// FireOneShot splits this damage over five pellets, so each pellet carries 50 / 5 =
			// 10.
			range = 120;
			SetDamage(50);
			fireRate = 0.75f;
			SetMaxAmmo(5);
			SetBulletsPerClip(5);
			SetShootSpread(3);
			SetZoomFov(25);
			SetZoomFovMod(30);
			SetReloadTime(1);
			magazine_id = 16;
			modflash_id = 67;
			SetKickUp(12);
			SetKickSide(3);
		}
		else if (name == "R_DOUBLESHOTGUN")
		{
			range = 120;
			SetDamage(50);
			fireRate = 0.25f;
			SetMaxAmmo(2);
			SetBulletsPerClip(2);
			SetShootSpread(3);
			SetZoomFov(25);
			SetZoomFovMod(30);
			SetReloadTime(3);
			magazine_id = 16;
			modflash_id = 67;
			SetKickUp(13);
			SetKickSide(3);
		}
		else if (name == "R_SAYGA12")
		{
			range = 120;
			SetDamage(50);
			fireRate = 0.24f;
			SetMaxAmmo(10);
			SetBulletsPerClip(10);
			SetShootSpread(3);
			SetZoomFov(25);
			SetZoomFovMod(28);
			SetReloadTime(4);
			magazine_id = 83;
			mod_id = 84;
			SetKickUp(11);
			SetKickSide(2);
		}
		// The zoom pair is settled here, after the name table, from the sight ids. mod_id picks
		// the modified field of view, and the first matching id wins. The plain zoom field of view
		// is 45 in this branch and 40 in the other. Example: mod_id 58 gives 20 here and 18 below.
		if (BaseLogic.OCULUS2)
		{
			weaponZoomZPosition = 0.05f;
			if (mod_id == 58)
			{
				SetZoomFovMod(20);
			}
			else if (mod_id == 53)
			{
				SetZoomFovMod(30);
			}
			else if (mod_id == 54 || mod_id == 111)
			{
				SetZoomFovMod(25);
			}
			else if (mod_id == 97)
			{
				SetZoomFovMod(18);
			}
			else if (mod_id == 84 || mod2_id == 84)
			{
				SetZoomFovMod(40);
			}
			else
			{
				SetZoomFovMod(40);
			}
			SetZoomFov(45);
		}
		else
		{
			if (mod_id == 58)
			{
				SetZoomFovMod(18);
			}
			else if (mod_id == 53)
			{
				SetZoomFovMod(30);
			}
			else if (mod_id == 54 || mod_id == 111)
			{
				SetZoomFovMod(22);
			}
			else if (mod_id == 97)
			{
				SetZoomFovMod(16);
			}
			else if (mod_id == 84 || mod2_id == 84)
			{
				SetZoomFovMod(38);
			}
			else
			{
				SetZoomFovMod(40);
			}
			SetZoomFov(40);
		}
		// Puts every weapon in whole-magazine reload mode, since bulletsToReloadReal now equals
		// bulletsPerClipReal.
		SetBulletsToReload(bulletsPerClipReal);
	}

	/// <summary>
	/// Turns off every renderer and GameObject in bullets when lenta is set; Reload and ReloadLenta
	/// bring them back.
	/// </summary>
	public void HideLenta()
	{
		if (lenta)
		{
			for (int i = 0; i < bullets.Length; i++)
			{
				bullets[i].enabled = false;
				bullets[i].gameObject.SetActive(false);
			}
		}
	}

	private void Start()
	{
        // The empty hand skips all transform, muzzle and animation setup. Update only touches
        // those members inside its !unarmed block.
        if (!unarmed)
        {
            myTransform = transform;
            mainCamTransform = BaseLogic._mainCamera.transform;
            // Only guns (meleeSwingDelay of 0) have a muzzle flash and light to hide at start.
            if (meleeSwingDelay == 0f)
            {
                muzzleFlash.GetComponent<Renderer>().enabled = false;
                if (muzzleLightObj)
                {
                    muzzleLightObj.GetComponent<Light>().enabled = false;
                }
            }
            muzzleFlashReduction = 12f;
            // A value of -1 lets the first Fire pass the fireRate gate right after load.
            shootStartTime = -1f;
            shotSpreadAmt = (float)shotSpreadReal / 200f;
            gunAngles = gunAnglesTarget;
            myTransform.localEulerAngles = gunAngles;
            GetComponent<Animation>()["RifleSprinting"].speed = -1.5f;
            if (PistolSprintAnim)
            {
                GetComponent<Animation>()["PistolSprinting"].speed = -1.5f;
            }
            weaponMesh.GetComponent<Animation>()["Fire"].speed = fireAnimSpeed;
            weaponMesh.GetComponent<Animation>()["Reload"].speed = reloadAnimSpeed;
            // Keeps the step size between 0 and the clip size.
            SetBulletsToReload(Mathf.Clamp(bulletsToReloadReal, 0, bulletsPerClipReal));
        }
        // The empty hand and melee tools cannot zoom.
        if (unarmed || meleeSwingDelay > 0f)
        {
            canZoom = false;
        }
        // Melee tools get a full 999-round clip so that Fire's bulletsLeftReal > 0 gate passes.
        // The melee path in FireOneShot never decrements it.
        if (meleeSwingDelay > 0f)
        {
            SetBulletsLeft(bulletsPerClipReal);
        }
	}

	private void OnEnable()
	{
		if (!unarmed)
		{
			// Runs each time the weapon object is activated with haveWeapon at 1. Names in the
			// first list apply 200 damage to the player when both clothing values are 0. Names not
			// in that list but in the second list call BaseLogic.SetBan and BaseLogic.Banz with a
			// fixed code and return before the switch-in setup. Names in both lists take only the
			// first branch.
			if (haveWeapon == 1)
			{
				if (name == "R_M4A1" || name == "R_AK74" || name == "R_BIZON" || name == "R_HK" || name == "R_FNFAL" || name == "R_SVD" || name == "R_HKSL8" || name == "R_SAYGA12" || name == "R_SKS" || name == "R_MAS56")
				{
					if (BaseLogic._ClothPants == 0 && BaseLogic._ClothShirt == 0)
					{
						BaseLogic._player.SendMessage("ApplyDamage", 200);
					}
				}
				else
				{
					if (name == "R_HKSL8" || name == "R_HK" || name == "R_M4A1" || name == "R_PECHENEG" || name == "R_RPK74" || name == "R_TRG" || name == "R_MK14" || name == "R_SVU" || name == "R_AEK999" || name == "R_M16A1" || name == "R_PKM")
					{
						BaseLogic.SetBan(12345);
						BaseLogic.Banz();
						return;
					}
					// For this name, MOD is shown only where LOCATION_ID is 200 or more, so MOD
					// must be assigned on it.
					if (name == "M_FAKEL")
					{
						if (BaseLogic.LOCATION_ID >= 200)
						{
							MOD.SetActive(true);
							MOD_ACTIVE = true;
						}
						else
						{
							MOD.SetActive(false);
							MOD_ACTIVE = false;
						}
					}
				}
			}
			// Switch-in setup. It is skipped during the first 2 s after a level loads, and
			// whenever the object is enabled without a weapon switch in progress.
			if (Time.timeSinceLevelLoad > 2f && PlayerWeaponsComponent.switching)
			{
				CleaningGun();
				// A reload still running from the previous activation is dropped without moving
				// any rounds.
				StopCoroutine("Reload");
				IronsightsComponent.reloading = false;
				otherfx.volume = 1f;
				otherfx.pitch = 1f * Time.timeScale;
				otherfx.clip = readySnd;
				// PlayOneShot's scale is divided by the volume just set to 1, so the ready sound
				// plays at 0.7.
				otherfx.PlayOneShot(otherfx.clip, 0.7f / otherfx.volume);
				// Backdates by one frame. Fire and the automatic reload wait until startTime +
				// readyTime.
				startTime = Time.time - Time.deltaTime;
				myTransform = transform;
				gunAngles = gunAnglesTarget;
				myTransform.localEulerAngles = gunAngles;
				// Encodes the attachments for BaseLogic: 1 for MOD only, 2 for silencer only, 3
				// for both, 0 for neither.
				if (MOD_ACTIVE && !MOD_SIL_ACTIVE)
				{
					BaseLogic._weaponMod1 = 1;
				}
				else if (!MOD_ACTIVE && MOD_SIL_ACTIVE)
				{
					BaseLogic._weaponMod1 = 2;
				}
				else if (MOD_ACTIVE && MOD_SIL_ACTIVE)
				{
					BaseLogic._weaponMod1 = 3;
				}
				else
				{
					BaseLogic._weaponMod1 = 0;
				}
				BaseLogic.SetWeaponSlot1(weaponNumber);
			}
		}
	}

	/// <summary>
	/// Each Set method writes the plain value and its times-471 partner together. Always write the
	/// pairs through these so that Update's check holds. Example: SetReloadTime(3) stores 3 and
	/// 1413.
	/// </summary>
	public void SetReloadTime(int hw)
	{
		reloadTime = hw;
		reloadTimeProtected = hw * 471;
	}

	public void SetKickUp(int hw)
	{
		kickUpReal = hw;
		kickUpProtected = hw * 471;
	}

	public void SetKickSide(int hw)
	{
		kickSideReal = hw;
		kickSideProtected = hw * 471;
	}

	public void SetMaxAmmo(int hw)
	{
		maxAmmoReal = hw;
		maxAmmoProtected = hw * 471;
	}

	public void SetShootSpread(int hw)
	{
		shotSpreadReal = hw;
		shotSpreadProtected = hw * 471;
	}

	public void SetBulletsPerClip(int hw)
	{
		bulletsPerClipReal = hw;
		bulletsPerClipProtected = hw * 471;
	}

	public void SetZoomFov(int hw)
	{
		zoomFOVReal = hw;
		zoomFOVProtected = hw * 471;
	}

	public void SetZoomFovMod(int hw)
	{
		zoomFOV_modReal = hw;
		zoomFOV_modProtected = hw * 471;
	}

	public void SetDamage(int hw)
	{
		damageReal = hw;
		damageProtected = hw * 471;
	}

	/// <summary>
	/// Here the partner field is oldhaveWeapon.
	/// </summary>
	public void SetHaveWeapon(int hw)
	{
		haveWeapon = hw;
		oldhaveWeapon = hw * 471;
	}

	public void SetBulletsLeft(int hw)
	{
		bulletsLeftReal = hw;
		bulletsLeftProtected = hw * 471;
	}

	public void SetAmmo(int hw)
	{
		ammoReal = hw;
		ammoProtected = hw * 471;
	}

	public void SetBulletsToReload(int hw)
	{
		bulletsToReloadReal = hw;
		bulletsToReloadProtected = hw * 471;
	}

	public void SetBulletsReloaded(int hw)
	{
		bulletsReloadedReal = hw;
		bulletsReloadedProtected = hw * 471;
	}

	/// <summary>
	/// Called by every failed pair check in Update. It calls BaseLogic.SetBan with 9999, sends
	/// SaveHero to the player object, and leaves the Photon room when in one.
	/// </summary>
	private void Banz()
	{
		BaseLogic.SetBan(9999);
		BaseLogic._player.SendMessage("SaveHero");
		if (PhotonNetwork.room != null)
		{
			PhotonNetwork.LeaveRoom();
		}
	}

	private void Update()
	{

		// The pair checks run before anything reads the stats this frame. Each resets its pair
		// through the setter, so the next frame passes again. Fallbacks: reload time 999, kicks
		// 99, spread 15, everything else 0.
		if (bulletsReloadedReal != bulletsReloadedProtected / 471)
		{
			SetBulletsReloaded(0);
			Banz();
		}
		if (bulletsToReloadReal != bulletsToReloadProtected / 471)
		{
			SetBulletsToReload(0);
			Banz();
		}
		if (reloadTime != reloadTimeProtected / 471)
		{
			SetReloadTime(999);
			
			Banz();
		}
		if (damageReal != damageProtected / 471)
		{
			SetDamage(0);
			Banz();
		}
		if (kickUpReal != kickUpProtected / 471)
		{
			SetKickUp(99);
			Banz();
		}
		if (kickSideReal != kickSideProtected / 471)
		{
			SetKickSide(99);
			Banz();
		}
		if (maxAmmoReal != maxAmmoProtected / 471)
		{
			SetMaxAmmo(0);
			Banz();
		}
		if (shotSpreadReal != shotSpreadProtected / 471)
		{
			SetShootSpread(15);
			Banz();
		}
		if (bulletsPerClipReal != bulletsPerClipProtected / 471)
		{
			SetBulletsPerClip(0);
			Banz();
		}
		if (zoomFOVReal != zoomFOVProtected / 471)
		{
			SetZoomFov(0);
			Banz();
		}
		if (zoomFOV_modReal != zoomFOV_modProtected / 471)
		{
			SetZoomFovMod(0);
			Banz();
		}
		if (haveWeapon != oldhaveWeapon / 471)
		{
			SetHaveWeapon(0);
			Banz();
		}
		if (bulletsLeftReal != bulletsLeftProtected / 471)
		{
			SetBulletsLeft(0);
			Banz();
		}
		if (ammoReal != ammoProtected / 471)
		{
			SetAmmo(0);
			Banz();
		}
		// Movement input is sampled once per frame here and reused by the sprint tests below.
		horizontal = FPSWalkerComponent.inputX;
		vertical = FPSWalkerComponent.inputY;
		if (!unarmed)
		{
			// The sprint, reload, key and smoke logic below stops while the static hit points are
			// 0 or less. The sprint animation, flash fade, firing input and gun easing after this
			// block still run.
			if (FPSPlayer.hitPointsReal > 0)
			{
				if (reloadLastStartTime + reloadLastTime > Time.time)
				{
					lastReload = true;
				}
				else
				{
					lastReload = false;
				}
				// Enters the cancel branch in two cases. The first is sprinting with movement
				// input, not just pressing fire, not in the last-reload window, and not cancelled.
				// The second is pressing fire during a stepped reload that has loaded at least
				// twice the step size. Example: with a step of 1 and 2 rounds loaded, pressing
				// fire stops the reload so the shot can go.
				if ((FPSWalkerComponent.sprintActive && !Input.GetKeyDown(FPSPlayerComponent.fire) && !lastReload && !FPSWalkerComponent.cancelSprint && (Mathf.Abs(horizontal) > 0f || Mathf.Abs(vertical) > 0f)) || (Input.GetKeyDown(FPSPlayerComponent.fire) && bulletsToReloadReal != bulletsPerClipReal && IronsightsComponent.reloading && (float)bulletsReloadedReal >= (float)bulletsToReloadReal * 2f))
				{
					if (IronsightsComponent.reloading)
					{
						IronsightsComponent.reloading = false;
						StopCoroutine("Reload");
						if (bulletsToReloadReal != bulletsPerClipReal)
						{
							SetBulletsReloaded(0);
						}
						// Jumps every camera reload and switch animation to its end, so the view
						// stops with the reload.
						BaseLogic._mainCamera.GetComponent<Animation>()["CameraReloadMP5"].normalizedTime = 1f;
						BaseLogic._mainCamera.GetComponent<Animation>()["CameraReloadAK47"].normalizedTime = 1f;
						BaseLogic._mainCamera.GetComponent<Animation>()["CameraReloadPistol"].normalizedTime = 1f;
						BaseLogic._mainCamera.GetComponent<Animation>()["CameraReloadSingle"].normalizedTime = 1f;
						BaseLogic._mainCamera.GetComponent<Animation>()["CameraSwitch"].normalizedTime = 1f;
						// An interrupted magazine reload that is past half its time completes at
						// once. Example: with reloadTime 3, that is after 1.5 s. A 30-round clip
						// with 4 left and 40 in reserve needs 26, ending at 30 loaded and 14 in
						// reserve.
						if (bulletsToReloadReal == bulletsPerClipReal && reloadStartTime + reloadTime / 2f < Time.time && !sprintReloadState)
						{
							bulletsNeeded = bulletsPerClipReal - bulletsLeftReal;
							if (ammoReal >= bulletsNeeded)
							{
								SetBulletsLeft(bulletsPerClipReal);
								SetAmmo(ammoReal - bulletsNeeded);
							}
							else
							{
								SetBulletsLeft(bulletsLeftReal + ammoReal);
								SetAmmo(0);
							}
							sprintReloadState = true;
						}
						else
						{
							// Earlier interrupts add no rounds. A magazine reload plays its Reload
							// clip backwards at 1.5 times speed.
							otherfx.clip = null;
							if (bulletsToReloadReal == bulletsPerClipReal)
							{
								weaponMesh.GetComponent<Animation>()["Reload"].speed = -reloadAnimSpeed * 1.5f;
								weaponMesh.GetComponent<Animation>().Play("Reload", PlayMode.StopAll);
							}
						}
					}
				}
				else if (bulletsLeftReal <= 0 && shootStartTime + fireRate < Time.time && canShoot && ammoReal > 0 && !IronsightsComponent.reloading && !PlayerWeaponsComponent.switching && startTime + readyTime < Time.time)
				{
					// Automatic reload once the clip is empty, the last shot's fireRate has
					// passed, and the weapon is ready, not switching and not reloading. It needs
					// reserve ammo, which ReloadGun fills from the inventory.
					StartCoroutine("Reload");
					if (bulletsToReloadReal == bulletsPerClipReal)
					{
						weaponMesh.GetComponent<Animation>()["Reload"].speed = reloadAnimSpeed;
					}
				}
				if (Input.GetKeyDown(FPSPlayerComponent.reload))
				{
					ReloadGun();
				}
				if (!FPSWalkerComponent.hideWeapon)
				{
					IronsightsComponent.climbMove = 0f;
					// Any of these means the player is out of the sprint pose: the gun can fire,
					// and recoveryTime marks when sprint ended, once per transition.
					if (!FPSWalkerComponent.sprintActive || FPSWalkerComponent.crouched || (FPSPlayerComponent.zoomed && meleeSwingDelay == 0f) || (Mathf.Abs(horizontal) > 0f && Mathf.Abs(vertical) < 1f) || FPSWalkerComponent.cancelSprint || (FPSWalkerComponent.groundedProtected == 0 && FPSWalkerComponent.jumping) || FPSWalkerComponent.fallingDistance > 0.75f || Input.GetKey(FPSPlayerComponent.fire))
					{
						if (!sprintState)
						{
							recoveryTime = Time.time;
							sprintState = true;
						}
						canShoot = true;
						sprintReloadState = false;
					}
					else if ((!FPSPlayerComponent.useAxisInput && (Input.GetKey(FPSPlayerComponent.moveForward) || Input.GetKey(FPSPlayerComponent.moveBack))) || (FPSPlayerComponent.useAxisInput && Mathf.Abs(FPSWalkerComponent.inputY) > 0.1f))
					{
						// Moving forward or back while sprinting blocks firing, except for a
						// zoomed gun that is not reloading.
						sprintState = false;
						if (IronsightsComponent.reloading)
						{
							canShoot = false;
						}
						else if (FPSPlayerComponent.zoomed && meleeSwingDelay == 0f)
						{
							canShoot = true;
						}
						else
						{
							canShoot = false;
						}
					}
					else
					{
						if (!sprintState)
						{
							recoveryTime = Time.time;
							sprintState = true;
						}
						canShoot = true;
					}
				}
				else if (!FPSWalkerComponent.lowerGunForClimb)
				{
					// A weapon hidden for any reason other than climbing counts as out of the
					// sprint pose and may fire.
					if (!sprintState)
					{
						recoveryTime = Time.time;
						sprintState = true;
					}
					canShoot = true;
				}
				else
				{
					// While lowered for climbing, a gun drops 0.15 and a melee tool 0.3 through
					// Ironsights, and firing stops.
					if (meleeSwingDelay == 0f)
					{
						IronsightsComponent.climbMove = -0.15f;
					}
					else
					{
						IronsightsComponent.climbMove = -0.3f;
					}
					canShoot = false;
					sprintState = false;
				}
				if (Input.GetKey(FPSPlayerComponent.fire))
				{
					// Plays the empty click once per press when both clip and reserve are empty.
					// The sprint clip must also be less than 35% through, meaning the weapon is
					// mostly raised.
					if (cantFireState && canShoot && bulletsLeftReal <= 0 && ammoReal <= 0 && ((!PistolSprintAnim && GetComponent<Animation>()["RifleSprinting"].normalizedTime < 0.35f) || (PistolSprintAnim && GetComponent<Animation>()["PistolSprinting"].normalizedTime < 0.35f)))
					{
						otherfx.volume = 1f;
						otherfx.pitch = 1f;
						otherfx.clip = noammoSnd;
						otherfx.PlayOneShot(otherfx.clip, 0.5f / otherfx.volume);
						shooting = false;
						cantFireState = false;
					}
				}
				else
				{
					cantFireState = true;
					waterFireState = false;
				}
				if (Input.GetKey(FPSPlayerComponent.fireMode))
				{
					// The fire-mode key toggles semiAuto once per press, only for selectable
					// weapons, not while reloading and not deep in the sprint pose. The no-ammo
					// clip is reused as the switch click.
					if (fireModeState && canShoot && !IronsightsComponent.reloading && ((!PistolSprintAnim && GetComponent<Animation>()["RifleSprinting"].normalizedTime < 0.35f) || (PistolSprintAnim && GetComponent<Animation>()["PistolSprinting"].normalizedTime < 0.35f)))
					{
						if (fireModeSelectable && semiAuto)
						{
							semiAuto = false;
							fireModeState = false;
							muzzleFlashReduction = 11f;
							otherfx.volume = 1f;
							otherfx.pitch = 1f;
							otherfx.clip = noammoSnd;
							otherfx.PlayOneShot(otherfx.clip, 1f / otherfx.volume);
						}
						else if (fireModeSelectable && !semiAuto)
						{
							semiAuto = true;
							fireModeState = false;
							muzzleFlashReduction = 11f;
							otherfx.volume = 1f;
							otherfx.pitch = 1f;
							otherfx.clip = noammoSnd;
							otherfx.PlayOneShot(otherfx.clip, 1f / otherfx.volume);
						}
					}
				}
				else
				{
					fireModeState = true;
				}
				if (barrelSmokePos)
				{
					// Barrel smoke shows for 0.25 s after a shot once the burst has reached
					// barrelSmokeShots. It only emits while the trigger is released, while
					// reloading, or between shots. Past that window the burst count resets.
					if (shootStartTime + 0.25f > Time.time)
					{
						if (barrelSmokeParticles && bulletsJustFired >= barrelSmokeShots && (!Input.GetKey(FPSPlayerComponent.fire) || IronsightsComponent.reloading || (shootStartTime + fireRate < Time.time && Input.GetKey(FPSPlayerComponent.fire))))
						{
							barrelSmokeParticles.transform.position = barrelSmokePos.position;
							barrelSmokeParticles.Emit();
						}
					}
					else
					{
						bulletsJustFired = 0;
					}
				}
			}
			// Leaving the sprint pose clamps the sprint clip to its end and plays it backwards:
			// speed -2 for rifles, -4 for pistols. sprintAnimState makes each transition start the
			// clip only once. sprintSwitchTime tells PlayerWeapons when the change happened.
			if (canShoot || FPSWalkerComponent.hideWeapon || FPSWalkerComponent.crouched || IronsightsComponent.reloading || FPSWalkerComponent.cancelSprint)
			{
				if (sprintAnimState)
				{
					PlayerWeaponsComponent.sprintSwitchTime = Time.time;
					if (!PistolSprintAnim)
					{
						if (GetComponent<Animation>()["RifleSprinting"].normalizedTime > 1f)
						{
							GetComponent<Animation>()["RifleSprinting"].normalizedTime = 1f;
						}
						GetComponent<Animation>()["RifleSprinting"].speed = -2f;
						GetComponent<Animation>().CrossFade("RifleSprinting", 0.35f, PlayMode.StopAll);
					}
					else
					{
						if (GetComponent<Animation>()["PistolSprinting"].normalizedTime > 1f)
						{
							GetComponent<Animation>()["PistolSprinting"].normalizedTime = 1f;
						}
						GetComponent<Animation>()["PistolSprinting"].speed = -4f;
						GetComponent<Animation>().CrossFade("PistolSprinting", 0.35f, PlayMode.StopAll);
					}
					sprintAnimState = false;
				}
			}
			else if (!sprintAnimState)
			{
				// Entering the sprint pose is the mirror case: the clip is clamped to 0 and played
				// forward.
				PlayerWeaponsComponent.sprintSwitchTime = Time.time;
				if (!PistolSprintAnim)
				{
					if (GetComponent<Animation>()["RifleSprinting"].normalizedTime < 0f)
					{
						GetComponent<Animation>()["RifleSprinting"].normalizedTime = 0f;
					}
					GetComponent<Animation>()["RifleSprinting"].speed = 2f;
					GetComponent<Animation>().CrossFade("RifleSprinting", 0.35f, PlayMode.StopAll);
				}
				else
				{
					if (GetComponent<Animation>()["PistolSprinting"].normalizedTime < 0f)
					{
						GetComponent<Animation>()["PistolSprinting"].normalizedTime = 0f;
					}
					GetComponent<Animation>()["PistolSprinting"].speed = 4f;
					GetComponent<Animation>().CrossFade("PistolSprinting", 0.35f, PlayMode.StopAll);
				}
				sprintAnimState = true;
				if (PlayerWeaponsComponent.switching && IronsightsComponent.reloading)
				{
					weaponMesh.GetComponent<Animation>().Play("Reload", PlayMode.StopAll);
				}
			}
			if (muzzleFlash && muzzleFlash.GetComponent<Renderer>().enabled)
			{
				// Hides the flash once the alpha timer set by MuzzFlash has run out.
				if (muzzleFlashColor.a > 0f)
				{
					muzzleFlashColor.a -= muzzleFlashReduction * Time.deltaTime;
				}
				else
				{
					muzzleFlash.GetComponent<Renderer>().enabled = false;
				}
			}
			if (muzzleLightObj && muzzleLightObj.GetComponent<Light>().enabled)
			{
				// The light stays at full intensity for muzzleLightDelay after the shot, then
				// fades at muzzleLightReduction per second. With 2, 0.1 and 100 it is gone about
				// 0.12 s after the shot.
				if (muzzleLightObj.GetComponent<Light>().intensity > 0f)
				{
					if (shootStartTime + muzzleLightDelay < Time.time)
					{
						muzzleLightObj.GetComponent<Light>().intensity -= muzzleLightReduction * Time.deltaTime;
					}
				}
				else
				{
					muzzleLightObj.GetComponent<Light>().enabled = false;
				}
			}
			// Semi-automatic weapons fire once per press through semiState. Automatic weapons call
			// Fire every frame and rely on its fireRate gate for the rate.
			if (Input.GetKey(FPSPlayerComponent.fire) && !waterFireState)
			{
				if (semiAuto)
				{
					if (!semiState)
					{
						Fire();
						semiState = true;
					}
				}
				else
				{
					Fire();
				}
			}
			else
			{
				semiState = false;
				if (!semiAuto)
				{
					bulletsJustFired = 0;
				}
			}
			// shooting stays true for fireRate seconds after the last shot.
			if (shootStartTime + fireRate < Time.time)
			{
				shooting = false;
			}
			// Eases each angle with a 0.14 s smoothing time and no speed cap, using
			// smoothDeltaTime.
			gunAngles.x = Mathf.SmoothDampAngle(gunAngles.x, gunAnglesTarget.x, ref gunAngleVel.x, 0.14f, float.PositiveInfinity, Time.smoothDeltaTime);
			gunAngles.y = Mathf.SmoothDampAngle(gunAngles.y, gunAnglesTarget.y, ref gunAngleVel.y, 0.14f, float.PositiveInfinity, Time.smoothDeltaTime);
			gunAngles.z = Mathf.SmoothDampAngle(gunAngles.z, gunAnglesTarget.z, ref gunAngleVel.z, 0.14f, float.PositiveInfinity, Time.smoothDeltaTime);
			myTransform.localEulerAngles = gunAngles;
		}
	}

	/// <summary>
	/// Shows the flash with a random roll and restarts its alpha timer at 0.2. The light turns on
	/// only when the player is not holding breath.
	/// </summary>
	private void MuzzFlash()
	{
		FPSRigidBodyWalker walker = playerObj.GetComponent<FPSRigidBodyWalker>();
		if (muzzleFlash)
		{
			if (!walker.holdingBreath && muzzleLightObj)
			{
				muzzleLightObj.GetComponent<Light>().enabled = true;
				muzzleLightObj.GetComponent<Light>().intensity = 2f;
			}
			muzzleFlash.localRotation = Quaternion.AngleAxis(UnityEngine.Random.value * 360f, Vector3.forward);
			muzzleFlash.GetComponent<Renderer>().enabled = true;
			muzzleFlashColor.a = 0.2f;
		}
	}

	/// <summary>
	/// shellEjectDelay is read before the first yield, so a caller may change it right after
	/// StartCoroutine returns, as Reload does. The eject direction in gun space is 0.7–1.1 times
	/// shellSide, 0.6–1.1 times shellUp and 0.4–0.6 times shellForward. Example: shellUp 0.75 gives
	/// 0.45–0.825.
	/// </summary>
	private IEnumerator SpawnShell()
	{
		if (shellEjectDelay > 0f)
		{
			yield return new WaitForSeconds(shellEjectDelay);
		}
		GameObject shell = UnityEngine.Object.Instantiate(shellPrefabRB, shellEjectPosition.position, shellEjectPosition.transform.rotation) as GameObject;
		GameObject shellMesh = UnityEngine.Object.Instantiate(shellPrefabMesh, shellEjectPosition.position, shellEjectPosition.transform.rotation) as GameObject;
		shellMesh.transform.localScale = shellScale;
		shellEjectDirection = new Vector3(shellSide * 0.7f + shellSide * 0.4f * UnityEngine.Random.value, shellUp * 0.6f + shellUp * 0.5f * UnityEngine.Random.value, shellForward * 0.4f + shellForward * 0.2f * UnityEngine.Random.value);
		if (shell.GetComponent<Rigidbody>())
		{
			shell.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(shellEjectDirection) * shellForce, ForceMode.Impulse);
		}
		// shellPrefabRB must carry a ShellEjection component. Its Rigidbody is optional; without
		// one, no impulse is applied.
		ShellEjection shellEjection = shell.GetComponent<ShellEjection>();
		shellEjection.playerObj = playerObj;
		shellEjection.lerpShell = shellMesh.transform;
		shellEjection.gunObj = transform.gameObject;
	}

	/// <summary>
	/// Checks run cheapest first: clip, semi press, last-reload window and BaseLogic._control, then
	/// the fireRate gate. After those come the jam roll, underwater, reload state, canShoot and
	/// switching, sprint recovery and ready time.
	/// </summary>
	private void Fire()
	{
		if (bulletsLeftReal <= 0 || (semiAuto && semiState) || lastReload || !BaseLogic._control)
		{
			return;
		}
		if (shootStartTime + fireRate > Time.time)
		{
			return;
		}
		FPSRigidBodyWalker walker = playerObj.GetComponent<FPSRigidBodyWalker>();
		PlayerWeapons weapons = weaponObj.GetComponent<PlayerWeapons>();
		Ironsights ironsights = playerObj.GetComponent<Ironsights>();
		// For guns only, the wear value is compared with a random integer from 0 to 1099. A jam
		// clicks and counts as a shot for fireRate without using a round. At the default 1500 it
		// never jams. At 1000, draws 1001 to 1099 beat it, about 9%.
		if (_weaponRepair < UnityEngine.Random.Range(0, 1100) && meleeSwingDelay == 0f)
		{
			AudioSource[] weaponSources = weaponObj.GetComponents<AudioSource>();
			AudioSource clickSource = weaponSources[1];
			clickSource.volume = 1f;
			clickSource.pitch = 1f;
			clickSource.clip = noammoSnd;
			clickSource.PlayOneShot(clickSource.clip, 0.5f / clickSource.volume);
			shootStartTime = Time.time;
			return;
		}
		// Underwater with a weapon that cannot fire there, or lowered for swimming, it clicks once
		// per press. It also sets waterFireState, so Update stops calling Fire until release.
		if (walker.holdingBreath && (!fireableUnderwater || walker.lowerGunForSwim))
		{
			if (cantFireState)
			{
				AudioSource[] weaponSources = weaponObj.GetComponents<AudioSource>();
				AudioSource clickSource = weaponSources[1];
				clickSource.volume = 1f;
				clickSource.pitch = 1f;
				clickSource.clip = noammoSnd;
				clickSource.PlayOneShot(clickSource.clip, 0.5f / clickSource.volume);
				cantFireState = false;
				waterFireState = true;
			}
		}
		else if ((bulletsToReloadReal == bulletsPerClipReal && !ironsights.reloading) || (!ironsights.reloading && bulletsToReloadReal != bulletsPerClipReal && bulletsLeftReal > 0) || (ironsights.reloading && bulletsToReloadReal != bulletsPerClipReal && (float)bulletsLeftReal >= (float)bulletsToReloadReal * 2f && reloadEndTime + (float)reloadTime < Time.time))
		{
			// Reached in three states: a magazine weapon not reloading; a stepped weapon not
			// reloading with rounds in the clip; or mid stepped reload, once the clip holds twice
			// the step size and reloadTime has passed since the last step.
			if (!canShoot || weapons.switching)
			{
				return;
			}
			if (!PistolSprintAnim)
			{
				recoveryTimeAmt = 0.4f;
			}
			else
			{
				recoveryTimeAmt = 0.2f;
			}
			// Firing resets the stepped-reload count, so the next fire interrupt needs a fresh
			// double step.
			if (bulletsToReloadReal != bulletsPerClipReal)
			{
				SetBulletsReloaded(0);
			}
			// The shot goes only after recoveryTimeAmt since leaving sprint and readyTime since
			// switch-in. Otherwise nothing happens, and Update tries again next frame.
			if (recoveryTime + recoveryTimeAmt < Time.time && startTime + readyTime < Time.time)
			{
				// The gun path of FireOneShot has no yield, so it finishes inside this call and
				// bulletsLeftReal is already decremented below.
				StartCoroutine("FireOneShot");
				StopCoroutine("Reload");
				ironsights.reloading = false;
				otherfx.clip = null;
				if (meleeSwingDelay == 0f)
				{
					// The flash shows unless a silencer is active, with mod_id 107 treated as
					// unsilenced. FireOneShot picks the sound by the same test.
					if (!MOD_SIL_ACTIVE || mod_id == 107)
					{
						MuzzFlash();
					}
					StartCoroutine("SpawnShell");
					bulletsJustFired++;
					// Hides the round at the new count. Example: a full 100-round belt drops to
					// 99, so bullets[99] is hidden.
					if (lenta && bullets.Length > bulletsLeftReal)
					{
						bullets[bulletsLeftReal].enabled = false;
					}
				}
				// Stamped a twentieth of a frame early. The fireRate gates in Fire and Update
				// measure from this value.
				shootStartTime = Time.time - Time.deltaTime / 20f;
				shooting = true;
			}
		}
	}

	/// <summary>
	/// Plays the shot sound, then either fires a gun or swings a melee tool. A gun shot covers
	/// animation, kick, one round, wear and tracers. A swing alternates sides, waits
	/// meleeSwingDelay, then starts MeleeAttack.
	/// </summary>
	private IEnumerator FireOneShot()
	{
		if (canShoot)
		{
			AudioSource[] aSources = weaponObj.GetComponents<AudioSource>();
			AudioSource firefx = aSources[0];
			if (MOD_SIL_ACTIVE && mod_id != 107)
			{
				firefx.clip = fireSnd2;
			}
			else
			{
				firefx.clip = fireSnd;
			}
			// Pitch varies between 0.96 and 1.0 and is scaled by timeScale, so slow motion lowers
			// it.
			firefx.pitch = UnityEngine.Random.Range(0.96f * Time.timeScale, 1f * Time.timeScale);
			firefx.PlayOneShot(firefx.clip, 0.4f / firefx.volume);
			hitCount = 0;
			if (meleeSwingDelay == 0f)
			{
				weaponMesh.GetComponent<Animation>().Rewind("Fire");
				weaponMesh.GetComponent<Animation>()["Fire"].speed = fireAnimSpeed;
				weaponMesh.GetComponent<Animation>().Play("Fire", PlayMode.StopAll);
				WeaponKick();
				SetBulletsLeft(bulletsLeftReal - 1);
				// Wear per shot by clip size: 2 for 30 or more rounds, 5 for 15–29, 10 for 2–14,
				// none for single-round clips. Example: a 7-round clip starting at 1500 drops
				// below 1000 on the 51st shot (1500 − 510 = 990), which switches the texture.
				if (bulletsPerClipReal >= 30)
				{
					_weaponRepair -= 2;
				}
				else if (bulletsPerClipReal >= 15)
				{
					_weaponRepair -= 5;
				}
				else if (bulletsPerClipReal >= 2)
				{
					_weaponRepair -= 10;
				}
				CleaningGun();
			}
			else
			{
				// swingSide flips each swing, alternating right and left camera and weapon clips.
				if (swingSide)
				{
					BaseLogic._mainCamera.GetComponent<Animation>().Rewind("CameraMeleeSwingRight");
					BaseLogic._mainCamera.GetComponent<Animation>()["CameraMeleeSwingRight"].speed = 1.7f;
					BaseLogic._mainCamera.GetComponent<Animation>().CrossFade("CameraMeleeSwingRight", 0.35f, PlayMode.StopAll);
					weaponMesh.GetComponent<Animation>().Rewind("MeleeSwingRight");
					weaponMesh.GetComponent<Animation>()["MeleeSwingRight"].speed = fireAnimSpeed;
					weaponMesh.GetComponent<Animation>().CrossFade("MeleeSwingRight", 0.1f, PlayMode.StopAll);
					swingSide = false;
				}
				else
				{
					BaseLogic._mainCamera.GetComponent<Animation>().Rewind("CameraMeleeSwingLeft");
					BaseLogic._mainCamera.GetComponent<Animation>()["CameraMeleeSwingLeft"].speed = 1.6f;
					BaseLogic._mainCamera.GetComponent<Animation>().CrossFade("CameraMeleeSwingLeft", 0.35f, PlayMode.StopAll);
					weaponMesh.GetComponent<Animation>().Rewind("MeleeSwingLeft");
					weaponMesh.GetComponent<Animation>()["MeleeSwingLeft"].speed = fireAnimSpeed;
					weaponMesh.GetComponent<Animation>().CrossFade("MeleeSwingLeft", 0.1f, PlayMode.StopAll);
					swingSide = true;
				}
				yield return new WaitForSeconds(meleeSwingDelay);
			}
			if (meleeSwingDelay == 0f)
			{
				UnityEngine.Object.Instantiate(SmokeEffect, muzzleFlash.transform.position, muzzleFlash.transform.rotation);
				// Spread scale starts at 40, divided by 3 when zoomed and by 1.5 when crouched.
				// Each tracer gets a random pitch and yaw within ±shotSpreadReal/200 × scale
				// degrees. Example: spread 3 gives ±0.6° standing, and ±0.13° zoomed and crouched.
				float spreadFireReal = 40f;
				if (FPSPlayerComponent.zoomed)
				{
					spreadFireReal /= 3f;
				}
				if (FPSWalkerComponent.crouched)
				{
					spreadFireReal /= 1.5f;
				}
				// These three names fire five pellets of a fifth of the damage each. Other clients
				// receive only the last pellet's rotation.
				if (name == "R_SHOTGUN" || name == "R_DOUBLESHOTGUN" || name == "R_SAYGA12")
				{
					Quaternion _bulletRot = Quaternion.identity;
					for (int i = 0; i < 5; i++)
					{
						// Tracers start 0.35 behind the muzzle flash along its back axis. After
						// the spread they are tilted 0.5° up.
						GameObject bullet = UnityEngine.Object.Instantiate(TRACER, muzzleFlash.transform.position + muzzleFlash.transform.TransformDirection(Vector3.back) * 0.35f, muzzleFlash.transform.rotation) as GameObject;
						bullet.GetComponent<Ballistic>().weaponObj = weaponObj;
						bullet.GetComponent<Ballistic>().SetDamage(damageReal / 5);
						bullet.GetComponent<Ballistic>().bulletSpeed = 10f;
						bullet.transform.eulerAngles = new Vector3(bullet.transform.eulerAngles.x + UnityEngine.Random.Range((0f - (float)shotSpreadReal / 200f) * spreadFireReal, (float)shotSpreadReal / 200f * spreadFireReal), bullet.transform.eulerAngles.y + UnityEngine.Random.Range((0f - (float)shotSpreadReal / 200f) * spreadFireReal, (float)shotSpreadReal / 200f * spreadFireReal), 0f);
						_bulletRot = bullet.transform.rotation;
						bullet.transform.localScale = new Vector3(0.4f, 0.4f, 40f);
						bullet.transform.Rotate(-0.5f, 0f, 0f);
					}
					if (Network.PLAYER)
					{
						Network.PLAYER.GetComponent<PhotonView>().RPC("FireEffect", PhotonTargets.Others, _bulletRot);
					}
				}
				else
				{
					GameObject bullet = UnityEngine.Object.Instantiate(TRACER, muzzleFlash.transform.position + muzzleFlash.transform.TransformDirection(Vector3.back) * 0.35f, muzzleFlash.transform.rotation) as GameObject;
					bullet.GetComponent<Ballistic>().weaponObj = weaponObj;
					bullet.GetComponent<Ballistic>().SetDamage(damageReal);
					bullet.transform.eulerAngles = new Vector3(bullet.transform.eulerAngles.x + UnityEngine.Random.Range((0f - (float)shotSpreadReal / 200f) * spreadFireReal, (float)shotSpreadReal / 200f * spreadFireReal), bullet.transform.eulerAngles.y + UnityEngine.Random.Range((0f - (float)shotSpreadReal / 200f) * spreadFireReal, (float)shotSpreadReal / 200f * spreadFireReal), 0f);
					if (name == "R_PECHENEG" || name == "R_RPK74" || name == "R_MOSINA" || name == "R_SVD" || name == "R_HK" || name == "R_FNFAL")
					{
						bullet.transform.localScale = new Vector3(1.2f, 1.2f, 50f);
					}
					else
					{
						bullet.transform.localScale = new Vector3(1f, 1f, 30f);
					}
					// The integer Random.Range gives a roll from 0 to 179 degrees.
					bullet.transform.Rotate(-0.5f, 0f, UnityEngine.Random.Range(0, 180));
					if (Network.PLAYER)
					{
						Network.PLAYER.GetComponent<PhotonView>().RPC("FireEffect", PhotonTargets.Others, bullet.transform.rotation);
					}
				}
				// These names leave zoom briefly after each shot through NoZoom.
				if (name == "R_TRG" || name == "R_DELISLE" || name == "R_MOSINA" || name == "R_SHOTGUN")
				{
					StartCoroutine("NoZoom");
				}
			}
			else
			{
				if (Network.PLAYER)
				{
					Network.PLAYER.GetComponent<PhotonView>().RPC("AnimatorTrigger", PhotonTargets.Others, "MeleeAttack");
				}
				StartCoroutine("MeleeAttack");
			}
		}
	}

	/// <summary>
	/// Waits 0.03 s after the swing starts, then casts a 2.1-unit ray from the camera along
	/// SprayDirection against BaseLogic.layerSet and passes the hit to HitObject.
	/// </summary>
	private IEnumerator MeleeAttack()
	{
		yield return new WaitForSeconds(0.03f);
		Vector3 direction = SprayDirection();
		RaycastHit hit;
		if (Physics.Raycast(mainCamTransform.position, direction, out hit, 2.1f, BaseLogic.layerSet))
		{
			HitObject(hit, direction, true);
		}
	}

	/// <summary>
	/// Acts only when zoomed at the 0.3 s mark: it drops zoom, then restores it 0.4 s later. All
	/// three branches wait the same.
	/// </summary>
	private IEnumerator NoZoom()
	{
		yield return new WaitForSeconds(0.3f);
		FPSPlayer player = playerObj.GetComponent<FPSPlayer>();
		if (player.zoomed)
		{
			player.zoomed = false;
			if (name == "R_SHOTGUN")
			{
				yield return new WaitForSeconds(0.4f);
			}
			else if (name == "R_MOSINA" || name == "R_DELISLE")
			{
				yield return new WaitForSeconds(0.4f);
			}
			else
			{
				yield return new WaitForSeconds(0.4f);
			}
			player.zoomed = true;
		}
	}

	/// <summary>
	/// Resolves a melee hit. The axe on the "Terrain" collider chops through the parent's
	/// PickaxeChop. Destructible objects lose hp. Then exactly one tag case (armAnimal, arm, Metal,
	/// or anything else) spawns its effect and applies damage. Finally, free rigidbodies get a
	/// push.
	/// </summary>
	private void HitObject(RaycastHit hit, Vector3 direction, bool prostrel)
	{
		if (name == "M_AXE" && hit.collider.name == "Terrain")
		{
			transform.parent.GetComponent<PickaxeChop>().TreeChop(hit);
		}
		// Destructible objects lose damageReal hp per hit and are destroyed at 0 or below.
		// Building pieces also re-enable the building's BoxCollider, announce the loss to others
		// and remove the saved entry.
		if (hit.collider.GetComponent<RigidBodyExplore>() && hit.collider.GetComponent<RigidBodyExplore>().isDestroyedObject)
		{
			if (hit.collider.GetComponent<RigidBodyExplore>()._buildingObj)
			{
				hit.collider.GetComponent<RigidBodyExplore>().hp -= damageReal;
				if (hit.collider.GetComponent<RigidBodyExplore>().hp <= 0)
				{
					hit.collider.GetComponent<RigidBodyExplore>()._buildingObj.GetComponent<BoxCollider>().enabled = true;
					int soundIndex = UnityEngine.Random.Range(0, BaseLogic._player.GetComponent<FPSPlayer>()._destroyObj.Length);
					AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<FPSPlayer>()._destroyObj[soundIndex], hit.collider.transform.position, 0.5f);
					GameObject smoke = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("DestroyObjSmoke"));
					smoke.transform.position = hit.collider.transform.position;
					Network.PLAYER.GetComponent<PhotonView>().RPC("DestroyBuild", PhotonTargets.Others, string.Empty + hit.collider.name);
					int separatorIndex = hit.collider.name.LastIndexOf("_");
					// The saved id is the text after the last underscore of the collider name and
					// must parse as an int. For example, "Wall_17" gives 17. Otherwise int.Parse
					// throws before Destroy runs.
					string id = hit.collider.name.Substring(separatorIndex + 1);
					BuildsLoader.Remove(PhotonNetwork.room.name, BaseLogic.game_mode, BaseLogic.LOCATION_ID, int.Parse(id));
					UnityEngine.Object.Destroy(hit.collider.gameObject);
				}
			}
			else if (hit.collider.tag == "Wood" || hit.collider.tag == "Prostrel")
			{
				hit.collider.GetComponent<RigidBodyExplore>().hp -= damageReal;
				if (hit.collider.GetComponent<RigidBodyExplore>().hp <= 0)
				{
					int soundIndex = UnityEngine.Random.Range(0, BaseLogic._player.GetComponent<FPSPlayer>()._destroyObj.Length);
					AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<FPSPlayer>()._destroyObj[soundIndex], hit.collider.transform.position, 0.5f);
					GameObject smoke = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("DestroyObjSmoke"));
					smoke.transform.position = hit.collider.transform.position;
					if (hit.collider.tag == "Wood")
					{
						BaseLogic.AddItem(33, 100);
					}
					UnityEngine.Object.Destroy(hit.collider.gameObject);
				}
			}
		}
		if (hit.collider.tag == "armAnimal")
		{
			UnityEngine.Object.Instantiate(Melee_Effect_Blood, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
			if (hit.collider.GetComponent<InputDamage>())
			{
				// An animal with InputDamage takes damageReal times the part multiplier while its
				// HP is above 0. The target RPC goes out at most once per 3 s, carrying name,
				// position and type joined by colons.
				AnimalAI animal = hit.collider.GetComponent<InputDamage>().HeroBase.GetComponent<AnimalAI>();
				if (animal.HP > 0f)
				{
					float damageMult = hit.collider.GetComponent<InputDamage>().DamageMult;
					animal.SendMessage("ApplyDamage", damageReal * damageMult);
					if (Network.PLAYER && Time.time > Network.PLAYER.GetComponent<HeroBase>()._updateMobAttackRPC + 3f)
					{
						Network.PLAYER.GetComponent<PhotonView>().RPC("SetTargetAnimal", PhotonTargets.Others, string.Empty + animal.name + ":" + animal.transform.position.x + ":" + animal.transform.position.y + ":" + animal.transform.position.z + ":" + animal._animalType);
						Network.PLAYER.GetComponent<HeroBase>()._updateMobAttackRPC = Time.time;
					}
				}
			}
			else
			{
				// armAnimal colliders without InputDamage get a flat 100 damage and a DeadAnimal
				// RPC.
				hit.collider.SendMessage("ApplyDamage", 100f);
				if (Network.PLAYER)
				{
					Network.PLAYER.GetComponent<PhotonView>().RPC("DeadAnimal", PhotonTargets.Others, string.Empty + hit.collider.name);
				}
			}
		}
		else if (hit.collider.tag == "arm")
		{
			UnityEngine.Object.Instantiate(Melee_Effect_Blood, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
			HeroBase hero = hit.collider.GetComponent<InputDamage>().HeroBase.GetComponent<HeroBase>();
			GameObject heroObj = hit.collider.GetComponent<InputDamage>().HeroBase;
			float hitMult = hit.collider.GetComponent<InputDamage>().DamageMult;
			// Bots get ApplyDamage here and also lose hp in the branch below, so both paths apply
			// to them.
			if (hero.BOT)
			{
				hero.SendMessage("ApplyDamage", (int)(damageReal * hitMult));
			}
			float damage;
			// A multiplier above 2 is divided by headArmor. Exactly 1 or 0.85 is divided by
			// bodyArmorCoef / 10. Any other value is unchanged. Example: damage 30, multiplier 1
			// and bodyArmorCoef 20 give 15. Convert.ToInt32 rounds ties to even, so 37.5 becomes
			// 38.
			if (hitMult > 2f)
			{
				damage = damageReal * hitMult / hero.headArmor;
			}
			else if (hitMult == 1f || hitMult == 0.85f)
			{
				damage = (float)damageReal * hitMult / ((float)hero.bodyArmorCoef / 10f);
			}
			else
			{
				damage = damageReal * hitMult;
			}
			// No hp change in god mode, on the same side, or in game modes 2 and 4.
			if (hero._godMode || hero.SIDE == BaseLogic.SideReal || BaseLogic.GAME_MODE == 2 || BaseLogic.GAME_MODE == 4)
			{
			}
			else if (hero.BOT)
			{
				hero.hitPointsReal -= Convert.ToInt32(damage);
			}
			else
			{
				hero.hitPointsReal -= Convert.ToInt32(damage);
				// Pain sound: light above 40 hp, heavy from 1 to 40, played at this weapon's
				// position.
				if (hero.hitPointsReal > 40)
				{
					int painIndex = UnityEngine.Random.Range(0, BaseLogic._player.GetComponent<FPSPlayer>().painLittle.Length);
					AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<FPSPlayer>().painLittle[painIndex], transform.position, 0.25f);
				}
				else if (hero.hitPointsReal > 0)
				{
					int painIndex = UnityEngine.Random.Range(0, BaseLogic._player.GetComponent<FPSPlayer>().painBig.Length);
					AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<FPSPlayer>().painBig[painIndex], transform.position, 0.25f);
				}
				// Death runs once per hero through _syncDead: serialization and animator stop, the
				// ragdoll turns on, and Death goes to everyone with the local player's id. Any
				// non-fatal hit sends Attack to others with the rounded damage.
				if (!hero._syncDead && hero.hitPointsReal <= 0)
				{
					heroObj.GetComponent<Heroserialize>().enabled = false;
					hero.animator.enabled = false;
					heroObj.SendMessage("RagdollOn");
					hero.photonView.RPC("Death", PhotonTargets.All, PhotonNetwork.player.ID);
					hero._syncDead = true;
				}
				else
				{
					hero.photonView.RPC("Attack", PhotonTargets.Others, Convert.ToInt32(damage));
				}
			}
		}
		else if (hit.collider.tag == "Metal")
		{
			UnityEngine.Object.Instantiate(Melee_Effect_Other, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
		}
		else
		{
			UnityEngine.Object.Instantiate(Melee_Effect_Wood, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
		}
		// Pushes only gravity-driven, non-kinematic bodies, with force × direction /
		// (fixedDeltaTime × 100). Example: force 200 at a fixedDeltaTime of 0.02 gives 100 times
		// the direction.
		if (hit.rigidbody && hit.rigidbody.useGravity && !hit.rigidbody.isKinematic)
		{
			hit.rigidbody.AddForceAtPosition((float)force * direction / (Time.fixedDeltaTime * 100f), hit.point);
		}
	}

	/// <summary>
	/// One reload pass. Magazine weapons swap the whole clip after reloadTime. Stepped weapons load
	/// bulletsToReloadReal rounds, then start another pass until the clip is full or the reserve
	/// runs out. ReloadGun or earlier passes must have put rounds in ammoReal.
	/// </summary>
	private IEnumerator Reload()
	{
		if (MAGAZINE)
		{
			MAGAZINE.enabled = true;
			if (lenta)
			{
				for (int i = 0; i < bullets.Length; i++)
				{
					bullets[i].gameObject.SetActive(true);
				}
			}
		}
		if (Network.PLAYER)
		{
			Network.PLAYER.GetComponent<PhotonView>().RPC("AnimatorTrigger", PhotonTargets.Others, "Reloading");
		}
		horizontal = FPSWalkerComponent.inputX;
		vertical = FPSWalkerComponent.inputY;
		// After showing the magazine and sending the animator trigger, nothing more happens in
		// three cases: sprinting with either axis above 0.75, the weapon hidden, or no reserve
		// ammo.
		if (!FPSWalkerComponent.sprintActive || ((!(Mathf.Abs(horizontal) > 0.75f) && !(Mathf.Abs(vertical) > 0.75f)) || FPSWalkerComponent.cancelSprint))
		{
			if (!FPSWalkerComponent.hideWeapon && ammoReal > 0)
			{
				FPSPlayerComponent.zoomed = false;
				if (bulletsToReloadReal == bulletsPerClipReal)
				{
					otherfx.volume = 1f;
					otherfx.pitch = 1f * Time.timeScale;
					otherfx.clip = reloadSnd;
					otherfx.Play();
					if (!PistolSprintAnim)
					{
						if (weaponNumber == 4 || weaponNumber == 5 || weaponNumber == 6 || weaponNumber == 11 || weaponNumber == 17 || weaponNumber == 18 || weaponNumber == 19 || weaponNumber == 20 || weaponNumber == 21 || weaponNumber == 23 || weaponNumber == 25 || weaponNumber == 26 || weaponNumber == 27 || weaponNumber == 28)
						{
							BaseLogic._mainCamera.GetComponent<Animation>().Rewind("CameraReloadAK47");
							BaseLogic._mainCamera.GetComponent<Animation>()["CameraReloadAK47"].speed = 1f;
							BaseLogic._mainCamera.GetComponent<Animation>().CrossFade("CameraReloadAK47", 0.35f, PlayMode.StopAll);
						}
						else if (weaponNumber == 16)
						{
							BaseLogic._mainCamera.GetComponent<Animation>().Rewind("CameraReloadAK47_Long");
							BaseLogic._mainCamera.GetComponent<Animation>()["CameraReloadAK47_Long"].speed = 1f;
							BaseLogic._mainCamera.GetComponent<Animation>().CrossFade("CameraReloadAK47_Long", 0.35f, PlayMode.StopAll);
						}
						else
						{
							BaseLogic._mainCamera.GetComponent<Animation>().Rewind("CameraReloadMP5");
							BaseLogic._mainCamera.GetComponent<Animation>()["CameraReloadMP5"].speed = 1f;
							BaseLogic._mainCamera.GetComponent<Animation>().CrossFade("CameraReloadMP5", 0.35f, PlayMode.StopAll);
						}
					}
					else
					{
						BaseLogic._mainCamera.GetComponent<Animation>().Rewind("CameraReloadPistol");
						BaseLogic._mainCamera.GetComponent<Animation>()["CameraReloadPistol"].speed = 1f;
						BaseLogic._mainCamera.GetComponent<Animation>().CrossFade("CameraReloadPistol", 0.35f, PlayMode.StopAll);
					}
					weaponMesh.GetComponent<Animation>().Rewind("Reload");
					weaponMesh.GetComponent<Animation>()["Reload"].speed = reloadAnimSpeed;
					weaponMesh.GetComponent<Animation>().Play("Reload", PlayMode.StopAll);
					// Each SpawnShell reads shellEjectDelay before its first yield, so setting it
					// between starts gives each shell its own delay. Leaving it at 9999 makes
					// later shot shells from Fire wait that long.
					if (name == "R_DOUBLESHOTGUN")
					{
						shellEjectDelay = 0.35f;
						StartCoroutine("SpawnShell");
						shellEjectDelay = 0.45f;
						StartCoroutine("SpawnShell");
						shellEjectDelay = 9999f;
					}
					else if (name == "P_NAGAN" || name == "P_COLT")
					{
						shellEjectDelay = 0.35f;
						StartCoroutine("SpawnShell");
						shellEjectDelay = 0.45f;
						StartCoroutine("SpawnShell");
						shellEjectDelay = 0.4f;
						StartCoroutine("SpawnShell");
						shellEjectDelay = 0.5f;
						StartCoroutine("SpawnShell");
						shellEjectDelay = 0.42f;
						StartCoroutine("SpawnShell");
						shellEjectDelay = 9999f;
					}
				}
				IronsightsComponent.reloading = true;
				reloadStartTime = Time.time;
				// Magazine reloads and later stepped passes wait reloadTime. The first stepped
				// pass, with nothing yet counted, loads at once. ReloadLenta gets the reserve
				// count so the matching rounds reappear.
				if ((bulletsToReloadReal != bulletsPerClipReal && bulletsReloadedReal > 0) || bulletsToReloadReal == bulletsPerClipReal)
				{
					StartCoroutine("ReloadLenta", ammoReal);
					yield return new WaitForSeconds(reloadTime);
				}
				// Magazine example: a 30-round clip with 4 left and 20 in reserve needs 26, so it
				// ends with 24 loaded and 0 in reserve.
				bulletsNeeded = bulletsPerClipReal - bulletsLeftReal;
				if (bulletsToReloadReal == bulletsPerClipReal)
				{
					IronsightsComponent.reloading = false;
					if (ammoReal >= bulletsNeeded)
					{
						SetBulletsLeft(bulletsPerClipReal);
						SetAmmo(ammoReal - bulletsNeeded);
					}
					else
					{
						SetBulletsLeft(bulletsLeftReal + ammoReal);
						SetAmmo(0);
					}
				}
				else
				{
					// A stepped pass adds the full step only when both the gap and the reserve
					// allow it; otherwise it adds what the smaller limit allows. Example: step 1,
					// a 5-round clip with 2 left and 10 in reserve ends with 3 loaded, 9 in
					// reserve, and the count up by 1.
					if (bulletsNeeded >= bulletsToReloadReal)
					{
						if (ammoReal >= bulletsToReloadReal)
						{
							SetBulletsLeft(bulletsLeftReal + bulletsToReloadReal);
							SetAmmo(ammoReal - bulletsToReloadReal);
							SetBulletsReloaded(bulletsReloadedReal + bulletsToReloadReal);
						}
						else
						{
							SetBulletsLeft(bulletsLeftReal + ammoReal);
							SetAmmo(0);
						}
					}
					else if (ammoReal >= bulletsNeeded)
					{
						SetBulletsLeft(bulletsLeftReal + bulletsNeeded);
						SetAmmo(ammoReal - bulletsNeeded);
						SetBulletsReloaded(bulletsReloadedReal + bulletsToReloadReal);
					}
					else
					{
						SetBulletsLeft(bulletsLeftReal + ammoReal);
						SetAmmo(0);
					}
					// bulletsNeeded was measured before this pass added rounds. A pass that
					// started at a full clip therefore ends here, clearing the reloading flag and
					// the count. The new pass runs up to its first yield immediately.
					if (bulletsNeeded > 0)
					{
						StartCoroutine("Reload");
					}
					else
					{
						IronsightsComponent.reloading = false;
						SetBulletsReloaded(0);
						yield break;
					}
					// When this pass filled the last gap or used the last reserve round, it plays
					// the last-reload sound and stamps reloadLastStartTime, opening the window in
					// which Fire refuses.
					if (bulletsNeeded <= bulletsToReloadReal || ammoReal <= 0)
					{
						otherfx.clip = reloadLastSnd;
						weaponMesh.GetComponent<Animation>()["Reload"].speed = 1f;
						reloadLastStartTime = Time.time;
						IronsightsComponent.reloading = false;
					}
					else
					{
						otherfx.clip = reloadSnd;
						weaponMesh.GetComponent<Animation>()["Reload"].speed = shellRldAnimSpeed;
					}
					otherfx.volume = 1f;
					otherfx.pitch = UnityEngine.Random.Range(0.95f * Time.timeScale, 1f * Time.timeScale);
					otherfx.PlayOneShot(otherfx.clip, 0.7f / otherfx.volume);
					weaponMesh.GetComponent<Animation>().Rewind("Reload");
					weaponMesh.GetComponent<Animation>()["Reload"].speed = reloadAnimSpeed;
					weaponMesh.GetComponent<Animation>().Play("Reload", PlayMode.StopAll);
					BaseLogic._mainCamera.GetComponent<Animation>().Rewind("CameraReloadSingle");
					BaseLogic._mainCamera.GetComponent<Animation>()["CameraReloadSingle"].speed = 1f;
					BaseLogic._mainCamera.GetComponent<Animation>().CrossFade("CameraReloadSingle", 0.35f, PlayMode.StopAll);
					// A mid-reload shot in Fire waits reloadTime from this stamp.
					reloadEndTime = Time.time;
				}
			}
		}
	}

	/// <summary>
	/// Direction for the melee ray: the weapon's forward axis plus random x and y offsets up to
	/// shotSpreadAmt × 1.2. Unzoomed uses spread/100, so spread 4 gives ±0.048, about 2.7°. Melee
	/// tools get spread 0 from Awake, which gives straight forward.
	/// </summary>
	private Vector3 SprayDirection()
	{
		FPSPlayer player = playerObj.GetComponent<FPSPlayer>();
		float spreadScale = 1.2f;
		if (player.zoomed && meleeSwingDelay == 0f)
		{
			if ((name == "R_M4A1" || name == "R_HK" || name == "R_FNFAL" || name == "R_DELISLE" || name == "R_MOSINA" || name == "R_SVD" || name == "R_VSS" || name == "R_RPK74" || name == "R_AK107" || name == "R_SKS" || name == "R_MK14") && MOD_ACTIVE)
			{
				shotSpreadAmt = (float)shotSpreadReal / 700f;
			}
			else
			{
				shotSpreadAmt = (float)shotSpreadReal / 500f;
			}
		}
		else
		{
			shotSpreadAmt = (float)shotSpreadReal / 100f;
		}
		float x = (1f - 2f * UnityEngine.Random.value) * shotSpreadAmt * spreadScale;
		float y = (1f - 2f * UnityEngine.Random.value) * shotSpreadAmt * spreadScale;
		float z = 1f;
		return myTransform.TransformDirection(new Vector3(x, y, z));
	}

	/// <summary>
	/// Stance scales both kicks: crouched 1.4, prone 1.3 (0.5 up and 0.6 side for two names),
	/// standing 1.5. Crouched is tested first. Example: kick up 7 standing gives 10.5, then a draw
	/// of 15.75–21°. The camera slerps 10% toward it, about 1.6–2.1°. Mouse-look recoilY gains
	/// kickUp/30, 0.525–0.7 with viewClimbUp at 1.
	/// </summary>
	private void WeaponKick()
	{
		FPSRigidBodyWalker walker = playerObj.GetComponent<FPSRigidBodyWalker>();
		SmoothMouseLook mouseLook = mainCamTransform.parent.transform.GetComponent<SmoothMouseLook>();
		if (walker.crouched)
		{
			kickUpAmt = (float)kickUpReal * 1.4f;
			kickSideAmt = (float)kickSideReal * 1.4f;
		}
		else if (walker.proned)
		{
			if (name == "R_PECHENEG" || name == "R_RPK74")
			{
				kickUpAmt = (float)kickUpReal * 0.5f;
				kickSideAmt = (float)kickSideReal * 0.6f;
			}
			else
			{
				kickUpAmt = (float)kickUpReal * 1.3f;
				kickSideAmt = (float)kickSideReal * 1.3f;
			}
		}
		else
		{
			kickUpAmt = (float)kickUpReal * 1.5f;
			kickSideAmt = (float)kickSideReal * 1.5f;
		}
		float kickSide = UnityEngine.Random.Range((0f - kickSideAmt) * 2f, kickSideAmt * 2f);
		float kickUp = UnityEngine.Random.Range(kickUpAmt * 1.5f, kickUpAmt * 2f);
		kickRotation = Quaternion.Euler(mainCamTransform.localRotation.eulerAngles - new Vector3(kickUp, kickSide, 0f));
		mainCamTransform.localRotation = Quaternion.Slerp(mainCamTransform.localRotation, kickRotation, 0.1f);
		mouseLook.recoilY += kickUp / 30f * viewClimbUp;
		// recoilX gains a random side share plus a constant viewClimbRight/2, which is 0.375 with
		// the default 0.75.
		mouseLook.recoilX += kickSide / 70f * viewClimbSide + viewClimbRight / 2f;
	}

	/// <summary>
	/// After 2.3 s, re-enables the first bulletz renderers in bullets, or all of them if bulletz is
	/// larger.
	/// </summary>
	private IEnumerator ReloadLenta(int bulletz)
	{
		yield return new WaitForSeconds(2.3f);
		for (int i = 0; i < bullets.Length; i++)
		{
			if (bulletz > i)
			{
				bullets[i].enabled = true;
			}
		}
	}

	/// <summary>
	/// Refills the reserve from the inventory on a key press. It acts only when the reserve is 0,
	/// no reload is running, and 0.5 s have passed since the last call that got past this check. It
	/// scans slots for magazine_id. The first matching slot that meets the name's rules gives
	/// rounds and starts Reload; slots that fail go on to the next match.
	/// </summary>
	private void ReloadGun()
	{
		Ironsights ironsights = playerObj.GetComponent<Ironsights>();
		if (!(Time.time > reload_time + 0.5f) || ironsights.reloading || ammoReal != 0)
		{
			return;
		}
		int bulletsInClip = bulletsLeftReal;
		int slotCount = 0;
		for (int i = 0; i < BaseLogic.PLAYER_MAXSLOTS; i++)
		{
			if (BaseLogic.PLAYER_SLOT_REAL[i] != magazine_id)
			{
				continue;
			}
			slotCount = BaseLogic.PLAYER_SLOT_COUNT_REAL[i];
			// These two names take one round per press while the clip is not full.
			if (name == "R_MOSINA" || name == "R_SHOTGUN")
			{
				if (bulletsInClip < bulletsPerClipReal && slotCount > 0)
				{
					BaseLogic.RemoveItem(i, 1);
					SetAmmo(1);
					StartCoroutine("Reload");
					break;
				}
			}
			else if (name == "R_DOUBLESHOTGUN")
			{
				// With an empty clip it takes two, needing at least two in the slot. With one left
				// it takes one.
				if (bulletsInClip == 0 && slotCount >= 2)
				{
					BaseLogic.RemoveItem(i, 2);
					SetAmmo(2);
					StartCoroutine("Reload");
					break;
				}
				if (bulletsInClip == 1 && slotCount > 0)
				{
					BaseLogic.RemoveItem(i, 1);
					SetAmmo(1);
					StartCoroutine("Reload");
					break;
				}
			}
			else
			{
				// These two names take a full clip from the slot if it holds that many, otherwise
				// the whole slot. Rounds still loaded go back to the inventory. Example: clip 6
				// with 2 loaded and a slot of 20 removes 6, sets the reserve to 6 and adds 2 back.
				if ((name == "P_COLT" || name == "P_NAGAN") && BaseLogic.PLAYER_SLOT_COUNT_REAL[i] > bulletsInClip)
				{
					if (bulletsInClip < slotCount && bulletsInClip < bulletsPerClipReal)
					{
						SetBulletsLeft(0);
						if (slotCount >= bulletsPerClipReal)
						{
							BaseLogic.RemoveItem(i, bulletsPerClipReal);
							SetAmmo(bulletsPerClipReal);
							if (bulletsInClip > 0)
							{
								BaseLogic.AddItem(magazine_id, bulletsInClip);
							}
						}
						else
						{
							BaseLogic.RemoveItem(i, 990);
							SetAmmo(slotCount);
							if (bulletsInClip > 0)
							{
								BaseLogic.AddItem(magazine_id, bulletsInClip);
							}
						}
						StartCoroutine("Reload");
						break;
					}
				}
				else if (BaseLogic.PLAYER_SLOT_COUNT_REAL[i] > bulletsInClip && bulletsInClip < slotCount && bulletsInClip < bulletsPerClipReal)
				{
					// Other weapons empty the clip and return its rounds to the inventory only
					// when the MAGAZINE renderer is showing. The reserve is set to the whole slot
					// count. Reload fills the clip from it, and whatever remains keeps ammoReal
					// nonzero, which blocks this method until it is used.
					SetBulletsLeft(0);
					if (MAGAZINE && MAGAZINE.enabled)
					{
						BaseLogic.AddItem(magazine_id, bulletsInClip);
					}
					BaseLogic.RemoveItem(i, 990);
					SetAmmo(slotCount);
					StartCoroutine("Reload");
					break;
				}
			}
		}
		// Stamp for the 0.5 s cooldown, set whether or not any slot matched.
		reload_time = Time.time;
	}
}
