/*
 * Shows one piece of clothing on a pickup object and gives it to the local player on pickup. Start
 * either replaces a level placeholder with a fresh prefab instance, or passes an ID (random for
 * loot, CLOTH_ID otherwise) to GenerateClothes. GenerateClothes turns that ID into one visible
 * renderer, a material from BaseLogic and a CLOTH_TYPE. PickUpItem hides the model and tells other
 * clients to remove it by name. The Pickup coroutine then sends the set-cloth RPC built from
 * CLOTH_TYPE and CLOTH_ID.
 */
using UnityEngine;
using System.Collections;

public class ClothPickup : MonoBehaviour
{
	public bool inSceneObj = false; 
	public bool isLoot	= false;
	public int CLOTH_TYPE = 0;
	public int CLOTH_ID = 0;
	
	public AudioClip pickupSound;
	
	//BOOTS//
	public Renderer B_Kirzach;
	public Renderer B_SportShoes;
	public Renderer B_Valenki;
	
	//PANTS//
	public Renderer S_Jeans;
	public Renderer S_SportShtani;
	
	//SHIRT//
	public Renderer T_Kitel;
	public Renderer T_Puhovik;
	public Renderer T_Rubashka;
	public Renderer T_Olempiyka;
	public Renderer T_Sviter;
	public Renderer T_Bushlat;
	public Renderer T_Palto;
	
	public bool isContainerSmall = false;
	
	void Start ()
	{
		// initial spawn (place in level)  
		if (inSceneObj == true)
		{ 
			GameObject obj;
			// A placeholder replaces itself with a new instance of the prefab from Resources,
			// copying only isLoot and its pose; the copy is kinematic, so it stays where the
			// placeholder was.
			obj = (GameObject) Instantiate(Resources.Load("_ITEM_CLOTH_BS"));
			obj.GetComponent<Rigidbody>().isKinematic = true;
			obj.GetComponent<ClothPickup>().isLoot = isLoot; 
			obj.transform.position = transform.position;
			obj.transform.rotation = transform.rotation;
			Destroy(gameObject);
		}
		else	// spawn on Player Death
		{
			HideAllClothes();
			
			if (isLoot == true)
			{
				// The name carries the static BaseLogic.LOOT_CLOTH count, which is incremented
				// right after; PickUpItem sends this name in its DestroyObject RPC. CLOTH_TYPE
				// here is still the Inspector value, because GenerateClothes sets it only
				// afterwards.
				if (CLOTH_TYPE == 0) name = "CLOTH_LOOT_Mask_ID: " + BaseLogic.LOOT_CLOTH;
				else if (CLOTH_TYPE == 1) name = "CLOTH_LOOT_Pants_ID: " + BaseLogic.LOOT_CLOTH;
				else if (CLOTH_TYPE == 2) name = "CLOTH_LOOT_Shirt_ID: " + BaseLogic.LOOT_CLOTH;
				else if (CLOTH_TYPE == 3) name = "CLOTH_LOOT_Shoes_ID: " + BaseLogic.LOOT_CLOTH;
				
				BaseLogic.LOOT_CLOTH++; 
				
				Destroy(gameObject.GetComponent<Rigidbody>());
				
				// Integer Random.Range excludes its upper bound, so rolls are 1–199 or 1–499; a
				// roll in no ID band of GenerateClothes (for example 5–9, or anything above 117)
				// destroys the object.
				if (BaseLogic.SURVIVAL_OLDVERSION) GenerateClothes(Random.Range(1, 200));
				else GenerateClothes (Random.Range(1, 500));
				
			}
			else 
			{
				Destroy(gameObject.GetComponent<Rigidbody>(), 5);
				GenerateClothes (CLOTH_ID);
			}
		}  
	}
	 
	private void HideAllClothes()
	{
		//BOOTS//
		B_Kirzach.enabled = false;
		B_SportShoes.enabled = false;
		B_Valenki.enabled = false;
		
		//PANTS//
		S_Jeans.enabled = false;
		S_SportShtani.enabled = false;
		
		//SHIRT//
		T_Kitel.enabled = false;
		T_Puhovik.enabled = false;
		T_Rubashka.enabled = false;
		T_Olempiyka.enabled = false;
		T_Sviter.enabled = false;
		T_Bushlat.enabled = false;
		T_Palto.enabled = false;
	}	
	
	private void GenerateClothes (int randSpawn)
	{
		// Loot in locations below 200 is removed at once if it spawns within 20 units of the
		// stored player position.
		if (BaseLogic.LOCATION_ID >= 200 || !isLoot)
		{ }
		else
		{
			float CHECK_DIST = Vector3.Distance(new Vector3 (BaseLogic.player_posx, BaseLogic.player_posy, BaseLogic.player_posz), transform.position);
			if (CHECK_DIST < 20)
			{
				Destroy (gameObject);
				return;
			}
		}
		
		HideAllClothes();
		
		CLOTH_ID = randSpawn;
		
		// Each ID band picks one renderer and indexes its material array by the offset from the
		// band start. For example, 33 shows T_Rubashka with mT_Rubashka[3] and sets CLOTH_TYPE 2;
		// type 1 is pants and type 3 is shoes.
		if ((randSpawn >= 1) && (randSpawn <=4))
		{
			T_Kitel.enabled = true;
			T_Kitel.material = BaseLogic.mT_Kitel[randSpawn-1];
			CLOTH_TYPE = 2;
		}	
		else
		if ((randSpawn >= 10) && (randSpawn <=17))
		{
			T_Olempiyka.enabled = true;
			T_Olempiyka.material = BaseLogic.mT_Sport[randSpawn-10];
			CLOTH_TYPE = 2;
		}	
		else
		if ((randSpawn >= 20) && (randSpawn <=23))
		{
			T_Puhovik.enabled = true;
			T_Puhovik.material = BaseLogic.mT_Puhovik[randSpawn-20];
			CLOTH_TYPE = 2;
		}	
		else
		if ((randSpawn >= 30) && (randSpawn <=37))
		{
			T_Rubashka.enabled = true;
			T_Rubashka.material = BaseLogic.mT_Rubashka[randSpawn-30];
			CLOTH_TYPE = 2;
		}	
		else
		if ((randSpawn >= 40) && (randSpawn <=47))
		{
			T_Sviter.enabled = true;
			T_Sviter.material = BaseLogic.mT_Sviter[randSpawn-40];
			CLOTH_TYPE = 2;
		}	
		else
		if ((randSpawn == 50) || (randSpawn == 51))
		{
			T_Bushlat.enabled = true;
			T_Bushlat.material = BaseLogic.mT_Bushlat[randSpawn-50];
			CLOTH_TYPE = 2;
		}	
		else
		if ((randSpawn >= 60) && (randSpawn <=65))
		{
			T_Palto.enabled = true;
			T_Palto.material = BaseLogic.mT_Palto[randSpawn-60];
			CLOTH_TYPE = 2;
		}	
		else
		if ((isContainerSmall == true) && (randSpawn >= 70) && (randSpawn <= 91))
		{
			Destroy(gameObject);
		}
		else
		if ((randSpawn == 70) || (randSpawn == 71))
		{
			B_Kirzach.enabled = true;
			B_Kirzach.material = BaseLogic.mB_Kirzachi[randSpawn-70];
			CLOTH_TYPE = 3;
		}	
		else
		if ((randSpawn >= 80) && (randSpawn <=87))
		{
			B_SportShoes.enabled = true;
			B_SportShoes.material = BaseLogic.mB_Sport[randSpawn-80];
			CLOTH_TYPE = 3;
		}	
		else
		if ((randSpawn == 90) || (randSpawn == 91))
		{
			B_Valenki.enabled = true;
			B_Valenki.material = BaseLogic.mB_Valenki[randSpawn-90];
			CLOTH_TYPE = 3;
		}	
		else
		if ((randSpawn >= 100) && (randSpawn <=109))
		{
			S_Jeans.enabled = true;
			S_Jeans.material = BaseLogic.mS_Jeans[randSpawn-100];
			CLOTH_TYPE = 1;
		}	
		else
		if ((randSpawn >= 110) && (randSpawn <=117))
		{
			S_SportShtani.enabled = true;
			S_SportShtani.material = BaseLogic.mS_Sport[randSpawn-110];
			CLOTH_TYPE = 1;
		}	
		else
		{
			Destroy(gameObject);
		}
	}	
	
	public void PickUpItem ()
	{ 
		HideAllClothes();
		// With the collider off, raycasts and collisions miss the object during the one-second
		// wait in Pickup.
		GetComponent<Collider>().enabled = false; 
		if(pickupSound)
			AudioSource.PlayClipAtPoint(pickupSound, Camera.main.transform.position, 0.75f);
		if (Network.PLAYER) Network.PLAYER.GetComponent<PhotonView>().RPC ("DestroyObject", PhotonTargets.Others, gameObject.name);
		StartCoroutine ("Pickup");
	}	
	
	IEnumerator Pickup ()
	{
		// After one second, CLOTH_TYPE picks the RPC that carries CLOTH_ID to all clients, and a
		// CLOTH_TYPE of 0 sends none. The inventory is refreshed, if it is active, before the
		// object is destroyed.
		yield return new WaitForSeconds (1);
		
		// set new item  
		if (Network.PLAYER)
		{ 
			// pants
			if (CLOTH_TYPE == 1) Network.PLAYER.GetComponent<PhotonView>().RPC ("SetCloth_Pants_RPC", PhotonTargets.All, CLOTH_ID);
			// shirt	
			else 
			if (CLOTH_TYPE == 2) Network.PLAYER.GetComponent<PhotonView>().RPC ("SetCloth_Shirt_RPC", PhotonTargets.All, CLOTH_ID);
			// shoes	
			else 
			if (CLOTH_TYPE == 3) Network.PLAYER.GetComponent<PhotonView>().RPC ("SetCloth_Shoes_RPC", PhotonTargets.All, CLOTH_ID);
		}	
		
		if (BaseLogic._inventory2.active)
		{
			BaseLogic._inventory2.SendMessage ("SetBackPack");
			BaseLogic._inventory2.SendMessage ("CheckInventory");
		} 
		
		Destroy (gameObject);
	} 
} 
