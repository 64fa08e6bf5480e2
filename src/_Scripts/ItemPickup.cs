/*
 * Turns a placed spawner or a dropped object into one visible item and hands it to the player's
 * inventory when picked up. On Start, CreateLoot either clones the "_ITEM_BS" prefab from
 * Resources at the spawner's pose, or, for loot, gives the object a unique name and has
 * GenerateLoot roll which item to show. ShowItem keeps one renderer from ITEM and destroys the
 * others, and that index becomes ITEM_ID. PickUpItem checks mission, free-slot and price rules,
 * then PickupZ disables the object, tells other clients to remove it by name, and the Pickup
 * coroutine writes it into the static BaseLogic slot arrays.
 */
using UnityEngine;
using System.Collections;

public class ItemPickup : MonoBehaviour
{

	private int tempItem;
	public bool inSceneObj;
	public bool isLoot;
	public int lootType;
	
	/// <summary>
	/// One renderer per item variant; index k is the item whose 1-based id is k+1, so the array
	/// must be at least as long as the largest id passed to ShowItem.
	/// </summary>
	public Renderer[] ITEM;
	
	/// <summary>
	/// Zero-based index into ITEM; inventory slots store ITEM_ID + 1.
	/// </summary>
	public int ITEM_ID;
	/// <summary>
	/// Stack size carried into the inventory; GenerateLoot sets it to 100 before each roll unless a
	/// band overrides it.
	/// </summary>
	public int ITEM_COUNT;
	
	public AudioClip pickupSound;
	public AudioClip fullSound;
	
	/// <summary>
	/// Cached in CreateLoot on the non-spawner path and read by PickupZ for the pickup sound
	/// position.
	/// </summary>
	Transform myTransform;
	
	void Awake()
	{
		// Loot items do not simulate physics; CreateLoot removes the Rigidbody again on its loot
		// path.
		if (isLoot)
			Destroy(gameObject.GetComponent<Rigidbody>());
	}
	
	
	/// <summary>
	/// Waits timez seconds and then runs the same spawn logic as Start.
	/// </summary>
	IEnumerator RespawnItems (int timez) {

            yield return new WaitForSeconds (timez);
		CreateLoot();
	}
	
	void CreateLoot() {
		if (inSceneObj)
		{
		// In game mode 5 the spawner picks a table at random; the int overload excludes the upper
		// bound, so lootType is 0 to 5.
		if (BaseLogic.GAME_MODE==5)
		lootType = Random.Range(0,6);
			
		// The clone inherits this spawner's parent, pose, lootType and isLoot, and runs its own
		// CreateLoot from its Start.
		GameObject objz = Instantiate(Resources.Load<GameObject>("_ITEM_BS")) as GameObject;
		objz.transform.parent = transform.parent;
		objz.GetComponent<ItemPickup>().lootType = lootType;
		objz.GetComponent<ItemPickup>().isLoot = isLoot;
		objz.transform.position = transform.position;
		objz.transform.rotation = transform.rotation;
		
		
		// Hides the spawner's own mesh so only the clone is visible.
		GetComponent<Renderer>().enabled = false;
		}
		else
		{
		
		myTransform = transform;
		
		if (isLoot)
		{
				// The counter gives each loot object a distinct name, which PickupZ sends in the
				// DestroyObject RPC so other clients can find the same object.
				name = "ITEM_LOOT_ID: "+BaseLogic.LOOT_ITEM;
				BaseLogic.LOOT_ITEM++;
			Destroy(gameObject.GetComponent<Rigidbody>());
			GenerateLoot();
		}
		else
		{
			// Non-loot drops keep buoyancy and physics for 120 seconds, then both components are
			// removed.
			Destroy(gameObject.GetComponent<BuoyancyForce>(), 120.0f);
			Destroy(gameObject.GetComponent<Rigidbody>(), 120.0f);
		}
		}
	}
	
	void Start()
	{
	CreateLoot();
	}
	
	void GenerateLoot()
	{
		
		// Below location 200, loot that would appear within 40 units of the player's stored
		// position is destroyed instead.
		if (BaseLogic.LOCATION_ID<200)
		{
			float DistanceToPlayer = 	Vector3.Distance(new Vector3(BaseLogic.player_posx,BaseLogic.player_posy, BaseLogic.player_posz), transform.position);

			if (DistanceToPlayer < 40.0f)
			{
				Destroy(gameObject);
				return;
			}
		}
		
        // Each table rolls spawnerz over a fixed range and maps bands of it to an item id; rolls
        // past the last band destroy the object. Table 0 shows an item on 240 of 1000 rolls, and a
        // band may replace the default count of 100.
        if (lootType==0)
        {
        	int spawnerz = 0;
			spawnerz = Random.Range(0, 1000);
        	ITEM_COUNT = 100;

			 // Example: spawnerz 15 fails the first test, passes spawnerz<20, sets a count of 4 to
			 // 6 and shows item 16.
			 if (spawnerz<10) {
			 	ITEM_COUNT = Random.Range(5, 39);
             	ShowItem (39);
			 }
			 else if (spawnerz<20) {
				ITEM_COUNT = Random.Range(4, 7);
             	ShowItem (16);
			 }
			 else if (spawnerz<30) {
				ITEM_COUNT = Random.Range(5, 15);
             	ShowItem (26);
			 }
			 else if (spawnerz<40) {
				ITEM_COUNT = Random.Range(0, 15);
             	ShowItem (14);
			 }
			 else if (spawnerz<50) {
				ITEM_COUNT = Random.Range(5, 15);
             	ShowItem (42);
			 }
			 else if (spawnerz<60) {
				ITEM_COUNT = Random.Range(0, 20);
             	ShowItem (41);
			 }
			 else if (spawnerz<70) {
             	ShowItem (27);
			 }
			 else if (spawnerz<80) {
             	ShowItem (63);
			 }
			 else if (spawnerz<90) {
             	ShowItem (64);
			 }
			 else if (spawnerz<100) {
             	ShowItem (64);
			 }
			 else if (spawnerz<110) {
             	ShowItem (78);
			 }
			 else if (spawnerz<120) {
				ITEM_COUNT = Random.Range(15, 99);
             	ShowItem (35);
			 }
			 else if (spawnerz<130) {
				ITEM_COUNT = Random.Range(3, 7);
             	ShowItem (16);
			 }
			 else if (spawnerz<140) {
				ITEM_COUNT = Random.Range(5, 15);
             	ShowItem (26);
			 }
			 else if (spawnerz<150) {
				ITEM_COUNT = Random.Range(0, 7);
             	ShowItem (68);
			 }
			 else if (spawnerz<160) {
				ITEM_COUNT = Random.Range(0, 10);
             	ShowItem (83);
			 }
			 else if (spawnerz<170) {
             	ShowItem (84);
			 }
			 else if (spawnerz<180) {
				ITEM_COUNT = Random.Range(3, 7);
             	ShowItem (37);
			 }
			 else if (spawnerz<190) {
             	ShowItem (66);
			 }
			 else if (spawnerz<200) {
             	ShowItem (36);
			 }
			 else if (spawnerz<220 && BaseLogic.LOCATION_ID==7) {
             	ShowItem (70);
			 }
			 else if (spawnerz<220 && BaseLogic.LOCATION_ID==2) {
             	ShowItem (71);
			 }
			 else if (spawnerz<220 && BaseLogic.LOCATION_ID==4) {
             	ShowItem (72);
			 }
			 else if (spawnerz<230) {
				ITEM_COUNT = Random.Range(30, 100);
             	ShowItem (106);
			 }
			 else if (spawnerz<240) {
             	ShowItem (108);
			 }
			 else
			 Destroy(gameObject);
			 	
		}
		 
		 
		else if (lootType==1) {
        	// Range 0 to 1199 with bands ending at 180, so an item appears on 15% of rolls.
        	int spawnerz = 0;
			spawnerz = Random.Range(0, 1200);
        	ITEM_COUNT = 100;
			
				 if (spawnerz<10) {
             	ShowItem (1);
			 }
			 else if (spawnerz<20) {
             	ShowItem (2);
			 }
			 else if (spawnerz<30) {
             	ShowItem (3);
			 }
			 else if (spawnerz<40) {
             	ShowItem (5);
			 }
			 else if (spawnerz<50) {
             	ShowItem (7);
			 }
			 else if (spawnerz<60) {
             	ShowItem (8);
			 }
			 else if (spawnerz<70) {
             	ShowItem (10);
			 }
			 else if (spawnerz<80) {
             	ShowItem (11);
			 }
			 else if (spawnerz<90) {
             	ShowItem (28);
			 }
			 else if (spawnerz<100) {
             	ShowItem (29);
			 }
			 else if (spawnerz<110) {
             	ShowItem (60);
			 }
			 else if (spawnerz<120) {
             	ShowItem (87);
			 }
			 else if (spawnerz<130) {
             	ShowItem (88);
			 }
			 else if (spawnerz<140) {
             	ShowItem (89);
			 }
			 else if (spawnerz<150) {
             	ShowItem (90);
			 }
			 else if (spawnerz<160) {
             	ShowItem (91);
			 }
			 else if (spawnerz<170) {
             	ShowItem (59);
			 }
			 else if (spawnerz<180) {
             	ShowItem (4);
			 }
			 else
			 Destroy(gameObject);
		}
		 
		 
		else if (lootType==2) {
			int spawnerz = 0;
			// Items appear on 70 of 700 rolls.
			spawnerz = Random.Range(0, 700);
        	ITEM_COUNT = 100;

				 if (spawnerz<10) {
             	ShowItem (3);
			 }
			 else if (spawnerz<20) {
			 	ShowItem (5);
			 }
			 else if (spawnerz<30) {
             	ShowItem (87);
			 }
			 else if (spawnerz<40) {
             	ShowItem (88);
			 }
			 else if (spawnerz<50) {
             	ShowItem (89);
			 }
			 else if (spawnerz<60) {
             	ShowItem (90);
			 }
			 else if (spawnerz<70) {
             	ShowItem (91);
			 }
			 else
			 Destroy(gameObject);
		}
		 
		 
		else if (lootType==3) {
			int spawnerz = 0;
			// Items appear on 50 of 500 rolls; most bands also draw a count of 15 to 98.
			spawnerz = Random.Range(0, 500);
					ITEM_COUNT = 100;

            if (spawnerz< 10) {
				ITEM_COUNT = Random.Range(15, 99);
             	ShowItem (49);
			}
            else if (spawnerz< 20) {
             	ShowItem (32);
			}
            else if (spawnerz< 30) {
				ITEM_COUNT = Random.Range(15, 99);
             	ShowItem (38);
			}
            else if (spawnerz< 40) {
				ITEM_COUNT = Random.Range(15, 99);
             	ShowItem (50);
			}
            else if (spawnerz< 50) {
				ITEM_COUNT = Random.Range(15, 99);
             	ShowItem (44);
			}
			else
			 Destroy(gameObject);
		}
		 
		 
		else if (lootType==4) {
			int spawnerz = 0;
			// Items appear on 100 of 700 rolls.
			spawnerz = Random.Range(0, 700);
                    ITEM_COUNT = 100;

            if (spawnerz< 10) {
				 ITEM_COUNT = Random.Range(0, 15);
             	 ShowItem (92);
			}
            else if (spawnerz< 20) {
				 ITEM_COUNT = Random.Range(4, 10);
             	 ShowItem (93);
			}
            else if (spawnerz< 30) {
             	ShowItem (54);
			}
            else if (spawnerz< 40) {
             	ShowItem (53);
			}
            else if (spawnerz< 50) {
				 ITEM_COUNT = Random.Range(0, 30);
             	 ShowItem (13);
			}
            else if (spawnerz< 60) {
				 ITEM_COUNT = Random.Range(15, 35);
             	 ShowItem (23);
			}
            else if (spawnerz< 70) {
             	ShowItem (43);
			}
            else if (spawnerz< 80) {
             	ShowItem (45);
			}
            else if (spawnerz< 90) {
             	ShowItem (48);
			}
            else if (spawnerz< 100) {
				 ITEM_COUNT = Random.Range(30, 100);
             	 ShowItem (105);
			}
			else
			 Destroy(gameObject);
		}
        else if (lootType==5) {
			int spawnerz = 0;
			// Range 0 to 1199; the first band is 20 wide, and bands end at 170.
			spawnerz = Random.Range(0, 1200);
        	ITEM_COUNT = 100;

			 if (spawnerz<20) {
             	ShowItem (32);
			 }
			 else if (spawnerz<30) {
 				ITEM_COUNT = Random.Range(15, 99);
				ShowItem (38);
			 }
			 else if (spawnerz<40) {
				ITEM_COUNT = Random.Range(15, 99);
             	ShowItem (50);
			 }
			 else if (spawnerz<50) {
				ITEM_COUNT = Random.Range(0, 10);
             	ShowItem (40);
			 }
			 else if (spawnerz<60) {
				ITEM_COUNT = Random.Range(4, 9);
             	ShowItem (37);
			 }
			 else if (spawnerz<70) {
             	ShowItem (58);
			 }
			 else if (spawnerz<90) {
				 ITEM_COUNT = Random.Range(0, 30);
             	 ShowItem (13);
			}
			else if (spawnerz<110) {
				ITEM_COUNT = Random.Range(15, 35);
             	ShowItem (23);
			}
			else if (spawnerz<120) {
             	ShowItem (73);
			}
			else if (spawnerz<130) {
             	ShowItem (104);
			}
			else if (spawnerz<140) {
				ITEM_COUNT = Random.Range(30, 100);
             	ShowItem (105);
			}
			else if (spawnerz<150) {
             	ShowItem (107);
			}
			else if (spawnerz<160) {
				 ITEM_COUNT = Random.Range(0, 30);
             	 ShowItem (13);
			}
			else if (spawnerz<170) {
				ITEM_COUNT = Random.Range(15, 35);
             	ShowItem (23);
			}
			else
			 Destroy(gameObject);
		}
        else if (lootType==6) {
			int spawnerz = 0;
			// Items appear on 50 of 300 rolls.
			spawnerz = Random.Range(0, 300);
                    ITEM_COUNT = 100;

            if (spawnerz< 10) {
				ITEM_COUNT = Random.Range(5, 99);
             	ShowItem (77);
			}
            else if (spawnerz< 20) {
             	ShowItem (59);
			}
            else if (spawnerz< 30) {
             	ShowItem (76);
			}
            else if (spawnerz< 40) {
             	ShowItem (78);
			}
            else if (spawnerz< 50) {
             	ShowItem (11);
			}
			else
			 Destroy(gameObject);
		}
		 
        else if (lootType==700) {
        	// The roll is 0 to 29, so each roll lands in one of the three bands and an item is
        	// always shown.
        	int spawnerz = Random.Range(0, 30);
        	ITEM_COUNT = 100;
			if (spawnerz<10) {
				ITEM_COUNT = 20;
             	ShowItem (112);
			}
			else if (spawnerz<20) {
             	ShowItem (111);
			}
			else if (spawnerz<30) {
				ITEM_COUNT = 7;
             	ShowItem (68);
			}
			else
			 Destroy(gameObject);
		}
        else if (lootType==1039) {
        	// Fixed types 1039, 1078 and 1108 show one set item with no roll.
        	ITEM_COUNT = 84;
			ShowItem (39);
		}
        else if (lootType==1078) {
        	ITEM_COUNT = 100;
			ShowItem (78);
		}
         else if (lootType==1108) {
        	ITEM_COUNT = 100;
			ShowItem (108);
		}
        else if (lootType==7) {
			int spawnerz = 0;
			// Range 0 to 439; bands end at 310 and several are 20 wide, so their items are twice
			// as likely.
			spawnerz = Random.Range(0, 440);
	        	ITEM_COUNT = 100;

				 if (spawnerz<10) {
	             	ITEM_COUNT = Random.Range(5, 99);
	             	ShowItem (77);
				 }
				 else if (spawnerz<20) {
	             	ShowItem (59);
				 }
				 else if (spawnerz<30) {
	             	ShowItem (76);
				 }
				 else if (spawnerz<40) {
	             	ShowItem (78);
				 }
				 else if (spawnerz<50) {
	             	ITEM_COUNT = Random.Range(0, 15);
	             	ShowItem (92);
				 }
				 else if (spawnerz<60) {
	             	ITEM_COUNT = Random.Range(9, 28);
	             	ShowItem (93);
				 }
				 else if (spawnerz<70) {
	             	ITEM_COUNT = Random.Range(0, 10);
	             	ShowItem (40);
				 }
				 else if (spawnerz<80) {
	             	ITEM_COUNT = Random.Range(4, 22);
	             	ShowItem (37);
				 }
				 else if (spawnerz<90) {
	             	ShowItem (58);
				 }
				 else if (spawnerz<100) {
					 ITEM_COUNT = Random.Range(0, 30);
	             	 ShowItem (13);
				}
				else if (spawnerz<110) {
					ITEM_COUNT = Random.Range(15, 35);
	             	ShowItem (23);
				}
				else if (spawnerz<130) {
	             	ShowItem (73);
				}
				else if (spawnerz<140) {
	             	ShowItem (104);
				}
				else if (spawnerz<150) {
					ITEM_COUNT = Random.Range(30, 100);
	             	ShowItem (105);
				}
				else if (spawnerz<160) {
					ITEM_COUNT = Random.Range(30, 100);
	             	ShowItem (106);
				}
				else if (spawnerz<170) {
	             	ShowItem (107);
				}
				else if (spawnerz<180) {
	             	ShowItem (84);
				}
				else if (spawnerz<190) {
	             	ShowItem (7);
				}
				else if (spawnerz<200) {
					 ITEM_COUNT = Random.Range(0, 30);
	             	 ShowItem (13);
				}
				else if (spawnerz<210) {
					ITEM_COUNT = Random.Range(15, 35);
	             	ShowItem (23);
				}
				else if (spawnerz<220) {
					 ITEM_COUNT = Random.Range(0, 30);
	             	 ShowItem (13);
				}
				else if (spawnerz<230) {
					 ITEM_COUNT = Random.Range(8, 40);
	             	 ShowItem (93);
				}
				else if (spawnerz<240) {
					ITEM_COUNT = Random.Range(0, 10);
	             	ShowItem (109);
				}
				else if (spawnerz<250) {
				ITEM_COUNT = Random.Range(0, 64);
             	ShowItem (110);
				}
				else if (spawnerz<270) {
				ITEM_COUNT = Random.Range(0, 20);
             	ShowItem (112);
				}
				else if (spawnerz<290) {
				ITEM_COUNT = Random.Range(8,40);
             	ShowItem (25);
				}
				else if (spawnerz<310) {
	             	ShowItem (111);
				}
				else
				 Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Disables every non-null renderer in ITEM; the index i walks alongside the foreach.
	/// </summary>
	void HideAllItems() {
		int i=0;
		foreach (Renderer item in ITEM) {
			if (ITEM[i])
			ITEM[i].enabled = false;
			i++;
		}
	}
	
	/// <summary>
	/// id is 1-based. Example: ShowItem(16) enables ITEM[15], sets ITEM_ID to 15 and destroys the
	/// GameObjects of every other non-null entry. An id of 0 or less only hides everything.
	/// </summary>
	void ShowItem (int id) {
		HideAllItems();
		if (id > 0) {
			ITEM[id - 1].enabled = true;
			ITEM_ID = id-1;
		int i = 0;
			foreach (Renderer item in ITEM) {
				if (id-1==i) {
				}
				else {
				if (ITEM[i])
				Destroy(ITEM[i].gameObject);
				}
				i++;
			}
		}
	}
	
	public void PickUpItem () 
	{
		// A mission object can be taken only while the scene's "_missionLogic" object reports the
		// same quest id.
		if (GetComponent<MissionObject>()) {
			GameObject missionScenario = GameObject.Find("_missionLogic");
			if (GetComponent<MissionObject>().QUEST_ID == missionScenario.GetComponent<MissionScenario>().ID_QUEST) {
			}
			else
				return;
		}
		// Looks for a free slot (value 0) across all PLAYER_ALLSLOTS entries; if none is found the
		// full sound plays and nothing is taken.
		bool NO_EMPTY_SLOT = true;
		for (int i = 0; i < BaseLogic.PLAYER_ALLSLOTS; i++) {
			if (BaseLogic.PLAYER_SLOT_REAL[i] == 0)
			{
				NO_EMPTY_SLOT = false;
				break;
			}
		}
		
		if (NO_EMPTY_SLOT)
		{
			AudioSource.PlayClipAtPoint(fullSound, transform.position);
			return;
		}
		// Type 701 items cost money, with price tiers chosen by ITEM_ID. Example: ITEM_ID 43 with
		// 450 money matches the 400 tier and leaves 50. Ids in no tier, or too little money, leave
		// the item in place.
		if (lootType==701) {
			if (ITEM_ID==2 || ITEM_ID==6 || ITEM_ID==38 || ITEM_ID==58 || ITEM_ID==64 || ITEM_ID==101) 
			{
				if (BaseLogic.PLAYER_MONEY>=100) {
					BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY-100);
					PickupZ();
				}
			}
			else if (ITEM_ID==77 || ITEM_ID==53 || ITEM_ID==11 || ITEM_ID==14 || ITEM_ID==12 || ITEM_ID==81 || ITEM_ID==15 || ITEM_ID==82 || ITEM_ID==94 || ITEM_ID==24) 
			{
				if (BaseLogic.PLAYER_MONEY>=200) {
					BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY-200);
					PickupZ();
				}
			}
			else if (ITEM_ID==8 || ITEM_ID==57 || ITEM_ID==91 || ITEM_ID==93 || ITEM_ID==36 || ITEM_ID==39) 
			{
				if (BaseLogic.PLAYER_MONEY>=300) {
					BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY-300);
					PickupZ();
				}
			}
			else if (ITEM_ID==85 || ITEM_ID==84 || ITEM_ID==43) 
			{
				if (BaseLogic.PLAYER_MONEY>=400) {
					BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY-400);
					PickupZ();
				}
			}
			else if (ITEM_ID==68 || ITEM_ID==96) 
			{
				if (BaseLogic.PLAYER_MONEY>=700) {
					BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY-700);
					PickupZ();
				}
			}
			else if (ITEM_ID==75 || ITEM_ID==76) 
			{
				if (BaseLogic.PLAYER_MONEY>=1000) {
					BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY-1000);
					PickupZ();
				}
			}
		}
		else {
			// Every other loot type is taken free.
			PickupZ();
		}
	}
	
	void PickupZ() {
		
		if (lootType==701) {
		// The purchase sound comes from the player's BaseLogic component.
		AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<BaseLogic>().KASSA, transform.position);
		}
		
		if (ITEM_ID!=60)
		ITEM[ITEM_ID].enabled = false;
		
		// Disabling the collider stops a second pickup during the one-second delay in Pickup.
		GetComponent<Collider>().enabled = false;
		// Without a Network.PLAYER the item is hidden and its collider disabled, but no inventory
		// change or RPC happens.
		if (Network.PLAYER) {
			if (pickupSound)
			AudioSource.PlayClipAtPoint(pickupSound, myTransform.position, 0.25f);
			// Mission objects are not removed on other clients; all other items are removed there
			// by name.
			if (GetComponent<MissionObject>()) {
			}
			else
			Network.PLAYER.GetComponent<PhotonView>().RPC("DestroyObject", PhotonTargets.Others, gameObject.name);
			StartCoroutine("Pickup");
		}
	}
	
	IEnumerator Pickup() {
		if (BaseLogic.LOCATION_ID >= 200 && ITEM_ID == 77) {
			AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<BaseLogic>().otvertka_up_sfx[Random.Range(0, BaseLogic._player.GetComponent<BaseLogic>().otvertka_up_sfx.Length)], transform.position);
		}
		// Slots are checked again after this delay, because they may have filled since PickUpItem
		// checked.
		yield return new WaitForSeconds(1.0f);
		bool NO_EMPTY_SLOT = true;
		bool isAmmo = false;
		for (int i = 0; i < BaseLogic.PLAYER_ALLSLOTS; i++) {
			// Stacking applies when a slot already holds this item id and the combined count stays
			// below 100, for the listed ids only. Example: a slot holding id 16 with count 30 plus
			// ITEM_COUNT 5 gives 35, so the slot is emptied and refilled with 35.
			if (BaseLogic.PLAYER_SLOT_REAL[i]==ITEM_ID + 1 && BaseLogic.PLAYER_SLOT_COUNT_REAL[i] + ITEM_COUNT<100) {
				if (ITEM_ID + 1==16 || ITEM_ID + 1==22 || ITEM_ID + 1==23 || ITEM_ID + 1==24 || ITEM_ID + 1==25 || ITEM_ID + 1==26 || ITEM_ID + 1==37 || ITEM_ID + 1==42 || ITEM_ID + 1==22 || ITEM_ID + 1==75 || ITEM_ID + 1==93)
				{
					int countammo = BaseLogic.PLAYER_SLOT_COUNT_REAL[i];
					BaseLogic.RemoveItem(i, 100);
					BaseLogic.AddItem(ITEM_ID + 1, countammo+ITEM_COUNT);
					isAmmo = true;
					Destroy(gameObject);
					break;
				}
			}
		}
		if (!isAmmo) {
		for (int i = 0; i < BaseLogic.PLAYER_ALLSLOTS; i++) {
			if (BaseLogic.PLAYER_SLOT_REAL[i] == 0)
			{
				// Counts above 100 are stored as 1.
				if (ITEM_COUNT>100)
					ITEM_COUNT=1;
				BaseLogic.SetSlot(i, ITEM_ID + 1);
				BaseLogic.SetSlotCount(i, ITEM_COUNT);
				// Refreshes the open inventory window so the new slot shows at once.
				if (BaseLogic._inventory2.active)
				BaseLogic._inventory2.SendMessage("CheckInventory");
				NO_EMPTY_SLOT = false;
				Destroy(gameObject);
				break;
			}
		}
		if (NO_EMPTY_SLOT) {
			// With no free slot left, the RPC asks all clients to create the item again, passing
			// id and count packed into a Vector2, and this copy is destroyed.
			Network.PLAYER.GetComponent<PhotonView>().RPC("CreateItem", PhotonTargets.All, new Vector2(ITEM_ID + 1, ITEM_COUNT));
			Destroy(gameObject);
		}
		}
	}
}
