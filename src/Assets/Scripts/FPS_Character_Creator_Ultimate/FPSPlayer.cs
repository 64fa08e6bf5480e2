using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	private float incarTimer;

	private float sleepStartTimer;

	public int maximumHitPoints = 100;

	public float maxRegenHealth = 100f;

	public float healthRegenDelay = 7f;

	public float healthRegenRate = 25f;

	private int maxHungerPoints = 100;

	public float hungerInterval = 7f;

	public float starveInterval = 3f;

	public int starveAmt = -5;

	private int maxThirstPoints = 100;

	public float thirstInterval = 7f;

	public float thirstDamInterval = 3f;

	public int thirstDamAmt = -5;

	private int maxTemperaturePoints = 100;

	public float temperatureInterval = 7f;

	public float temperatureDamInterval = 3f;

	public int temperatureDamAmt = -5;

	public AudioClip[] temperatureNeedSound;

	public AudioClip[] foodNeedSound;

	public AudioClip[] waterNeedSound;

	public AudioClip[] _musics;

	public AudioClip[] _destroyObj;

	public AudioClip[] _destroyObj2;

	private float gotHitTimer = -1f;

	public Color PainColor = new Color(0.75f, 0f, 0f, 0.5f);

	public float painScreenKickAmt = 0.016f;

	public float bulletTimeSpeed = 0.35f;

	private bool zoomBtnState = true;

	private float zoomStart = -2f;

	private float zoomDelay = 0.4f;

	private float doorTimer;

	private int checkEat;

	private float crossHairTimer;

	private bool crosshairVisibleState = true;

	public bool INCAR;

	public bool useSwapReticle = true;

	private Color pickupReticleColor = Color.white;

	private Color reticleColor = Color.white;

	private bool pickUpBtnState = true;

	[HideInInspector]
	public GameObject[] children;

	[HideInInspector]
	public GameObject weaponCameraObj;

	[HideInInspector]
	public GameObject weaponObj;

	[HideInInspector]
	public GameObject painFadeObj;

	[HideInInspector]
	public GameObject levelLoadFadeObj;

	[HideInInspector]
	public GameObject healthGuiObj;

	[HideInInspector]
	public GameObject healthGuiObjInstance;

	[HideInInspector]
	public GameObject hungerGuiObj;

	[HideInInspector]
	public GameObject hungerGuiObjInstance;

	[HideInInspector]
	public GameObject thirstGuiObj;

	[HideInInspector]
	public GameObject thirstGuiObjInstance;

	[HideInInspector]
	public GameObject helpGuiObj;

	[HideInInspector]
	public GameObject helpGuiObjInstance;

	[HideInInspector]
	public GameObject PickUpGuiObj;

	[HideInInspector]
	public GameObject PickUpGuiObjGuiObjInstance;

	[HideInInspector]
	public GameObject CrosshairGuiObj;

	[HideInInspector]
	public GameObject CrosshairGuiObjInstance;

	[HideInInspector]
	private Transform mainCamTransform;

	public static int hitPointsReal;

	public static int hitPointsProtected;

	public bool regenerateHealth;

	private float timeLastDamaged;

	public bool usePlayerHunger;

	public static int hungerPoints;

	[HideInInspector]
	private float lastHungerTime;

	private float lastStarveTime;

	public bool usePlayerThirst;

	public static int thirstPoints;

	[HideInInspector]
	private float lastThirstTime;

	private float lastThirstDamTime;

	public bool usePlayerTemperature;

	public static int temperaturePoints;

	[HideInInspector]
	private float lastTemperatureTime;

	private float lastTemperatureDamTime;

	private float pausedTime;

	[HideInInspector]
	public bool bulletTimeActive;

	private float zoomStopTime;

	public bool zoomed;

	private bool zoomStartState;

	private float zoomEnd;

	private bool zoomEndState;

	public bool crosshairEnabled;

	private bool crosshairTextureState;

	public Texture2D aimingReticle;

	public Texture2D pickupReticle;

	public Texture2D swapReticle;

	public Texture2D noPickupReticle;

	public Texture2D fuelReticle;

	public Texture2D driverReticle;

	public Texture2D clothReticle;

	public Texture2D keyReticle;

	private Texture2D pickupTex;

	public LayerMask rayMask;

	private int solidEnterCount;

	public AudioClip door_metal_open1;

	public AudioClip door_open1;

	public AudioClip door_open2;

	public AudioClip door_open3;

	public AudioClip door_open4;

	public AudioClip[] painLittle;

	public AudioClip[] painBig;

	public AudioClip painDrown;

	public AudioClip painPanic;

	public AudioClip goProne;

	public AudioClip goCrouch;

	public AudioClip goStand;

	public AudioClip gasp;

	public AudioClip catchBreath;

	public AudioClip die;

	public AudioClip dieDrown;

	public AudioClip jumpfx;

	public AudioClip enterBulletTimeFx;

	public AudioClip exitBulletTimeFx;

	public bool useAxisInput;

	public KeyCode moveForward = KeyCode.W;

	public KeyCode moveBack = KeyCode.S;

	public KeyCode strafeLeft = KeyCode.A;

	public KeyCode strafeRight = KeyCode.D;

	public KeyCode jump = KeyCode.Space;

	public KeyCode crouch = KeyCode.LeftControl;

	public KeyCode prone = KeyCode.LeftAlt;

	public KeyCode sprint = KeyCode.LeftShift;

	public KeyCode fire = KeyCode.Mouse0;

	public KeyCode zoom = KeyCode.Mouse1;

	public KeyCode reload = KeyCode.R;

	public KeyCode fireMode = KeyCode.F;

	public KeyCode holsterWeapon = KeyCode.H;

	public KeyCode selectNextWeapon = KeyCode.RightBracket;

	public KeyCode selectPreviousWeapon = KeyCode.LeftBracket;

	public KeyCode selectWeapon1 = KeyCode.Alpha1;

	public KeyCode selectWeapon2 = KeyCode.Alpha2;

	public KeyCode selectWeapon3 = KeyCode.Alpha3;

	public KeyCode selectWeapon4 = KeyCode.None;

	public KeyCode selectWeapon5 = KeyCode.None;

	public KeyCode selectWeapon6 = KeyCode.None;

	public KeyCode selectWeapon7 = KeyCode.None;

	public KeyCode selectWeapon8 = KeyCode.None;

	public KeyCode selectWeapon9 = KeyCode.None;

	public KeyCode selectWeapon10 = KeyCode.None;

	public KeyCode dropWeapon = KeyCode.G;

	public KeyCode use = KeyCode.E;

	public KeyCode moveObject = KeyCode.Mouse3;

	public KeyCode throwObject = KeyCode.Mouse4;

	public KeyCode enterBulletTime = KeyCode.Alpha9;

	public KeyCode showHelp = KeyCode.F1;

	public KeyCode restartScene = KeyCode.None;

	public KeyCode exitGame = KeyCode.Escape;

	private AudioSource[] aSources;

	private AudioSource otherfx;

	private Ironsights IronsightsComponent;

	private FPSRigidBodyWalker FPSWalkerComponent;

	private PlayerWeapons PlayerWeaponsComponent;

	private WeaponBehavior WeaponBehaviorComponent;

	private GameObject CROSSHAIR_LABEL;

	private GameObject HINT_LABEL;

	private float eatUpdateTimer;

	private Color Eats;

	public void DisableKeys(bool ok)
	{
		if (ok)
		{
			moveForward = KeyCode.None;
			moveBack = KeyCode.None;
			strafeLeft = KeyCode.None;
			strafeRight = KeyCode.None;
			jump = KeyCode.None;
			crouch = KeyCode.None;
			prone = KeyCode.None;
			sprint = KeyCode.None;
			fire = KeyCode.None;
			zoom = KeyCode.None;
			reload = KeyCode.None;
			fireMode = KeyCode.None;
			holsterWeapon = KeyCode.None;
			selectNextWeapon = KeyCode.None;
			selectPreviousWeapon = KeyCode.None;
			selectWeapon1 = KeyCode.None;
			selectWeapon2 = KeyCode.None;
			selectWeapon3 = KeyCode.None;
			selectWeapon4 = KeyCode.None;
			selectWeapon5 = KeyCode.None;
			selectWeapon6 = KeyCode.None;
			selectWeapon7 = KeyCode.None;
			selectWeapon8 = KeyCode.None;
			selectWeapon9 = KeyCode.None;
			selectWeapon10 = KeyCode.None;
			use = KeyCode.None;
			moveObject = KeyCode.None;
			throwObject = KeyCode.None;
			showHelp = KeyCode.None;
			restartScene = KeyCode.None;
			exitGame = KeyCode.None;
			dropWeapon = KeyCode.None;
		}
		else
		{
			moveForward = KeyCode.W;
			moveBack = KeyCode.S;
			strafeLeft = KeyCode.A;
			strafeRight = KeyCode.D;
			jump = KeyCode.Space;
			crouch = KeyCode.LeftControl;
			prone = KeyCode.LeftAlt;
			sprint = KeyCode.LeftShift;
			fire = KeyCode.Mouse0;
			zoom = KeyCode.Mouse1;
			reload = KeyCode.R;
			fireMode = KeyCode.F;
			holsterWeapon = KeyCode.H;
			selectNextWeapon = KeyCode.RightBracket;
			selectPreviousWeapon = KeyCode.LeftBracket;
			selectWeapon1 = KeyCode.Alpha1;
			selectWeapon2 = KeyCode.Alpha2;
			selectWeapon3 = KeyCode.Alpha3;
			selectWeapon4 = KeyCode.None;
			selectWeapon5 = KeyCode.None;
			selectWeapon6 = KeyCode.None;
			selectWeapon7 = KeyCode.None;
			selectWeapon8 = KeyCode.None;
			selectWeapon9 = KeyCode.None;
			selectWeapon10 = KeyCode.None;
			use = KeyCode.E;
			moveObject = KeyCode.Mouse3;
			throwObject = KeyCode.Mouse4;
			showHelp = KeyCode.F1;
			restartScene = KeyCode.None;
			exitGame = KeyCode.Escape;
			dropWeapon = KeyCode.G;
		}
	}

	public static void SetHitPoints(int hp)
	{
		hitPointsReal = hp;
		hitPointsProtected = hp * 853;
	}

	public static void SetHungerPoints(int hp)
	{
		hungerPoints = hp;
	}

	public static void SetThirstPoints(int hp)
	{
		thirstPoints = hp;
	}

	public static void SetTemperaturePoints(int hp)
	{
		temperaturePoints = hp;
	}

	private void Awake()
	{
		sleepStartTimer = Time.time;
		if (hitPointsReal == 0)
		{
			SetHitPoints(100);
		}
		IronsightsComponent = GetComponent<Ironsights>();
		FPSWalkerComponent = GetComponent<FPSRigidBodyWalker>();
		PlayerWeaponsComponent = weaponObj.GetComponent<PlayerWeapons>();
		aSources = GetComponents<AudioSource>();
		otherfx = aSources[0];
	}

	private void Start()
	{
		if (BaseLogic.GAME_MODE != 2)
		{
			HINT_LABEL = GameObject.Find("HINT_LABEL");
			HINT_LABEL.SetActive(false);
		}
		CROSSHAIR_LABEL = GameObject.Find("CROSSHAIR_LABEL");
		CROSSHAIR_LABEL.SetActive(false);
		mainCamTransform = BaseLogic._mainCamera.transform;
		Time.timeScale = 1f;
		Physics.IgnoreLayerCollision(11, 12);
		Physics.IgnoreLayerCollision(12, 12);
		Physics.IgnoreLayerCollision(11, 9);
		Physics.IgnoreLayerCollision(9, 13);
		Physics.IgnoreLayerCollision(8, 2);
		Physics.IgnoreLayerCollision(8, 13);
		Physics.IgnoreLayerCollision(8, 12);
		Physics.IgnoreLayerCollision(8, 11);
		Physics.IgnoreLayerCollision(8, 10);
		Physics.IgnoreLayerCollision(8, 9);
		CrosshairGuiObjInstance = Object.Instantiate(CrosshairGuiObj, new Vector3(0.5f, 0.5f, 0f), transform.rotation) as GameObject;
		CrosshairGuiObjInstance.GetComponent<GUITexture>().texture = aimingReticle;
		pickupReticleColor.a = 0.5f;
		if (crosshairEnabled)
		{
			reticleColor.a = 0.25f;
			return;
		}
		reticleColor.a = 0f;
		CrosshairGuiObjInstance.GetComponent<GUITexture>().color = reticleColor;
	}

	private void Update()
	{
		WeaponBehaviorComponent = PlayerWeaponsComponent.weaponOrder[PlayerWeaponsComponent.currentWeaponReal].GetComponent<WeaponBehavior>();
		if (Input.GetKey(zoom) && WeaponBehaviorComponent.canZoom && !IronsightsComponent.reloading && !FPSWalkerComponent.hideWeapon)
		{
			if (!zoomStartState)
			{
				zoomStart = Time.time;
				zoomStartState = true;
				zoomEndState = false;
				if (zoomEnd - zoomStart < zoomDelay * Time.timeScale)
				{
					if (!zoomed)
					{
						zoomed = true;
					}
					else
					{
						zoomed = false;
					}
				}
			}
		}
		else if (!zoomEndState)
		{
			zoomEnd = Time.time;
			zoomEndState = true;
			zoomStartState = false;
			if (zoomEnd - zoomStart > zoomDelay * Time.timeScale)
			{
				zoomed = false;
			}
		}
		if (pickUpBtnState && Input.GetKeyDown(use) && !INCAR)
		{
			RaycastHit hitInfo;
			if (BaseLogic._control && Physics.Raycast(BaseLogic._mainCamera.transform.position, BaseLogic._mainCamera.transform.TransformDirection(Vector3.forward), out hitInfo, 3f, BaseLogic.layerSet) && !IronsightsComponent.reloading && hitInfo.distance < 2.3f && !WeaponBehaviorComponent.lastReload && !PlayerWeaponsComponent.switching && !FPSWalkerComponent.canRun && FPSWalkerComponent.inputY == 0f && FPSWalkerComponent.inputX == 0f && FPSWalkerComponent.sprintStopTime + 0.4f < Time.time && hitInfo.collider.tag == "Usable" && hitPointsReal > 0 && !BaseLogic.PLAYER_DEATH)
			{
				if (hitInfo.collider.GetComponent<DamageZone>() && Time.time > incarTimer + 5f)
				{
					hitInfo.collider.GetComponent<DamageZone>().BaseVehicle.SendMessage("ActivateObject");
					incarTimer = Time.time;
				}
				else if (hitInfo.collider.GetComponent<LiftSystem>())
				{
					hitInfo.collider.SendMessage("ActivateObject");
				}
				else if (hitInfo.collider.GetComponent<ItemPickup>() || hitInfo.collider.GetComponent<DoorInteractive>() || hitInfo.collider.GetComponent<WeaponPickup>() || hitInfo.collider.GetComponent<MaskPickup>() || hitInfo.collider.GetComponent<HelmetPickup>() || hitInfo.collider.GetComponent<BackPackPickup>() || hitInfo.collider.GetComponent<ClothPickup>())
				{
					if (hitInfo.collider.GetComponent<DoorInteractive>() && !hitInfo.collider.GetComponent<DoorInteractive>().Closed && Time.time > doorTimer + 1f)
					{
						doorTimer = Time.time;
						if (hitInfo.collider.GetComponent<DoorInteractive>().Rotating)
						{
							if (hitInfo.collider.GetComponent<DoorInteractive>().isOpen)
							{
								if (hitInfo.collider.GetComponent<DoorInteractive>().isMetalSound)
								{
									AudioSource.PlayClipAtPoint(door_metal_open1, transform.position);
								}
								else
								{
									AudioSource.PlayClipAtPoint(door_open2, transform.position);
								}
								if (Network.PLAYER)
								{
									Network.PLAYER.GetComponent<PhotonView>().RPC("CloseDynamicDoor", PhotonTargets.Others, hitInfo.collider.name);
								}
							}
							else
							{
								if (hitInfo.collider.GetComponent<DoorInteractive>().isMetalSound)
								{
									AudioSource.PlayClipAtPoint(door_metal_open1, transform.position);
								}
								else
								{
									AudioSource.PlayClipAtPoint(door_open1, transform.position);
								}
								if (Network.PLAYER)
								{
									Network.PLAYER.GetComponent<PhotonView>().RPC("OpenDynamicDoor", PhotonTargets.Others, hitInfo.collider.name);
								}
							}
						}
						else if (hitInfo.collider.GetComponent<DoorInteractive>().isOpen)
						{
							AudioSource.PlayClipAtPoint(door_open4, transform.position);
							if (Network.PLAYER)
							{
								Network.PLAYER.GetComponent<PhotonView>().RPC("CloseDynamicDoor", PhotonTargets.Others, hitInfo.collider.name);
							}
						}
						else
						{
							AudioSource.PlayClipAtPoint(door_open3, transform.position);
							if (Network.PLAYER)
							{
								Network.PLAYER.GetComponent<PhotonView>().RPC("OpenDynamicDoor", PhotonTargets.Others, hitInfo.collider.name);
							}
						}
					}
					hitInfo.collider.SendMessage("PickUpItem");
				}
				pickUpBtnState = false;
				FPSWalkerComponent.cancelSprint = true;
			}
		}
		else
		{
			pickUpBtnState = true;
		}
		if (Time.time > crossHairTimer + 0.175f)
		{
			if (zoomed)
			{
				zoomBtnState = false;
			}
			else if (!zoomBtnState)
			{
				zoomStopTime = Time.time;
				zoomBtnState = true;
			}
			if (IronsightsComponent.reloading || zoomed)
			{
				if (WeaponBehaviorComponent.meleeSwingDelay == 0f && !WeaponBehaviorComponent.unarmed && crosshairVisibleState)
				{
					CrosshairGuiObjInstance.GetComponent<GUITexture>().enabled = false;
					crosshairVisibleState = false;
				}
			}
			else if ((WeaponBehaviorComponent.bulletsPerClipReal != WeaponBehaviorComponent.bulletsToReloadReal && WeaponBehaviorComponent.reloadLastStartTime + WeaponBehaviorComponent.reloadLastTime < Time.time) || WeaponBehaviorComponent.bulletsPerClipReal == WeaponBehaviorComponent.bulletsToReloadReal)
			{
				if (!crosshairVisibleState && zoomStopTime + 0.2f < Time.time)
				{
					CrosshairGuiObjInstance.GetComponent<GUITexture>().enabled = true;
					crosshairVisibleState = true;
				}
			}
			if (crosshairEnabled)
			{
				if (WeaponBehaviorComponent.showAimingCrosshair)
				{
					reticleColor.a = 0.25f;
					CrosshairGuiObjInstance.GetComponent<GUITexture>().color = reticleColor;
				}
				else
				{
					reticleColor.a = 0f;
					CrosshairGuiObjInstance.GetComponent<GUITexture>().color = reticleColor;
				}
			}
			else
			{
				reticleColor.a = 0f;
				CrosshairGuiObjInstance.GetComponent<GUITexture>().color = reticleColor;
			}
			RaycastHit crosshairHit;
			if (BaseLogic._control && !INCAR && Physics.Raycast(BaseLogic._mainCamera.transform.position, BaseLogic._mainCamera.transform.TransformDirection(Vector3.forward), out crosshairHit, 200f, BaseLogic.layerSet))
			{
				if (crosshairHit.collider.tag == "arm")
				{
					if (crosshairHit.collider.GetComponent<InputDamage>())
					{
						HeroBase heroBase = crosshairHit.collider.GetComponent<InputDamage>().HeroBase.GetComponent<HeroBase>();
						CROSSHAIR_LABEL.SetActive(true);
						if (BaseLogic.GAME_MODE == 1 || BaseLogic.GAME_MODE == 2)
						{
							if (BaseLogic.SideReal == heroBase.SIDE)
							{
								CROSSHAIR_LABEL.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Friend") + ": " + (int)crosshairHit.distance + " M.\n");
								CROSSHAIR_LABEL.GetComponent<UILabel>().color = new Color(Color.green.r, Color.green.g, Color.green.b, 0.4f);
								if (BaseLogic.GAME_MODE == 2)
								{
									GameObject missionLogic = GameObject.Find("_missionLogic");
									if (!missionLogic.GetComponent<MissionScenario>().showChatHint)
									{
										missionLogic.GetComponent<MissionScenario>().showChatHint = true;
										missionLogic.SendMessage("ShowHint", "Подсказка:\n\nЭто ваш союзник. Общайтесь с другими игроками, зажав клавишу Z (необходим микрофон).");
									}
								}
							}
							else if (heroBase.photonView)
							{
								CROSSHAIR_LABEL.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Enemy") + ": " + (int)crosshairHit.distance + " M.\n");
								CROSSHAIR_LABEL.GetComponent<UILabel>().color = new Color(Color.red.r, Color.red.g, Color.red.b, 0.4f);
							}
							else
							{
								CROSSHAIR_LABEL.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Enemy") + ": " + (int)crosshairHit.distance + " M.\n");
								CROSSHAIR_LABEL.GetComponent<UILabel>().color = new Color(Color.red.r, Color.red.g, Color.red.b, 0.4f);
							}
						}
					}
				}
				else if (crosshairHit.collider.tag == "armAnimal")
				{
					if (crosshairHit.collider.GetComponent<InputDamage>())
					{
						CROSSHAIR_LABEL.SetActive(true);
						CROSSHAIR_LABEL.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Enemy") + ": " + (int)crosshairHit.distance + " M.");
						CROSSHAIR_LABEL.GetComponent<UILabel>().color = new Color(Color.red.r, Color.red.g, Color.red.b, 0.4f);
					}
				}
				else if (crosshairHit.collider.tag == "Usable")
				{
					if (crosshairHit.distance <= 2.3f)
					{
						if (crosshairHit.collider.gameObject.GetComponent<WeaponPickup>())
						{
							WeaponBehavior weaponBehavior = PlayerWeaponsComponent.weaponOrder[crosshairHit.collider.gameObject.GetComponent<WeaponPickup>().weaponNumber].GetComponent<WeaponBehavior>();
							WeaponPickup weaponPickup = crosshairHit.collider.gameObject.GetComponent<WeaponPickup>();
							bool hasPistol = false;
							if (PlayerWeaponsComponent.weaponOrder[BaseLogic._weaponSlot1_real].GetComponent<WeaponBehavior>().isPistol || BaseLogic._weaponSlot3_real != 0)
							{
								hasPistol = true;
							}
							if (PlayerWeaponsComponent.totalWeapons >= 3 || (weaponBehavior.isPistol && hasPistol) || (PlayerWeaponsComponent.totalWeapons >= 2 && !hasPistol && !weaponBehavior.isPistol))
							{
								if (!weaponBehavior.dropWillDupe)
								{
									if (!useSwapReticle)
									{
										if (weaponPickup.weaponPickupReticle)
										{
											pickupTex = weaponPickup.weaponPickupReticle;
										}
										else
										{
											pickupTex = pickupReticle;
										}
									}
									else
									{
										pickupTex = swapReticle;
									}
								}
								else if (!weaponPickup.removeOnUse)
								{
									pickupTex = noPickupReticle;
								}
								else if (weaponPickup.weaponPickupReticle)
								{
									pickupTex = weaponPickup.weaponPickupReticle;
								}
								else
								{
									pickupTex = pickupReticle;
								}
							}
							else if ((weaponBehavior.haveWeapon == 0 && !weaponBehavior.dropWillDupe) || weaponPickup.removeOnUse)
							{
								if (weaponPickup.weaponPickupReticle)
								{
									pickupTex = weaponPickup.weaponPickupReticle;
								}
								else
								{
									pickupTex = pickupReticle;
								}
							}
							else
							{
								pickupTex = noPickupReticle;
							}
						}
						else if (crosshairHit.collider.gameObject.GetComponent<ItemPickup>())
						{
							bool hasFreeSlot = false;
							for (int i = 0; i < BaseLogic.PLAYER_ALLSLOTS; i++)
							{
								if (BaseLogic.PLAYER_SLOT_REAL[i] == 0)
								{
									hasFreeSlot = true;
									break;
								}
							}
							if (hasFreeSlot)
							{
								pickupTex = pickupReticle;
							}
							else
							{
								pickupTex = noPickupReticle;
							}
						}
						else if (crosshairHit.collider.GetComponent<MaskPickup>() || crosshairHit.collider.GetComponent<HelmetPickup>() || crosshairHit.collider.GetComponent<BackPackPickup>() || crosshairHit.collider.GetComponent<ClothPickup>())
						{
							pickupTex = clothReticle;
						}
						else if (crosshairHit.collider.GetComponent<DamageZone>())
						{
							pickupTex = driverReticle;
						}
						else if (crosshairHit.collider.GetComponent<LiftSystem>() && crosshairHit.collider.GetComponent<LiftSystem>().isGenerator && !crosshairHit.collider.GetComponent<LiftSystem>().isGeneratorOn && !crosshairHit.collider.GetComponent<LiftSystem>().isGeneratorInBunker)
						{
							pickupTex = fuelReticle;
						}
						else if (crosshairHit.collider.gameObject.GetComponent<DoorInteractive>())
						{
							if (crosshairHit.collider.gameObject.GetComponent<DoorInteractive>().Closed)
							{
								pickupTex = keyReticle;
							}
							else
							{
								pickupTex = pickupReticle;
							}
						}
						else
						{
							pickupTex = pickupReticle;
							CROSSHAIR_LABEL.SetActive(false);
						}
						UpdateReticle(reticleType: false);
					}
					else
					{
						UpdateReticle(reticleType: true);
						CROSSHAIR_LABEL.SetActive(false);
					}
				}
				else
				{
					UpdateReticle(reticleType: true);
					CROSSHAIR_LABEL.SetActive(false);
				}
			}
			else
			{
				UpdateReticle(reticleType: true);
				CROSSHAIR_LABEL.SetActive(false);
			}
			crossHairTimer = Time.time;
		}
		switch (IronsightsComponent.zoomMode)
		{
		case Ironsights.zoomType.hold:
			zoomDelay = 0f;
			break;
		case Ironsights.zoomType.toggle:
			zoomDelay = 999f;
			break;
		case Ironsights.zoomType.both:
			zoomDelay = 0.4f;
			break;
		}
		if (usePlayerHunger)
		{
			if (lastHungerTime + hungerInterval < Time.time)
			{
				if (hungerPoints > 70)
				{
					AudioSource.PlayClipAtPoint(foodNeedSound[Random.Range(0, foodNeedSound.Length)], transform.position, 0.7f);
				}
				UpdateHunger(1);
			}
			if (hungerPoints == maxHungerPoints && lastStarveTime + starveInterval < Time.time && hitPointsReal > 0)
			{
				HealPlayer(starveAmt);
				Object.Instantiate(painFadeObj).GetComponent<PainFade>().FadeIn(PainColor, 0.75f);
				if (hitPointsReal < 1)
				{
					SendMessage("Die");
				}
				timeLastDamaged = Time.time;
				lastStarveTime = Time.time;
			}
		}
		if (usePlayerTemperature)
		{
			if (lastTemperatureTime + temperatureInterval + BaseLogic._clothMaskTermo + BaseLogic._clothPantsTermo + BaseLogic._clothShirtTermo + BaseLogic._clothShoesTermo < Time.time)
			{
				if (temperaturePoints > 70)
				{
					AudioSource.PlayClipAtPoint(temperatureNeedSound[Random.Range(0, temperatureNeedSound.Length)], transform.position, 0.7f);
				}
				UpdateTemperature(1);
			}
			if (temperaturePoints == maxTemperaturePoints && lastTemperatureDamTime + temperatureDamInterval + BaseLogic._clothMaskTermo + BaseLogic._clothPantsTermo + BaseLogic._clothShirtTermo + BaseLogic._clothShoesTermo < Time.time && hitPointsReal > 0)
			{
				HealPlayer(temperatureDamAmt);
				Object.Instantiate(painFadeObj).GetComponent<PainFade>().FadeIn(PainColor, 0.75f);
				if (hitPointsReal < 1)
				{
					SendMessage("Die");
				}
				timeLastDamaged = Time.time;
				lastTemperatureDamTime = Time.time;
			}
		}
		if (!usePlayerThirst)
		{
			return;
		}
		if (lastThirstTime + thirstInterval < Time.time)
		{
			if (thirstPoints > 70)
			{
				AudioSource.PlayClipAtPoint(waterNeedSound[Random.Range(0, waterNeedSound.Length)], transform.position, 0.7f);
			}
			UpdateThirst(1);
		}
		if (thirstPoints == maxThirstPoints && lastThirstDamTime + thirstDamInterval < Time.time && hitPointsReal > 0)
		{
			HealPlayer(thirstDamAmt);
			Object.Instantiate(painFadeObj).GetComponent<PainFade>().FadeIn(PainColor, 0.75f);
			if (hitPointsReal < 1)
			{
				Die();
			}
			timeLastDamaged = Time.time;
			lastThirstDamTime = Time.time;
		}
	}

	private void UpdateReticle(bool reticleType)
	{
		if (!reticleType)
		{
			CrosshairGuiObjInstance.GetComponent<GUITexture>().texture = pickupTex;
			CrosshairGuiObjInstance.GetComponent<GUITexture>().color = pickupReticleColor;
			crosshairTextureState = true;
		}
		else
		{
			CrosshairGuiObjInstance.GetComponent<GUITexture>().texture = aimingReticle;
			CrosshairGuiObjInstance.GetComponent<GUITexture>().color = reticleColor;
			crosshairTextureState = false;
		}
	}

	public void HealPlayer(int healAmt)
	{
		if (hitPointsReal + healAmt > maximumHitPoints)
		{
			SetHitPoints(maximumHitPoints);
		}
		else
		{
			SetHitPoints(hitPointsReal + healAmt);
		}
		if (Network.PLAYER)
		{
			Network.PLAYER.GetComponent<HeroBase>().SetHitPoints(hitPointsReal);
			Network.PLAYER.GetComponent<PhotonView>().RPC("SetHP", PhotonTargets.Others, System.Convert.ToInt32(hitPointsReal));
		}
	}

	public void UpdateHunger(int hungerAmt)
	{
		if (hitPointsReal >= 1)
		{
			if (hungerPoints + hungerAmt > maxHungerPoints)
			{
				SetHungerPoints(maxHungerPoints);
			}
			else
			{
				SetHungerPoints(hungerPoints + hungerAmt);
			}
			lastHungerTime = Time.time;
		}
	}

	public void UpdateThirst(int thirstAmt)
	{
		if (hitPointsReal >= 1)
		{
			if (thirstPoints + thirstAmt > maxThirstPoints)
			{
				SetThirstPoints(maxThirstPoints);
			}
			else
			{
				SetThirstPoints(thirstPoints + thirstAmt);
			}
			lastThirstTime = Time.time;
		}
	}

	public void UpdateTemperature(int temperatureAmt)
	{
		if (hitPointsReal < 1 || BaseLogic.GAME_MODE == 5)
		{
			return;
		}
		if (temperaturePoints + temperatureAmt > maxTemperaturePoints)
		{
			SetTemperaturePoints(maxTemperaturePoints);
		}
		else if (BaseLogic.INWATER)
		{
			SetTemperaturePoints(Mathf.Min(temperaturePoints + temperatureAmt * 5, maxTemperaturePoints));
		}
		else
		{
			SetTemperaturePoints(temperaturePoints + temperatureAmt);
		}
		lastTemperatureTime = Time.time;
	}

	private void SetCrosshairType()
	{
		solidEnterCount = 0;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (!(Time.time < sleepStartTimer + 5f) && Network.PLAYER)
		{
			if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE)
			{
				solidEnterCount = 0;
			}
			else if (other.gameObject.layer == 10 && other.gameObject.name != Terrain.activeTerrain.name && other.tag != "Vehicle" && other.gameObject.layer != 23 && other.gameObject.layer != 25 && !other.gameObject.GetComponent<RigidBodyExplore>() && !other.gameObject.GetComponent<DoorInteractive>() && !other.isTrigger)
			{
				solidEnterCount++;
				if (solidEnterCount >= 2)
				{
					solidEnterCount = 0;
					ApplyDamage(200);
				}
			}
		}
	}

	public void PlayMusic()
	{
		if (!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().clip = _musics[Random.Range(0, _musics.Length)];
			GetComponent<AudioSource>().Play();
		}
	}

	public void ApplyDamage(int damage)
	{
		if (Network.PLAYER)
		{
			Network.PLAYER.GetComponent<PhotonView>().RPC("Attack", PhotonTargets.Others, damage);
			ApplyDamage2(damage);
		}
	}

	public void ApplyDamage2(int damage)
	{
		if (BaseLogic.PLAYER_DEATH)
		{
			return;
		}
		PlayMusic();
		timeLastDamaged = Time.time;
		SetHitPoints(hitPointsReal - damage);
		Object.Instantiate(painFadeObj).GetComponent<PainFade>().FadeIn(PainColor, 0.75f);
		FPSRigidBodyWalker walker = GetComponent<FPSRigidBodyWalker>();
		if (Network.PLAYER && Network.PLAYER.GetComponent<HeroBase>().VEHICLE || !walker.holdingBreath)
		{
			if (Time.time > gotHitTimer + 3f)
			{
				if (hitPointsReal < 40 || damage > 30)
				{
					AudioSource.PlayClipAtPoint(painBig[Random.Range(0, painBig.Length)], mainCamTransform.position);
				}
				else
				{
					AudioSource.PlayClipAtPoint(painLittle[Random.Range(0, painLittle.Length)], mainCamTransform.position);
				}
				gotHitTimer = Time.time;
			}
		}
		else if (Time.time > gotHitTimer + 3f && painDrown)
		{
			AudioSource.PlayClipAtPoint(painDrown, mainCamTransform.position);
			gotHitTimer = Time.time;
		}
		int kickX = Random.Range(100, -100);
		if (kickX < 50 && kickX > 0)
		{
			kickX = 50;
		}
		if (kickX < 0 && kickX > -50)
		{
			kickX = -50;
		}
		int kickY = Random.Range(100, -100);
		if (kickY < 50 && kickY > 0)
		{
			kickY = 50;
		}
		if (kickY < 0 && kickY > -50)
		{
			kickY = -50;
		}
		Quaternion to = Quaternion.Euler(mainCamTransform.localRotation.eulerAngles - new Vector3(kickX, kickY, 0f));
		float t;
		if (zoomed)
		{
			t = (float)damage / (painScreenKickAmt * 10f) / 3f;
		}
		else
		{
			t = (float)damage / (painScreenKickAmt * 10f);
		}
		t = Mathf.Clamp(t, 0f, 0.15f);
		mainCamTransform.localRotation = Quaternion.Slerp(mainCamTransform.localRotation, to, t);
		if (hitPointsReal <= 0)
		{
			Die();
		}
	}

	private void Die()
	{
		solidEnterCount = 0;
		if (BaseLogic.PLAYER_DEATH)
		{
			return;
		}
		if (Network.PLAYER && Network.PLAYER.GetComponent<HeroBase>().VEHICLE)
		{
			Network.PLAYER.GetComponent<HeroBase>().VEHICLE.SendMessage("ExitCar");
		}
		BaseLogic.PLAYER_DEATH = true;
		if (Network.PLAYER)
		{
			if (!Network.PLAYER.GetComponent<HeroBase>()._syncDead)
			{
				Network.PLAYER.SendMessage("Dead");
			}
			Network.PLAYER.GetComponent<PhotonView>().RPC("Death", PhotonTargets.Others, -1);
		}
		crosshairEnabled = false;
		BaseLogic.ClearDataBase();
		BaseLogic._player.SendMessage("SaveHero");
		GameObject underground = GameObject.Find("_UNDERGROUND");
		if (underground)
		{
			underground.SendMessage("ExitUnderGround");
		}
		GameObject waterZoneTrigger = GameObject.Find("!Water Zone Trigger");
		if (waterZoneTrigger)
		{
			waterZoneTrigger.SendMessage("OutWater");
		}
		BaseLogic.PLAYER_DEATH = true;
		if (GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Stop();
		}
		FPSRigidBodyWalker walker = GetComponent<FPSRigidBodyWalker>();
		PlayerWeapons playerWeapons = weaponObj.GetComponent<PlayerWeapons>();
		for (int i = 0; i < playerWeapons.weaponOrder.Length; i++)
		{
			if (playerWeapons.weaponOrder[i])
			{
				if (playerWeapons.weaponOrder[i].GetComponent<WeaponBehavior>().haveWeapon == 1)
				{
					playerWeapons.DropWeapon(i);
					playerWeapons.weaponOrder[i].GetComponent<WeaponBehavior>().SetHaveWeapon(0);
				}
				playerWeapons.weaponOrder[i].GetComponent<WeaponBehavior>().SetAmmo(0);
				if (playerWeapons.weaponOrder[i].GetComponent<WeaponBehavior>().meleeSwingDelay == 0f)
				{
					playerWeapons.weaponOrder[i].GetComponent<WeaponBehavior>().SetBulletsLeft(0);
				}
			}
		}
		playerWeapons.UpdateTotalWeapons();
		if (!walker.drowning)
		{
			AudioSource.PlayClipAtPoint(die, mainCamTransform.position);
		}
		else
		{
			AudioSource.PlayClipAtPoint(dieDrown, mainCamTransform.position);
		}
		walker.inputX = 0f;
		walker.inputY = 0f;
		walker.cancelSprint = true;
		Object.Instantiate(levelLoadFadeObj).GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 3f);
		BaseLogic.INWATER = false;
	}

	private void FadeIn(float _time)
	{
		Object.Instantiate(levelLoadFadeObj).GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, _time);
	}
}
