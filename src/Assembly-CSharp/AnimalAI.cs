/*
 * Runs one animal's life: it sets up the animal's look and body when it wakes, then each frame
 * decides whether to chase and bite the local player, and on death it drops loot and turns into a
 * ragdoll. Awake randomizes size, skin and reaction delay and picks bone names by type.
 * CreateColidersWolf then adds hit colliders and a jointed, kinematic body to those bones. Update
 * shares state with later frames through the string field status and several Time.time timers, and
 * tells other clients about target changes by Photon RPC. ApplyDamage widens detection and calls
 * Death at zero HP; Death drops food, stops navigation and animation, and releases the ragdoll.
 */
using System;
using System.Collections;
using UnityEngine;

public class AnimalAI : MonoBehaviour
{
	/// <summary>
	/// Sets up per-instance state before Start runs. The bone-name fields must be filled here,
	/// before CreateColidersWolf matches child transforms against them, and only types 1 and 2
	/// assign them in this method.
	/// </summary>
	private void Awake()
	{
		// Seconds between detection checks, attack checks and seeking checks in Update. A random 1
		// to 3.5 keeps several animals from acting on the same frame.
		this.delayReaction = UnityEngine.Random.Range(1f, 3.5f);
		// Uniform scale between 1 and 1.2, applied on all three axes.
		float d = UnityEngine.Random.Range(1f, 1.2f);
		transform.localScale = new Vector3(d, d, d);
		if (this._animalType == 1)
		{
			// Random.Range with ints excludes the upper bound, so any index from 0 to skins.Length
			// - 1 can be picked.
			this.baseModel.material = this.skins[UnityEngine.Random.Range(0, this.skins.Length)];
		}
		this.targetSearchMovedTimer = Time.time + (float)UnityEngine.Random.Range(5, 25);
		// Builds a bit mask of four named layers and then inverts it. The Linecasts that use
		// layerSet therefore hit every layer except those four.
		this.layerSet = ((1 << LayerMask.NameToLayer("Objects")) | (1 << LayerMask.NameToLayer("Arm")) | (1 << LayerMask.NameToLayer("Arm2")) | (1 << LayerMask.NameToLayer("NPCs")));
		this.layerSet = ~this.layerSet;
		// Most collider sizes are multiplied by this value. For example, the Bip01 box is 0.25
		// wide, which gives 0.2 for type 1 and 0.4 for any other type.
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
			// These strings must equal the child transform names exactly, because
			// CreateColidersWolf compares them with ==.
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
		// Moved chooses the starting status, either "Walk" or "Idle".
		if (this.Moved)
		{
			this.status = "Walk";
		}
		else
		{
			this.status = "Idle";
		}
		this.myTransform = transform;
		// Must come last, because it reads the bone names and _scaleColls set above.
		this.CreateColidersWolf();

	}

	/// <summary>
	/// Walks every descendant Transform and, for each of eleven bone names, attaches a collider,
	/// the tag "armAnimal", layer 21 and an InputDamage that points HeroBase back at this animal.
	/// The damage multiplier is 5 on the head, 1.5 on Bip01 and Spine3, and 1 on limbs. It then
	/// builds a joint tree. Thighs and Spine3 hang off Bip01, calves hang off thighs, upper limbs
	/// hang off Spine3, and forearms hang off upper limbs. The head gets a body but no joint.
	/// </summary>
	private void CreateColidersWolf()
	{
		// If two children share a matched name, each gets its own components, and the field keeps
		// the last one found.
		foreach (Transform child in gameObject.GetComponentsInChildren<Transform>())
		{
			if (child.name == this.Bip01_NAME)
			{
				this.Bip01 = child;
				this.Bip01bc = this.Bip01.gameObject.AddComponent<BoxCollider>();
				this.Bip01bc.center = new Vector3(0.0113878f, 0.002480105f, 0.03862743f);
				// Only the size is scaled. The center offset stays fixed in the bone's local
				// space.
				this.Bip01bc.size = new Vector3(0.25f * this._scaleColls, 0.3f * this._scaleColls, 0.4f * this._scaleColls);
				this.Bip01.tag = "armAnimal";
				this.Bip01.gameObject.layer = 21;
				this.Bip01.gameObject.AddComponent<InputDamage>();
				this.Bip01.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
				this.Bip01.gameObject.GetComponent<InputDamage>().DamageMult = 1.5f;
			}
			else if (child.name == this.LThigh_NAME)
			{
				this.LThigh = child;
				this.LThighbc = this.LThigh.gameObject.AddComponent<CapsuleCollider>();
				this.LThighbc.center = new Vector3(-0.24f, 0f, 0f);
				this.LThighbc.radius = 0.112451494f * this._scaleColls;
				this.LThighbc.height = 0.58840466f * this._scaleColls;
				// Direction 0 lays the capsule along the bone's local X axis.
				this.LThighbc.direction = 0;
				this.LThigh.tag = "armAnimal";
				this.LThigh.gameObject.layer = 21;
				this.LThigh.gameObject.AddComponent<InputDamage>();
				this.LThigh.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
				this.LThigh.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (child.name == this.RThigh_NAME)
			{
				this.RThigh = child;
				this.RThighbc = this.RThigh.gameObject.AddComponent<CapsuleCollider>();
				this.RThighbc.center = new Vector3(-0.24f, 0f, 0f);
				this.RThighbc.radius = 0.112451494f * this._scaleColls;
				this.RThighbc.height = 0.58840466f * this._scaleColls;
				this.RThighbc.direction = 0;
				this.RThigh.tag = "armAnimal";
				this.RThigh.gameObject.layer = 21;
				this.RThigh.gameObject.AddComponent<InputDamage>();
				this.RThigh.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
				this.RThigh.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (child.name == this.LCalf_NAME)
			{
				this.LCalf = child;
				this.LCalfbc = this.LCalf.gameObject.AddComponent<CapsuleCollider>();
				this.LCalfbc.center = new Vector3(-0.1024423f, 0f, 0f);
				this.LCalfbc.radius = 0.09902002f * this._scaleColls;
				this.LCalfbc.height = 0.5795598f * this._scaleColls;
				this.LCalfbc.direction = 0;
				this.LCalf.tag = "armAnimal";
				this.LCalf.gameObject.layer = 21;
				this.LCalf.gameObject.AddComponent<InputDamage>();
				this.LCalf.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
				this.LCalf.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (child.name == this.RCalf_NAME)
			{
				this.RCalf = child;
				this.RCalfbc = this.RCalf.gameObject.AddComponent<CapsuleCollider>();
				this.RCalfbc.center = new Vector3(-0.1024423f, 0f, 0f);
				this.RCalfbc.radius = 0.09902002f * this._scaleColls;
				this.RCalfbc.height = 0.5795598f * this._scaleColls;
				this.RCalfbc.direction = 0;
				this.RCalf.tag = "armAnimal";
				this.RCalf.gameObject.layer = 21;
				this.RCalf.gameObject.AddComponent<InputDamage>();
				this.RCalf.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
				this.RCalf.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (child.name == this.Spine3_NAME)
			{
				this.Spine3 = child;
				this.Spine3bc = this.Spine3.gameObject.AddComponent<BoxCollider>();
				this.Spine3bc.center = new Vector3(-0.1755065f, 0.01798823f, 0.12883f);
				this.Spine3bc.size = new Vector3(1.296659f * this._scaleColls, 0.4239387f * this._scaleColls, 0.4441375f * this._scaleColls);
				this.Spine3.tag = "armAnimal";
				this.Spine3.gameObject.layer = 21;
				this.Spine3.gameObject.AddComponent<InputDamage>();
				this.Spine3.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
				this.Spine3.gameObject.GetComponent<InputDamage>().DamageMult = 1.5f;
			}
			else if (child.name == this.Head_NAME)
			{
				this.Head = child;
				this.Headbc = this.Head.gameObject.AddComponent<SphereCollider>();
				// Type 6 uses its own head-sphere offset; every other type shares the second
				// offset.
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
				this.Head.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
				this.Head.gameObject.GetComponent<InputDamage>().DamageMult = 5f;
			}
			else if (child.name == this.LUpperArm_NAME)
			{
				this.LUpperArm = child;
				this.LUpperArmbc = this.LUpperArm.gameObject.AddComponent<CapsuleCollider>();
				this.LUpperArmbc.center = new Vector3(-0.05121344f, 0f, 0f);
				this.LUpperArmbc.radius = 0.11060784f * this._scaleColls;
				// Here the height is fixed and only the radius follows _scaleColls.
				this.LUpperArmbc.height = 0.5806956f;
				this.LUpperArmbc.direction = 0;
				this.LUpperArm.tag = "armAnimal";
				this.LUpperArm.gameObject.layer = 21;
				this.LUpperArm.gameObject.AddComponent<InputDamage>();
				this.LUpperArm.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
				this.LUpperArm.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (child.name == this.RUpperArm_NAME)
			{
				this.RUpperArm = child;
				this.RUpperArmbc = this.RUpperArm.gameObject.AddComponent<CapsuleCollider>();
				this.RUpperArmbc.center = new Vector3(-0.05121344f, 0f, 0f);
				this.RUpperArmbc.radius = 0.11060784f * this._scaleColls;
				this.RUpperArmbc.height = 0.5806956f;
				this.RUpperArmbc.direction = 0;
				this.RUpperArm.tag = "armAnimal";
				this.RUpperArm.gameObject.layer = 21;
				this.RUpperArm.gameObject.AddComponent<InputDamage>();
				this.RUpperArm.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
				this.RUpperArm.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (child.name == this.LForearm_NAME)
			{
				this.LForearm = child;
				this.LForearmbc = this.LForearm.gameObject.AddComponent<CapsuleCollider>();
				this.LForearmbc.center = new Vector3(0.07f, 0f, 0.07f);
				// Forearm capsules use fixed sizes with no _scaleColls factor.
				this.LForearmbc.radius = 0.078f;
				this.LForearmbc.height = 0.55f;
				this.LForearmbc.direction = 0;
				this.LForearm.tag = "armAnimal";
				this.LForearm.gameObject.layer = 21;
				this.LForearm.gameObject.AddComponent<InputDamage>();
				this.LForearm.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
				this.LForearm.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
			else if (child.name == this.RForearm_NAME)
			{
				this.RForearm = child;
				this.RForearmbc = this.RForearm.gameObject.AddComponent<CapsuleCollider>();
				this.RForearmbc.center = new Vector3(0.07f, 0f, 0.07f);
				this.RForearmbc.radius = 0.078f;
				this.RForearmbc.height = 0.55f;
				this.RForearmbc.direction = 0;
				this.RForearm.tag = "armAnimal";
				this.RForearm.gameObject.layer = 21;
				this.RForearm.gameObject.AddComponent<InputDamage>();
				this.RForearm.gameObject.GetComponent<InputDamage>().HeroBase = gameObject;
				this.RForearm.gameObject.GetComponent<InputDamage>().DamageMult = 1f;
			}
		}
		// Physics is built only when Bip01 has no Rigidbody yet, so a second call adds no more
		// bodies or joints.
		if (!this.Bip01.GetComponent<Rigidbody>())
		{
			this.Bip01rb = this.Bip01.gameObject.AddComponent<Rigidbody>();
			// Masses sum to 10. Bip01 and Spine3 have 1.5625 each, the four leg parts have 0.9375
			// each, and the head and four arm parts have 0.625 each: 3.125 + 3.75 + 3.125 = 10.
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
			// Kinematic bodies follow the animated bones and ignore forces until RagdollOn clears
			// this flag.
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

	/// <summary>
	/// Any hit raises AttackRadius to 40000 and MaxAttackRadius to 65000. Update compares
	/// AttackRadius with squared distances, so the player is then noticed from about 200 units
	/// instead of about 7. For example, HP 30 minus 35 gives -5, which calls Death.
	/// </summary>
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

	/// <summary>
	/// Spawns a pickup at the animal's position. Types 1 to 3 show item 56 with a count from 50 to
	/// 99, because the int Range excludes 100; other types generate loot. The pickup is then
	/// shrunk, given gravity and a random spin, and destroyed after 60 s in game mode 6 or 1200 s
	/// otherwise.
	/// </summary>
	private void CreateFood()
	{
		GameObject food = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("_ITEM_BS"), transform.position, Quaternion.identity);
		if (this._animalType >= 1 && this._animalType <= 3)
		{
			food.SendMessage("ShowItem", 56);
			food.GetComponent<ItemPickup>().ITEM_COUNT = UnityEngine.Random.Range(50, 100);
			food.GetComponent<ItemPickup>().isLoot = false;
		}
		else
		{
			food.GetComponent<ItemPickup>().lootType = 0;
			food.GetComponent<ItemPickup>().inSceneObj = false;
			food.GetComponent<ItemPickup>().isLoot = false;
			food.SendMessage("GenerateLoot");
		}
		food.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
		food.GetComponent<Rigidbody>().useGravity = true;
		food.GetComponent<Rigidbody>().isKinematic = false;
		// Each axis of the spin is from -1 to 1 radians per second, turned from the animal's local
		// space into world space.
		food.GetComponent<Rigidbody>().angularVelocity = transform.TransformDirection(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)));
		food.name = "ITEM: " + name + ". Meat";
		if (BaseLogic.GAME_MODE == 6)
		{
			UnityEngine.Object.Destroy(food, 60f);
		}
		else
		{
			UnityEngine.Object.Destroy(food, 1200f);
		}
	}

	/// <summary>
	/// isDead makes repeat calls do nothing, so only the first lethal hit drops food. The animator
	/// is turned off before RagdollOn so it stops posing the bones that physics now moves. The RPC
	/// sends this object's name so other clients can find their copy. In game mode 6 a kill also
	/// adds 50 money and plays a sound at the animal.
	/// </summary>
	private void Death()
	{
		if (this.isDead)
		{
			return;
		}
		if (GetComponent<MissionObject>())
		{
			SendMessage("PickUpItem");
		}
		this.CreateFood();
		this.navigator.enabled = false;
		this.animator.enabled = false;
		this.isDead = true;
		if (Network.PLAYER)
		{
			Network.PLAYER.GetComponent<PhotonView>().RPC("DeadAnimal", PhotonTargets.Others, gameObject.name);
		}
		this.RagdollOn();
		if (BaseLogic.GAME_MODE == 6)
		{
			BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY + 50);
			AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<BaseLogic>().KASSA, transform.position, 0.4f);
		}
	}

	/// <summary>
	/// Follows the same steps as Death but sends no DeadAnimal RPC and gives no money.
	/// </summary>
	private void Death2()
	{
		if (this.isDead)
		{
			return;
		}
		if (GetComponent<MissionObject>())
		{
			SendMessage("PickUpItem");
		}
		this.CreateFood();
		this.navigator.enabled = false;
		this.animator.enabled = false;
		this.isDead = true;
		this.RagdollOn();
	}

	/// <summary>
	/// Clears kinematic on the bone bodies so the joints collapse under gravity. It moves every
	/// bone to layer 26 and pushes the root forward. The whole animal is removed 30 s later.
	/// </summary>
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
		// The force is 2 / (fixedDeltaTime * 100) along the animal's forward axis. With a
		// fixedDeltaTime of 0.02 s that is 2 / 2 = 1, applied at the root position.
		this.Bip01rb.AddForceAtPosition(2f * transform.TransformDirection(Vector3.forward) / (Time.fixedDeltaTime * 100f), transform.position);
		UnityEngine.Object.Destroy(gameObject, 30f);
	}

	private void Start()
	{
		// Death and Death2 later turn the agent back off.
		this.navigator.enabled = true;
	}

	/// <summary>
	/// Only types 1, 5 and 6 react; other types ignore the call.
	/// </summary>
	public void Jump()
	{
		if (this._animalType == 1 || this._animalType == 5 || this._animalType == 6)
		{
			this.animator.SetTrigger("Jump");
		}
	}

	/// <summary>
	/// Dead animals skip everything. Only animals whose isMyDog is 0 run the chase logic, and most
	/// branches are throttled by delayReaction through _updateTimer or _attackTimer.
	/// </summary>
	private void Update()
	{
		if (this.isDead)
		{
			return;
		}
		// The timer is set to now plus 1 to 3 and compared with plus 10, so the check repeats
		// every 11 to 13 s. For example, setting it at t = 0 with a roll of 2 gives the next check
		// at t = 12.
		if (Time.time > this._lodSysTimer + 10f)
		{
			// The model under SMD_Root is shown only within 200 units of the main camera; _lodSys
			// is true while it is hidden.
			if (Vector3.Distance(Camera.main.transform.position, transform.position) < 200f)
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
			// Looks for a target only when none is set and at least delayReaction seconds have
			// passed since the last look.
			if (Time.time > this._updateTimer + this.delayReaction && this.target == null)
			{
				// This is a squared distance, so the default AttackRadius of 50 means about 7.07
				// units.
				float sqrDistance = (Camera.main.transform.position - this.myTransform.position).sqrMagnitude;
				RaycastHit hit;
				// All of these must hold before the animal locks on. The camera is within range.
				// The local player exists and is not in a vehicle. The first thing the line from
				// head to camera hits is tagged "Player". The player is alive and not in water.
				if (sqrDistance < this.AttackRadius && Network.PLAYER && Network.PLAYER.GetComponent<HeroBase>().VEHICLE == null && Physics.Linecast(this.Head.position, Camera.main.transform.position, out hit, this.layerSet) && hit.collider.tag == "Player" && FPSPlayer.hitPointsReal > 0 && !BaseLogic.INWATER)
				{
					GetComponent<AudioSource>().maxDistance = 7f;
					GetComponent<AudioSource>().clip = this.snd_attack[UnityEngine.Random.Range(0, this.snd_attack.Length)];
					GetComponent<AudioSource>().volume = 1f;
					GetComponent<AudioSource>().Play();
					// The payload is colon-separated: name, x, y and z position, then animal type.
					Network.PLAYER.GetComponent<PhotonView>().RPC("SetTargetAnimal", PhotonTargets.Others, name + ":" + transform.position.x + ":" + transform.position.y + ":" + transform.position.z + ":" + this._animalType);
					this.target = Network.PLAYER;
				}
				// The timer is updated even when nothing was found, so a failed look also waits a
				// full delayReaction.
				this._updateTimer = Time.time;
			}
			else if (this.target && Time.time > this._updateTimer + this.delayReaction)
			{
				// Line of sight is rechecked only against the local player. A blocked line or
				// water drops the target and switches to slow "Seeking" toward finalDestanation,
				// the last point the animal ran to.
				if (Network.PLAYER && this.target == Network.PLAYER)
				{
					RaycastHit hit;
					if (Physics.Linecast(this.Head.position, Camera.main.transform.position, out hit, this.layerSet))
					{
						if (hit.collider.tag != "Player" || BaseLogic.INWATER)
						{
							this.target = null;
							Network.PLAYER.GetComponent<PhotonView>().RPC("SetTargetAnimalNull", PhotonTargets.Others, gameObject.name);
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
				// A dead target or one in a vehicle sends the animal to idle in place, and the
				// return skips the rest of this frame.
				if (this.target.GetComponent<HeroBase>()._syncDead || this.target.GetComponent<HeroBase>().VEHICLE)
				{
					this.status = "Idle";
					this.target = null;
					this.animator.SetBool("Idle", true);
					this.animator.SetBool("Run", false);
					this.animator.SetBool("Seeking", false);
					this.navigator.SetDestination(transform.position);
					return;
				}
				float sqrDistance = (this.target.transform.position - this.myTransform.position).sqrMagnitude;
				// Type 4 never attacks; within range it only enters "Alarm", which nothing below
				// acts on.
				if (this._animalType != 4)
				{
					// Both sides are squared distances. With the default AttackDistance of 2, the
					// limit is 2.5, or about 1.58 units.
					if (sqrDistance <= this.AttackDistance * 1.25f)
					{
						if (this.status != "Attack")
						{
							this.navigator.SetDestination(transform.position);
							this.animator.SetBool("Idle", true);
							this.animator.SetBool("Run", false);
							this.animator.SetBool("Seeking", false);
							this.status = "Attack";
						}
					}
					else if (sqrDistance < this.AttackRadius && this.status != "Run")
					{
						// The target is outside attack reach but within AttackRadius, so the
						// animal chases, including when it was attacking before.
						this.status = "Run";
					}
				}
				else if (this.status != "Alarm" && this.target.GetComponent<HeroBase>().hitPointsReal > 0 && sqrDistance < this.AttackRadius)
				{
					this.status = "Alarm";
				}
				// Each running frame saves the target position in finalDestanation, which is the
				// point the Seeking branch heads to after line of sight is lost.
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
						this.navigator.SetDestination(transform.position);
					}
					else if (this.status == "Attack" && Time.time > this._attackTimer + this.delayReaction)
					{
						// Bites at most once per delayReaction. Damage is cast to int, so 12.7
						// deals 12. If line of sight fails, the animal goes idle and tells other
						// clients the target is gone.
						if (Network.PLAYER && this.target == Network.PLAYER)
						{
							RaycastHit hit;
							if (Physics.Linecast(this.Head.position, Camera.main.transform.position, out hit, this.layerSet) && hit.collider.tag == "Player" && FPSPlayer.hitPointsReal > 0)
							{
								BaseLogic._player.SendMessage("ApplyDamage", (int)this.damage);
								GetComponent<AudioSource>().maxDistance = 55f;
								GetComponent<AudioSource>().clip = this.snd_attackFull[UnityEngine.Random.Range(0, this.snd_attackFull.Length)];
								GetComponent<AudioSource>().volume = 0.6f;
								GetComponent<AudioSource>().Play();
								this.animator.SetTrigger("Attack");
							}
							else
							{
								this.status = "Idle";
								this.target = null;
								this.animator.SetBool("Idle", true);
								this.animator.SetBool("Run", false);
								this.animator.SetBool("Seeking", false);
								Network.PLAYER.GetComponent<PhotonView>().RPC("SetTargetAnimalNull", PhotonTargets.Others, gameObject.name);
							}
						}
						this._attackTimer = Time.time;
						return;
					}
				}
			}
			else if (!this.isDead && this.status == "Seeking" && Time.time > this._attackTimer + this.delayReaction)
			{
				// Checks whether the last chase point is still fully reachable. A partial path
				// sends the agent back to the last point that was reachable; otherwise that point
				// becomes the new fallback.
				NavMeshPath navMeshPath = new NavMeshPath();
				this.navigator.CalculatePath(this.finalDestanation, navMeshPath);
				if (navMeshPath.status == NavMeshPathStatus.PathPartial)
				{
					this.navigator.SetDestination(this.oldfinalDestanation);
				}
				else
				{
					this.oldfinalDestanation = this.finalDestanation;
				}
				float sqrDistance = (this.oldfinalDestanation - this.myTransform.position).sqrMagnitude;
				// Squared distance 15 is about 3.87 units. Closer than that, the search ends and
				// the animal stands idle.
				if (sqrDistance < 15f)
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

	/// <summary>
	/// Waits 1.2 s, then sets the agent's destination to its current position, which stops it.
	/// </summary>
	private IEnumerator setDestination()
	{
		yield return new WaitForSeconds(1.2f);
		this.navigator.SetDestination(transform.position);
	}

	/// <summary>
	/// Chooses the skin, collider scale, bone names, head offset, food type, jump reaction and
	/// whether the animal can attack.
	/// </summary>
	public int _animalType;

	/// <summary>
	/// The last chase point, written while running and read while seeking.
	/// </summary>
	private Vector3 finalDestanation;

	/// <summary>
	/// The last seek point whose path was not partial.
	/// </summary>
	private Vector3 oldfinalDestanation;

	/// <summary>
	/// Any value other than 0 skips all the chase and attack logic in Update.
	/// </summary>
	public int isMyDog;

	private float _stepTimer;

	private float _stepTimer2;

	public AudioClip[] steps;

	public bool _inWater;

	public Renderer baseModel;

	public Material[] skins;

	public GameObject SMD_Root;

	/// <summary>
	/// Reset in Awake to a random 1 to 3.5.
	/// </summary>
	private float delayReaction = 2f;

	private float _lodSysTimer;

	public bool _lodSys = true;

	public bool Moved;

	public Transform MovedTarget;

	private float targetSearchMovedTimer;

	public AudioClip[] snd_attackFull;

	public AudioClip[] snd_attack;

	public AudioClip[] snd_dead;

	private float _updateTimer;

	/// <summary>
	/// Lowered by ApplyDamage; reaching zero or less calls Death.
	/// </summary>
	public float HP;

	/// <summary>
	/// Cast to int when sent to the player.
	/// </summary>
	public float damage;

	public GameObject target;

	public int MoveSpeed;

	public int RotationSpeed;

	public float DistanceToTarget;

	public bool HaveTarget;

	private Transform myTransform;

	private GameObject[] gos;

	public GameObject _model;

	private float _attackTimer;

	/// <summary>
	/// Compared with squared distances, not plain distances.
	/// </summary>
	public float AttackRadius = 50f;

	public float MaxAttackRadius = 100f;

	public float BackRadius = 5f;

	/// <summary>
	/// Squared distance, used with a factor of 1.25 in Update.
	/// </summary>
	public float AttackDistance = 2f;

	public bool AttackPlayer = true;

	/// <summary>
	/// Update uses the states "Idle", "Seeking", "Run", "Attack" and "Alarm"; Awake can also set
	/// "Walk".
	/// </summary>
	public string status = string.Empty;

	private Rigidbody[] rbs;

	private Component[] tmp;

	private int i;

	public Transform Bip01;

	public BoxCollider Bip01bc;

	public Rigidbody Bip01rb;

	private string Bip01_NAME = string.Empty;

	private Transform LThigh;

	public CapsuleCollider LThighbc;

	private Rigidbody LThighrb;

	private CharacterJoint LThighhj;

	public Transform RThigh;

	public CapsuleCollider RThighbc;

	private Rigidbody RThighrb;

	private CharacterJoint RThighhj;

	private string LThigh_NAME = string.Empty;

	private string RThigh_NAME = string.Empty;

	private Transform LCalf;

	public CapsuleCollider LCalfbc;

	private Rigidbody LCalfrb;

	private CharacterJoint LCalfhj;

	private Transform RCalf;

	public CapsuleCollider RCalfbc;

	private Rigidbody RCalfrb;

	private CharacterJoint RCalfhj;

	private string LCalf_NAME = string.Empty;

	private string RCalf_NAME = string.Empty;

	private Transform Spine3;

	public BoxCollider Spine3bc;

	private Rigidbody Spine3rb;

	private CharacterJoint Spine3hj;

	private string Spine3_NAME = string.Empty;

	public Transform Head;

	public SphereCollider Headbc;

	private Rigidbody Headrb;

	private CharacterJoint Headhj;

	private string Head_NAME = string.Empty;

	private Transform LUpperArm;

	public CapsuleCollider LUpperArmbc;

	private Rigidbody LUpperArmrb;

	private CharacterJoint LUpperArmhj;

	private Transform RUpperArm;

	public CapsuleCollider RUpperArmbc;

	private Rigidbody RUpperArmrb;

	private CharacterJoint RUpperArmhj;

	private string LUpperArm_NAME = string.Empty;

	private string RUpperArm_NAME = string.Empty;

	public Transform LForearm;

	public CapsuleCollider LForearmbc;

	private Rigidbody LForearmrb;

	private CharacterJoint LForearmhj;

	public Transform RForearm;

	public CapsuleCollider RForearmbc;

	private Rigidbody RForearmrb;

	private CharacterJoint RForearmhj;

	private string LForearm_NAME = string.Empty;

	private string RForearm_NAME = string.Empty;

	public GameObject prefab;

	public Transform targetX;

	public bool isDead;

	/// <summary>
	/// Either 0.8 or 1.6, fixed in Awake.
	/// </summary>
	private float _scaleColls;

	public int PRICE_MONEY;

	public int PRICE_XP;

	/// <summary>
	/// Inverted mask from Awake, used by every Linecast in Update.
	/// </summary>
	private int layerSet;

	public Animator animator;

	public NavMeshAgent navigator;

	private string _animRun = string.Empty;

	private string _animWalk = string.Empty;

	private string _animIdle = string.Empty;

	public string _animIdle2 = string.Empty;

	private string _animAttack = string.Empty;

	private string _animAttack2 = string.Empty;

	private string _animJump = string.Empty;

	private Vector3 moveDirection = Vector3.zero;
}
