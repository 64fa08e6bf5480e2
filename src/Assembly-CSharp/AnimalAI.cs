using System;
using System.Collections;
using UnityEngine;

// Token: 0x020002A5 RID: 677
public class AnimalAI : MonoBehaviour
{
	// Token: 0x06000102 RID: 258 RVA: 0x0001E9C0 File Offset: 0x0001CBC0
	private void Awake()
	{
		this.delayReaction = UnityEngine.Random.Range(1f, 3.5f);
		float d = UnityEngine.Random.Range(1f, 1.2f);
		base.transform.localScale = new Vector3(d, d, d);
		if (this._animalType == 1)
		{
			this.baseModel.material = this.skins[UnityEngine.Random.Range(0, this.skins.Length)];
		}
		this.targetSearchMovedTimer = Time.time + (float)UnityEngine.Random.Range(5, 25);
		this.layerSet = ((1 << LayerMask.NameToLayer("Objects")) | (1 << LayerMask.NameToLayer("Arm")) | (1 << LayerMask.NameToLayer("Arm2")) | (1 << LayerMask.NameToLayer("NPCs")));
		this.layerSet = ~this.layerSet;
		if (this._animalType == 1)
		{
			this._scaleColls = 0.8f;
		}
		else
		{
			this._scaleColls = 1.6f;
		}
		if (this._animalType == 1 || this._animalType == 2)
		{
			this._animRun = "Run";
			this._animIdle = "Idled";
			this._animIdle2 = string.Empty;
			this._animAttack = "Attack";
			this._animAttack2 = "Attack Jump";
			this._animWalk = "Walk";
			this._animJump = "Jump Low";
			this.Bip01_NAME = "spine1_loResSpine1";
			this.LThigh_NAME = "leftLeg2_LoResUpperLeg";
			this.RThigh_NAME = "rightLeg2_LoResUpperLeg";
			this.LCalf_NAME = "leftLeg2_LoResFoot";
			this.RCalf_NAME = "rightLeg2_LoResFoot";
			this.Spine3_NAME = "spine1_loResSpine2";
			this.Head_NAME = "head1_head";
			this.LUpperArm_NAME = "leftLeg1_LoResUpperLeg";
			this.RUpperArm_NAME = "rightLeg1_LoResUpperLeg";
			this.LForearm_NAME = "leftLeg1_LoResFoot";
			this.RForearm_NAME = "rightLeg1_LoResFoot";
		}
		if (this.Moved)
		{
			this.status = "Walk";
		}
		else
		{
			this.status = "Idle";
		}
		this.myTransform = base.transform;
		this.CreateColidersWolf();

	}

	// Token: 0x06000103 RID: 259 RVA: 0x0001ED5C File Offset: 0x0001CF5C
	private void CreateColidersWolf()
	{
		foreach (Transform transform in base.gameObject.GetComponentsInChildren<Transform>())
		{
			if (transform.name == this.Bip01_NAME)
			{
				this.Bip01 = transform;
				this.Bip01bc = this.Bip01.gameObject.AddComponent<BoxCollider>();
				this.Bip01bc.center = new Vector3(0.0113878f, 0.002480105f, 0.03862743f);
				this.Bip01bc.size = new Vector3(0.25f * this._scaleColls, 0.3f * this._scaleColls, 0.4f * this._scaleColls);
				this.Bip01.tag = "armAnimal";
				this.Bip01.gameObject.layer = 21;
				this.Bip01.gameObject.AddComponent<InputDamage>();
				this.Bip01.gameObject.GetComponent<InputDamage>().HeroBase = base.gameObject;
				this.Bip01.gameObject.GetComponent<InputDamage>().DamageMult = 1.5f;
			}
			else if (transform.name == this.LThigh_NAME)
			{
				this.LThigh = transform;
				this.LThighbc = this.LThigh.gameObject.AddComponent<CapsuleCollider>();
				this.LThighbc.center = new Vector3(-0.24f, 0f, 0f);
				this.LThighbc.radius = 0.112451494f * this._scaleColls;
				this.LThighbc.height = 0.58840466f * this._scaleColls;
				this.LThighbc.direction = 0;
				this.LThigh.tag = "armAnimal";
				this.LThigh.gameObject.layer = 21;
				this.LThigh.gameObject.AddComponent<InputDamage>();
				this.LThigh.gameObject.GetComponent<InputDamage>().HeroBase = base.gameObject;
				this.LThigh.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (transform.name == this.RThigh_NAME)
			{
				this.RThigh = transform;
				this.RThighbc = this.RThigh.gameObject.AddComponent<CapsuleCollider>();
				this.RThighbc.center = new Vector3(-0.24f, 0f, 0f);
				this.RThighbc.radius = 0.112451494f * this._scaleColls;
				this.RThighbc.height = 0.58840466f * this._scaleColls;
				this.RThighbc.direction = 0;
				this.RThigh.tag = "armAnimal";
				this.RThigh.gameObject.layer = 21;
				this.RThigh.gameObject.AddComponent<InputDamage>();
				this.RThigh.gameObject.GetComponent<InputDamage>().HeroBase = base.gameObject;
				this.RThigh.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (transform.name == this.LCalf_NAME)
			{
				this.LCalf = transform;
				this.LCalfbc = this.LCalf.gameObject.AddComponent<CapsuleCollider>();
				this.LCalfbc.center = new Vector3(-0.1024423f, 0f, 0f);
				this.LCalfbc.radius = 0.09902002f * this._scaleColls;
				this.LCalfbc.height = 0.5795598f * this._scaleColls;
				this.LCalfbc.direction = 0;
				this.LCalf.tag = "armAnimal";
				this.LCalf.gameObject.layer = 21;
				this.LCalf.gameObject.AddComponent<InputDamage>();
				this.LCalf.gameObject.GetComponent<InputDamage>().HeroBase = base.gameObject;
				this.LCalf.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (transform.name == this.RCalf_NAME)
			{
				this.RCalf = transform;
				this.RCalfbc = this.RCalf.gameObject.AddComponent<CapsuleCollider>();
				this.RCalfbc.center = new Vector3(-0.1024423f, 0f, 0f);
				this.RCalfbc.radius = 0.09902002f * this._scaleColls;
				this.RCalfbc.height = 0.5795598f * this._scaleColls;
				this.RCalfbc.direction = 0;
				this.RCalf.tag = "armAnimal";
				this.RCalf.gameObject.layer = 21;
				this.RCalf.gameObject.AddComponent<InputDamage>();
				this.RCalf.gameObject.GetComponent<InputDamage>().HeroBase = base.gameObject;
				this.RCalf.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (transform.name == this.Spine3_NAME)
			{
				this.Spine3 = transform;
				this.Spine3bc = this.Spine3.gameObject.AddComponent<BoxCollider>();
				this.Spine3bc.center = new Vector3(-0.1755065f, 0.01798823f, 0.12883f);
				this.Spine3bc.size = new Vector3(1.296659f * this._scaleColls, 0.4239387f * this._scaleColls, 0.4441375f * this._scaleColls);
				this.Spine3.tag = "armAnimal";
				this.Spine3.gameObject.layer = 21;
				this.Spine3.gameObject.AddComponent<InputDamage>();
				this.Spine3.gameObject.GetComponent<InputDamage>().HeroBase = base.gameObject;
				this.Spine3.gameObject.GetComponent<InputDamage>().DamageMult = 1.5f;
			}
			else if (transform.name == this.Head_NAME)
			{
				this.Head = transform;
				this.Headbc = this.Head.gameObject.AddComponent<SphereCollider>();
				if (this._animalType == 6)
				{
					this.Headbc.center = new Vector3(-0.1f, 0.03f, 1.41561e-07f);
				}
				else
				{
					this.Headbc.center = new Vector3(0f, 0.04f, 0.05f);
				}
				this.Headbc.radius = 0.18f * this._scaleColls;
				this.Head.tag = "armAnimal";
				this.Head.gameObject.layer = 21;
				this.Head.gameObject.AddComponent<InputDamage>();
				this.Head.gameObject.GetComponent<InputDamage>().HeroBase = base.gameObject;
				this.Head.gameObject.GetComponent<InputDamage>().DamageMult = 5f;
			}
			else if (transform.name == this.LUpperArm_NAME)
			{
				this.LUpperArm = transform;
				this.LUpperArmbc = this.LUpperArm.gameObject.AddComponent<CapsuleCollider>();
				this.LUpperArmbc.center = new Vector3(-0.05121344f, 0f, 0f);
				this.LUpperArmbc.radius = 0.11060784f * this._scaleColls;
				this.LUpperArmbc.height = 0.5806956f;
				this.LUpperArmbc.direction = 0;
				this.LUpperArm.tag = "armAnimal";
				this.LUpperArm.gameObject.layer = 21;
				this.LUpperArm.gameObject.AddComponent<InputDamage>();
				this.LUpperArm.gameObject.GetComponent<InputDamage>().HeroBase = base.gameObject;
				this.LUpperArm.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (transform.name == this.RUpperArm_NAME)
			{
				this.RUpperArm = transform;
				this.RUpperArmbc = this.RUpperArm.gameObject.AddComponent<CapsuleCollider>();
				this.RUpperArmbc.center = new Vector3(-0.05121344f, 0f, 0f);
				this.RUpperArmbc.radius = 0.11060784f * this._scaleColls;
				this.RUpperArmbc.height = 0.5806956f;
				this.RUpperArmbc.direction = 0;
				this.RUpperArm.tag = "armAnimal";
				this.RUpperArm.gameObject.layer = 21;
				this.RUpperArm.gameObject.AddComponent<InputDamage>();
				this.RUpperArm.gameObject.GetComponent<InputDamage>().HeroBase = base.gameObject;
				this.RUpperArm.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (transform.name == this.LForearm_NAME)
			{
				this.LForearm = transform;
				this.LForearmbc = this.LForearm.gameObject.AddComponent<CapsuleCollider>();
				this.LForearmbc.center = new Vector3(0.07f, 0f, 0.07f);
				this.LForearmbc.radius = 0.078f;
				this.LForearmbc.height = 0.55f;
				this.LForearmbc.direction = 0;
				this.LForearm.tag = "armAnimal";
				this.LForearm.gameObject.layer = 21;
				this.LForearm.gameObject.AddComponent<InputDamage>();
				this.LForearm.gameObject.GetComponent<InputDamage>().HeroBase = base.gameObject;
				this.LForearm.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (transform.name == this.RForearm_NAME)
			{
				this.RForearm = transform;
				this.RForearmbc = this.RForearm.gameObject.AddComponent<CapsuleCollider>();
				this.RForearmbc.center = new Vector3(0.07f, 0f, 0.07f);
				this.RForearmbc.radius = 0.078f;
				this.RForearmbc.height = 0.55f;
				this.RForearmbc.direction = 0;
				this.RForearm.tag = "armAnimal";
				this.RForearm.gameObject.layer = 21;
				this.RForearm.gameObject.AddComponent<InputDamage>();
				this.RForearm.gameObject.GetComponent<InputDamage>().HeroBase = base.gameObject;
				this.RForearm.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
		}
		if (!this.Bip01.GetComponent<Rigidbody>())
		{
			this.Bip01rb = this.Bip01.gameObject.AddComponent<Rigidbody>();
			this.Bip01rb.mass = 1.5625f;
			this.LThighrb = this.LThigh.gameObject.AddComponent<Rigidbody>();
			this.LThighrb.mass = 0.9375f;
			this.LThighhj = this.LThigh.gameObject.AddComponent<CharacterJoint>();
			this.LThighhj.connectedBody = this.Bip01rb;
			this.LThighhj.axis = new Vector3(0f, -1f, 0f);
			this.LThighhj.swingAxis = new Vector3(0f, 0f, 1f);
			this.RThighrb = this.RThigh.gameObject.AddComponent<Rigidbody>();
			this.RThighrb.mass = 0.9375f;
			this.RThighhj = this.RThigh.gameObject.AddComponent<CharacterJoint>();
			this.RThighhj.connectedBody = this.Bip01rb;
			this.RThighhj.axis = new Vector3(0f, -1f, 0f);
			this.RThighhj.swingAxis = new Vector3(0f, 0f, 1f);
			this.LCalfrb = this.LCalf.gameObject.AddComponent<Rigidbody>();
			this.LCalfrb.mass = 0.9375f;
			this.LCalfhj = this.LCalf.gameObject.AddComponent<CharacterJoint>();
			this.LCalfhj.connectedBody = this.LThighrb;
			this.LCalfhj.axis = new Vector3(0f, -1f, 0f);
			this.LCalfhj.swingAxis = new Vector3(0f, 0f, 1f);
			this.RCalfrb = this.RCalf.gameObject.AddComponent<Rigidbody>();
			this.RCalfrb.mass = 0.9375f;
			this.RCalfhj = this.RCalf.gameObject.AddComponent<CharacterJoint>();
			this.RCalfhj.connectedBody = this.RThighrb;
			this.RCalfhj.axis = new Vector3(0f, -1f, 0f);
			this.RCalfhj.swingAxis = new Vector3(0f, 0f, 1f);
			this.Spine3rb = this.Spine3.gameObject.AddComponent<Rigidbody>();
			this.Spine3rb.mass = 1.5625f;
			this.Spine3hj = this.Spine3.gameObject.AddComponent<CharacterJoint>();
			this.Spine3hj.connectedBody = this.Bip01rb;
			this.Spine3hj.axis = new Vector3(0f, -1f, 0f);
			this.Spine3hj.swingAxis = new Vector3(0f, 0f, -1f);
			this.Headrb = this.Head.gameObject.AddComponent<Rigidbody>();
			this.Headrb.mass = 0.625f;
			this.LUpperArmrb = this.LUpperArm.gameObject.AddComponent<Rigidbody>();
			this.LUpperArmrb.mass = 0.625f;
			this.LUpperArmhj = this.LUpperArm.gameObject.AddComponent<CharacterJoint>();
			this.LUpperArmhj.connectedBody = this.Spine3rb;
			this.LUpperArmhj.axis = new Vector3(0f, 0f, 1f);
			this.LUpperArmhj.swingAxis = new Vector3(1f, 0f, 0f);
			this.RUpperArmrb = this.RUpperArm.gameObject.AddComponent<Rigidbody>();
			this.RUpperArmrb.mass = 0.625f;
			this.RUpperArmhj = this.RUpperArm.gameObject.AddComponent<CharacterJoint>();
			this.RUpperArmhj.connectedBody = this.Spine3rb;
			this.RUpperArmhj.axis = new Vector3(0f, 0f, 1f);
			this.RUpperArmhj.swingAxis = new Vector3(1f, 0f, 0f);
			this.LForearmrb = this.LForearm.gameObject.AddComponent<Rigidbody>();
			this.LForearmrb.mass = 0.625f;
			this.LForearmhj = this.LForearm.gameObject.AddComponent<CharacterJoint>();
			this.LForearmhj.connectedBody = this.LUpperArmrb;
			this.LForearmhj.axis = new Vector3(1f, 0f, 0f);
			this.LForearmhj.swingAxis = new Vector3(0f, 0f, 1f);
			this.RForearmrb = this.RForearm.gameObject.AddComponent<Rigidbody>();
			this.RForearmrb.mass = 0.625f;
			this.RForearmhj = this.RForearm.gameObject.AddComponent<CharacterJoint>();
			this.RForearmhj.connectedBody = this.RUpperArmrb;
			this.RForearmhj.axis = new Vector3(1f, 0f, 0f);
			this.RForearmhj.swingAxis = new Vector3(0f, 0f, 1f);
			this.Bip01rb.GetComponent<Rigidbody>().isKinematic = true;
			this.LThighrb.GetComponent<Rigidbody>().isKinematic = true;
			this.RThighrb.GetComponent<Rigidbody>().isKinematic = true;
			this.LCalfrb.GetComponent<Rigidbody>().isKinematic = true;
			this.RCalfrb.GetComponent<Rigidbody>().isKinematic = true;
			this.Spine3rb.GetComponent<Rigidbody>().isKinematic = true;
			this.Headrb.GetComponent<Rigidbody>().isKinematic = true;
			this.LUpperArmrb.GetComponent<Rigidbody>().isKinematic = true;
			this.RUpperArmrb.GetComponent<Rigidbody>().isKinematic = true;
			this.LForearmrb.GetComponent<Rigidbody>().isKinematic = true;
			this.RForearmrb.GetComponent<Rigidbody>().isKinematic = true;
		}
	}

	// Token: 0x06000104 RID: 260 RVA: 0x0001FB72 File Offset: 0x0001DD72
	private void ApplyDamage(float _damage)
	{
		this.AttackRadius = 40000f;
		this.MaxAttackRadius = 65000f;
		this.HP -= _damage;
		if (this.HP <= 0f)
		{
			this.Death();
		}
	}

	// Token: 0x06000105 RID: 261 RVA: 0x0001FBAC File Offset: 0x0001DDAC
	private void CreateFood()
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("_ITEM_BS"), base.transform.position, Quaternion.identity);
		if (this._animalType >= 1 && this._animalType <= 3)
		{
			gameObject.SendMessage("ShowItem", 56);
			gameObject.GetComponent<ItemPickup>().ITEM_COUNT = UnityEngine.Random.Range(50, 100);
			gameObject.GetComponent<ItemPickup>().isLoot = false;
		}
		else
		{
			gameObject.GetComponent<ItemPickup>().lootType = 0;
			gameObject.GetComponent<ItemPickup>().inSceneObj = false;
			gameObject.GetComponent<ItemPickup>().isLoot = false;
			gameObject.SendMessage("GenerateLoot");
		}
		gameObject.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
		gameObject.GetComponent<Rigidbody>().useGravity = true;
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		gameObject.GetComponent<Rigidbody>().angularVelocity = base.transform.TransformDirection(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)));
		gameObject.name = "ITEM: " + base.name + ". Meat";
		if (BaseLogic.GAME_MODE == 6)
		{
			UnityEngine.Object.Destroy(gameObject, 60f);
		}
		else
		{
			UnityEngine.Object.Destroy(gameObject, 1200f);
		}
	}

	// Token: 0x06000106 RID: 262 RVA: 0x0001FD1C File Offset: 0x0001DF1C
	private void Death()
	{
		if (this.isDead)
		{
			return;
		}
		if (base.GetComponent<MissionObject>())
		{
			base.SendMessage("PickUpItem");
		}
		this.CreateFood();
		this.navigator.enabled = false;
		this.animator.enabled = false;
		this.isDead = true;
		if (Network.PLAYER)
		{
			Network.PLAYER.GetComponent<PhotonView>().RPC("DeadAnimal", PhotonTargets.Others, new object[]
			{
				base.gameObject.name
			});
		}
		this.RagdollOn();
		if (BaseLogic.GAME_MODE == 6)
		{
			BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY + 50);
			AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<BaseLogic>().KASSA, base.transform.position, 0.4f);
		}
	}

	// Token: 0x06000107 RID: 263 RVA: 0x0001FDE0 File Offset: 0x0001DFE0
	private void Death2()
	{
		if (this.isDead)
		{
			return;
		}
		if (base.GetComponent<MissionObject>())
		{
			base.SendMessage("PickUpItem");
		}
		this.CreateFood();
		this.navigator.enabled = false;
		this.animator.enabled = false;
		this.isDead = true;
		this.RagdollOn();
	}

	// Token: 0x06000108 RID: 264 RVA: 0x0001FE4C File Offset: 0x0001E04C
	private void RagdollOn()
	{
		this.Bip01rb.GetComponent<Rigidbody>().isKinematic = false;
		this.LThighrb.GetComponent<Rigidbody>().isKinematic = false;
		this.RThighrb.GetComponent<Rigidbody>().isKinematic = false;
		this.LCalfrb.GetComponent<Rigidbody>().isKinematic = false;
		this.RCalfrb.GetComponent<Rigidbody>().isKinematic = false;
		this.Spine3rb.GetComponent<Rigidbody>().isKinematic = false;
		this.LUpperArmrb.GetComponent<Rigidbody>().isKinematic = false;
		this.RUpperArmrb.GetComponent<Rigidbody>().isKinematic = false;
		this.LForearmrb.GetComponent<Rigidbody>().isKinematic = false;
		this.RForearmrb.GetComponent<Rigidbody>().isKinematic = false;
		this.Bip01.gameObject.layer = 26;
		this.LThigh.gameObject.layer = 26;
		this.RThigh.gameObject.layer = 26;
		this.LCalf.gameObject.layer = 26;
		this.RCalf.gameObject.layer = 26;
		this.Spine3.gameObject.layer = 26;
		this.Head.gameObject.layer = 26;
		this.LUpperArm.gameObject.layer = 26;
		this.RUpperArm.gameObject.layer = 26;
		this.LForearm.gameObject.layer = 26;
		this.RForearm.gameObject.layer = 26;
		this.Bip01rb.AddForceAtPosition(2f * base.transform.TransformDirection(Vector3.forward) / (Time.fixedDeltaTime * 100f), base.transform.position);
		UnityEngine.Object.Destroy(base.gameObject, 30f);
	}

	// Token: 0x06000109 RID: 265 RVA: 0x00020041 File Offset: 0x0001E241
	private void Start()
	{
		this.navigator.enabled = true;
	}

	// Token: 0x0600010A RID: 266 RVA: 0x0002004F File Offset: 0x0001E24F
	public void Jump()
	{
		if (this._animalType == 1 || this._animalType == 5 || this._animalType == 6)
		{
			this.animator.SetTrigger("Jump");
		}
	}

	// Token: 0x0600010B RID: 267 RVA: 0x00020080 File Offset: 0x0001E280
	private void Update()
	{
		if (this.isDead)
		{
			return;
		}
		if (Time.time > this._lodSysTimer + 10f)
		{
			float num = Vector3.Distance(Camera.main.transform.position, base.transform.position);
			if (num < 200f)
			{
				this.SMD_Root.SetActive(true);
				this._lodSys = false;
			}
			else
			{
				this.SMD_Root.SetActive(false);
				this._lodSys = true;
			}
			this._lodSysTimer = Time.time + UnityEngine.Random.Range(1f, 3f);
		}
		if (this.isMyDog == 0)
		{
			if (Time.time > this._updateTimer + this.delayReaction && this.target == null)
			{
				Vector3 vector = Camera.main.transform.position - this.myTransform.position;
				float sqrMagnitude = vector.sqrMagnitude;
				RaycastHit raycastHit;
				if (sqrMagnitude < this.AttackRadius && Network.PLAYER && Network.PLAYER.GetComponent<HeroBase>().VEHICLE == null && Physics.Linecast(this.Head.position, Camera.main.transform.position, out raycastHit, this.layerSet) && raycastHit.collider.tag == "Player" && FPSPlayer.hitPointsReal > 0 && !BaseLogic.INWATER)
				{
					base.GetComponent<AudioSource>().maxDistance = 7f;
					base.GetComponent<AudioSource>().clip = this.snd_attack[UnityEngine.Random.Range(0, this.snd_attack.Length)];
					base.GetComponent<AudioSource>().volume = 1f;
					base.GetComponent<AudioSource>().Play();
					Network.PLAYER.GetComponent<PhotonView>().RPC("SetTargetAnimal", PhotonTargets.Others, new object[]
					{
						string.Concat(new object[]
						{
							string.Empty,
							base.name,
							":",
							base.transform.position.x,
							":",
							base.transform.position.y,
							":",
							base.transform.position.z,
							":",
							this._animalType
						})
					});
					this.target = Network.PLAYER;
				}
				this._updateTimer = Time.time;
			}
			else if (this.target && Time.time > this._updateTimer + this.delayReaction)
			{
				if (Network.PLAYER && this.target == Network.PLAYER)
				{
					RaycastHit raycastHit2;
					if (Physics.Linecast(this.Head.position, Camera.main.transform.position, out raycastHit2, this.layerSet))
					{
						if (raycastHit2.collider.tag != "Player" || BaseLogic.INWATER)
						{
							this.target = null;
							Network.PLAYER.GetComponent<PhotonView>().RPC("SetTargetAnimalNull", PhotonTargets.Others, new object[]
							{
								string.Empty + base.gameObject.name
							});
							this.status = "Seeking";
							this.animator.SetBool("Seeking", true);
							this.animator.SetBool("Run", false);
							this.animator.SetBool("Idle", false);
							this.navigator.speed = 1.3f;
						}
					}
				}
				this._updateTimer = Time.time;
			}
			if (!this.isDead && this.target)
			{
				if (this.target.GetComponent<HeroBase>()._syncDead || this.target.GetComponent<HeroBase>().VEHICLE)
				{
					this.status = "Idle";
					this.target = null;
					this.animator.SetBool("Idle", true);
					this.animator.SetBool("Run", false);
					this.animator.SetBool("Seeking", false);
					this.navigator.SetDestination(base.transform.position);
					return;
				}
				Vector3 vector2 = this.target.transform.position - this.myTransform.position;
				float sqrMagnitude2 = vector2.sqrMagnitude;
				if (this._animalType != 4)
				{
					if (sqrMagnitude2 <= this.AttackDistance * 1.25f)
					{
						if (this.status != "Attack")
						{
							this.navigator.SetDestination(base.transform.position);
							this.animator.SetBool("Idle", true);
							this.animator.SetBool("Run", false);
							this.animator.SetBool("Seeking", false);
							this.status = "Attack";
						}
					}
					else if (sqrMagnitude2 < this.AttackRadius && this.status != "Run")
					{
						this.status = "Run";
					}
				}
				else if (this.status != "Alarm" && this.target.GetComponent<HeroBase>().hitPointsReal > 0 && sqrMagnitude2 < this.AttackRadius)
				{
					this.status = "Alarm";
				}
				if (this.status == "Run")
				{
					this.animator.SetBool("Run", true);
					this.animator.SetBool("Idle", false);
					this.animator.SetBool("Seeking", false);
					if (Time.time > this._stepTimer + 0.2)
					{
						this._stepTimer = Time.time;
					}
					this.navigator.speed = 4.5f;
					this.finalDestanation = this.target.transform.position;
					this.navigator.SetDestination(this.target.transform.position);
					return;
				}
				else if (this.status != "Alarm")
				{
					if (this.status == "Idle")
					{
						this.animator.SetBool("Idle", true);
						this.animator.SetBool("Run", false);
						this.animator.SetBool("Seeking", false);
						this.navigator.SetDestination(base.transform.position);
					}
					else if (this.status == "Attack" && Time.time > this._attackTimer + this.delayReaction)
					{
						if (Network.PLAYER && this.target == Network.PLAYER)
						{
							RaycastHit raycastHit3;
							if (Physics.Linecast(this.Head.position, Camera.main.transform.position, out raycastHit3, this.layerSet) && raycastHit3.collider.tag == "Player" && FPSPlayer.hitPointsReal > 0)
							{
								BaseLogic._player.SendMessage("ApplyDamage", (int)this.damage);
								base.GetComponent<AudioSource>().maxDistance = 55f;
								base.GetComponent<AudioSource>().clip = this.snd_attackFull[UnityEngine.Random.Range(0, this.snd_attackFull.Length)];
								base.GetComponent<AudioSource>().volume = 0.6f;
								base.GetComponent<AudioSource>().Play();
								this.animator.SetTrigger("Attack");
							}
							else
							{
								this.status = "Idle";
								this.target = null;
								this.animator.SetBool("Idle", true);
								this.animator.SetBool("Run", false);
								this.animator.SetBool("Seeking", false);
								Network.PLAYER.GetComponent<PhotonView>().RPC("SetTargetAnimalNull", PhotonTargets.Others, new object[]
								{
									string.Empty + base.gameObject.name
								});
							}
						}
						this._attackTimer = Time.time;
						return;
					}
				}
			}
			else if (!this.isDead && this.status == "Seeking" && Time.time > this._attackTimer + this.delayReaction)
			{
				NavMeshPath navMeshPath = new NavMeshPath();
				bool flag = this.navigator.CalculatePath(this.finalDestanation, navMeshPath);
				if (navMeshPath.status == NavMeshPathStatus.PathPartial)
				{
					this.navigator.SetDestination(this.oldfinalDestanation);
				}
				else
				{
					this.oldfinalDestanation = this.finalDestanation;
				}
				Vector3 vector3 = this.oldfinalDestanation - this.myTransform.position;
				float sqrMagnitude3 = vector3.sqrMagnitude;
				float num2 = 15f;
				if (sqrMagnitude3 < num2)
				{
					this.animator.SetBool("Idle", true);
					this.animator.SetBool("Seeking", false);
					this.animator.SetBool("Run", false);
					this.status = "Idle";
					this.navigator.SetDestination(this.myTransform.position);
				}
				this._attackTimer = Time.time;
			}
		}
	}

	// Token: 0x0600010C RID: 268 RVA: 0x00020895 File Offset: 0x0001EA95
	private IEnumerator setDestination()
	{
		yield return new WaitForSeconds(1.2f);
		this.navigator.SetDestination(base.transform.position);
		yield break;
	}

	// Token: 0x0400062F RID: 1583
	public int _animalType;

	// Token: 0x04000630 RID: 1584
	private Vector3 finalDestanation;

	// Token: 0x04000631 RID: 1585
	private Vector3 oldfinalDestanation;

	// Token: 0x04000632 RID: 1586
	public int isMyDog;

	// Token: 0x04000633 RID: 1587
	private float _stepTimer;

	// Token: 0x04000634 RID: 1588
	private float _stepTimer2;

	// Token: 0x04000635 RID: 1589
	public AudioClip[] steps;

	// Token: 0x04000636 RID: 1590
	public bool _inWater;

	// Token: 0x04000637 RID: 1591
	public Renderer baseModel;

	// Token: 0x04000638 RID: 1592
	public Material[] skins;

	// Token: 0x04000639 RID: 1593
	public GameObject SMD_Root;

	// Token: 0x0400063A RID: 1594
	private float delayReaction = 2f;

	// Token: 0x0400063B RID: 1595
	private float _lodSysTimer;

	// Token: 0x0400063C RID: 1596
	public bool _lodSys = true;

	// Token: 0x0400063D RID: 1597
	public bool Moved;

	// Token: 0x0400063E RID: 1598
	public Transform MovedTarget;

	// Token: 0x0400063F RID: 1599
	private float targetSearchMovedTimer;

	// Token: 0x04000640 RID: 1600
	public AudioClip[] snd_attackFull;

	// Token: 0x04000641 RID: 1601
	public AudioClip[] snd_attack;

	// Token: 0x04000642 RID: 1602
	public AudioClip[] snd_dead;

	// Token: 0x04000643 RID: 1603
	private float _updateTimer;

	// Token: 0x04000644 RID: 1604
	public float HP;

	// Token: 0x04000645 RID: 1605
	public float damage;

	// Token: 0x04000646 RID: 1606
	public GameObject target;

	// Token: 0x04000647 RID: 1607
	public int MoveSpeed;

	// Token: 0x04000648 RID: 1608
	public int RotationSpeed;

	// Token: 0x04000649 RID: 1609
	public float DistanceToTarget;

	// Token: 0x0400064A RID: 1610
	public bool HaveTarget;

	// Token: 0x0400064B RID: 1611
	private Transform myTransform;

	// Token: 0x0400064D RID: 1613
	private GameObject[] gos;

	// Token: 0x0400064E RID: 1614
	public GameObject _model;

	// Token: 0x0400064F RID: 1615
	private float _attackTimer;

	// Token: 0x04000650 RID: 1616
	public float AttackRadius = 50f;

	// Token: 0x04000651 RID: 1617
	public float MaxAttackRadius = 100f;

	// Token: 0x04000652 RID: 1618
	public float BackRadius = 5f;

	// Token: 0x04000653 RID: 1619
	public float AttackDistance = 2f;

	// Token: 0x04000654 RID: 1620
	public bool AttackPlayer = true;

	// Token: 0x04000655 RID: 1621
	public string status = string.Empty;

	// Token: 0x04000656 RID: 1622
	private Rigidbody[] rbs;

	// Token: 0x04000657 RID: 1623
	private Component[] tmp;

	// Token: 0x04000658 RID: 1624
	private int i;

	// Token: 0x04000659 RID: 1625
	public Transform Bip01;

	// Token: 0x0400065A RID: 1626
	public BoxCollider Bip01bc;

	// Token: 0x0400065B RID: 1627
	public Rigidbody Bip01rb;

	// Token: 0x0400065C RID: 1628
	private string Bip01_NAME = string.Empty;

	// Token: 0x0400065D RID: 1629
	private Transform LThigh;

	// Token: 0x0400065E RID: 1630
	public CapsuleCollider LThighbc;

	// Token: 0x0400065F RID: 1631
	private Rigidbody LThighrb;

	// Token: 0x04000660 RID: 1632
	private CharacterJoint LThighhj;

	// Token: 0x04000661 RID: 1633
	public Transform RThigh;

	// Token: 0x04000662 RID: 1634
	public CapsuleCollider RThighbc;

	// Token: 0x04000663 RID: 1635
	private Rigidbody RThighrb;

	// Token: 0x04000664 RID: 1636
	private CharacterJoint RThighhj;

	// Token: 0x04000665 RID: 1637
	private string LThigh_NAME = string.Empty;

	// Token: 0x04000666 RID: 1638
	private string RThigh_NAME = string.Empty;

	// Token: 0x04000667 RID: 1639
	private Transform LCalf;

	// Token: 0x04000668 RID: 1640
	public CapsuleCollider LCalfbc;

	// Token: 0x04000669 RID: 1641
	private Rigidbody LCalfrb;

	// Token: 0x0400066A RID: 1642
	private CharacterJoint LCalfhj;

	// Token: 0x0400066B RID: 1643
	private Transform RCalf;

	// Token: 0x0400066C RID: 1644
	public CapsuleCollider RCalfbc;

	// Token: 0x0400066D RID: 1645
	private Rigidbody RCalfrb;

	// Token: 0x0400066E RID: 1646
	private CharacterJoint RCalfhj;

	// Token: 0x0400066F RID: 1647
	private string LCalf_NAME = string.Empty;

	// Token: 0x04000670 RID: 1648
	private string RCalf_NAME = string.Empty;

	// Token: 0x04000671 RID: 1649
	private Transform Spine3;

	// Token: 0x04000672 RID: 1650
	public BoxCollider Spine3bc;

	// Token: 0x04000673 RID: 1651
	private Rigidbody Spine3rb;

	// Token: 0x04000674 RID: 1652
	private CharacterJoint Spine3hj;

	// Token: 0x04000675 RID: 1653
	private string Spine3_NAME = string.Empty;

	// Token: 0x04000676 RID: 1654
	public Transform Head;

	// Token: 0x04000677 RID: 1655
	public SphereCollider Headbc;

	// Token: 0x04000678 RID: 1656
	private Rigidbody Headrb;

	// Token: 0x04000679 RID: 1657
	private CharacterJoint Headhj;

	// Token: 0x0400067A RID: 1658
	private string Head_NAME = string.Empty;

	// Token: 0x0400067B RID: 1659
	private Transform LUpperArm;

	// Token: 0x0400067C RID: 1660
	public CapsuleCollider LUpperArmbc;

	// Token: 0x0400067D RID: 1661
	private Rigidbody LUpperArmrb;

	// Token: 0x0400067E RID: 1662
	private CharacterJoint LUpperArmhj;

	// Token: 0x0400067F RID: 1663
	private Transform RUpperArm;

	// Token: 0x04000680 RID: 1664
	public CapsuleCollider RUpperArmbc;

	// Token: 0x04000681 RID: 1665
	private Rigidbody RUpperArmrb;

	// Token: 0x04000682 RID: 1666
	private CharacterJoint RUpperArmhj;

	// Token: 0x04000683 RID: 1667
	private string LUpperArm_NAME = string.Empty;

	// Token: 0x04000684 RID: 1668
	private string RUpperArm_NAME = string.Empty;

	// Token: 0x04000685 RID: 1669
	public Transform LForearm;

	// Token: 0x04000686 RID: 1670
	public CapsuleCollider LForearmbc;

	// Token: 0x04000687 RID: 1671
	private Rigidbody LForearmrb;

	// Token: 0x04000688 RID: 1672
	private CharacterJoint LForearmhj;

	// Token: 0x04000689 RID: 1673
	public Transform RForearm;

	// Token: 0x0400068A RID: 1674
	public CapsuleCollider RForearmbc;

	// Token: 0x0400068B RID: 1675
	private Rigidbody RForearmrb;

	// Token: 0x0400068C RID: 1676
	private CharacterJoint RForearmhj;

	// Token: 0x0400068D RID: 1677
	private string LForearm_NAME = string.Empty;

	// Token: 0x0400068E RID: 1678
	private string RForearm_NAME = string.Empty;

	// Token: 0x0400068F RID: 1679
	public GameObject prefab;

	// Token: 0x04000690 RID: 1680
	public Transform targetX;

	// Token: 0x04000691 RID: 1681
	public bool isDead;

	// Token: 0x04000692 RID: 1682
	private float _scaleColls;

	// Token: 0x04000693 RID: 1683
	public int PRICE_MONEY;

	// Token: 0x04000694 RID: 1684
	public int PRICE_XP;

	// Token: 0x04000695 RID: 1685
	private int layerSet;

	// Token: 0x04000696 RID: 1686
	public Animator animator;

	// Token: 0x04000697 RID: 1687
	public NavMeshAgent navigator;

	// Token: 0x04000698 RID: 1688
	private string _animRun = string.Empty;

	// Token: 0x04000699 RID: 1689
	private string _animWalk = string.Empty;

	// Token: 0x0400069A RID: 1690
	private string _animIdle = string.Empty;

	// Token: 0x0400069B RID: 1691
	public string _animIdle2 = string.Empty;

	// Token: 0x0400069C RID: 1692
	private string _animAttack = string.Empty;

	// Token: 0x0400069D RID: 1693
	private string _animAttack2 = string.Empty;

	// Token: 0x0400069E RID: 1694
	private string _animJump = string.Empty;

	// Token: 0x0400069F RID: 1695
	private Vector3 moveDirection = Vector3.zero;
}
