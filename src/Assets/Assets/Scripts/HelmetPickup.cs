/*
 * Shows one helmet model on a pickup object and gives that helmet to the local player on pickup.
 * HELMET_ID is a 1-based index into the HELMET renderers. Start either replaces a level
 * placeholder with a fresh prefab instance or shows the helmet for the ID it was given, while loot
 * gets a random ID from GenerateHelmets. CheckMaterials sets shared materials for some IDs, and
 * PickUpItem with its Pickup coroutine swaps the player's current helmet for this one over the
 * network.
 */
using UnityEngine;
using System.Collections;

public class HelmetPickup : MonoBehaviour
{
	public bool inSceneObj = false; 
	public bool isLoot = false;  
	
	public Renderer[] HELMET;
	
	public int HELMET_ID = 0;
	
	public AudioClip pickupSound;

	void Awake () 
	{
		if (isLoot == true)
		{
			Destroy (gameObject.GetComponent<Rigidbody>());
		}
	}

	void Start () 
	{
		// initial spawn (place in level) 
		if (inSceneObj == true)
		{ 
			GameObject obj;
			obj = (GameObject) Instantiate(Resources.Load("_ITEM_HELMETS_BS"));
			obj.GetComponent<HelmetPickup>().isLoot = isLoot; 
			obj.transform.position = transform.position;
			obj.transform.rotation = transform.rotation;
			Destroy(gameObject);
		}
		else	// spawn on Player Death
		{
			HideAllHelmets();
			
			if (isLoot == true)
			{
				// The name includes the static loot counter; PickUpItem passes this name to the
				// DestroyObject RPC.
				name = "HELMET_LOOT_ID: " + BaseLogic.LOOT_HELMET;
				BaseLogic.LOOT_HELMET++; 
				
				Destroy (gameObject.GetComponent<Rigidbody>());
				GenerateHelmets();
			}
			else 
			{
				Destroy(gameObject.GetComponent<Rigidbody>(), 5);
			 	
				// HELMET_ID must lie between 1 and HELMET.Length here, or the index below fails.
				for (int i = 0; i < HELMET.Length; i++)
				{
					if (i != HELMET_ID-1)
						HELMET[i].enabled = false;
				}
				
				HELMET[HELMET_ID-1].enabled = true;
				
				CheckMaterials (HELMET_ID);
			}
		}
	}
	
	private void HideAllHelmets ()
	{
		for (int i = 0; i < HELMET.Length; i++)
		{ 
			HELMET[i].enabled = false;
		}
	}	
	
	/// <summary>
	/// IDs 2 and 15–19 take mH_Furazhka[0] to [5] in that order, and IDs 1 and 20–24 take
	/// mH_Shapka[0] to [5]; any other ID keeps the renderer's own material.
	/// </summary>
	private void CheckMaterials (int HELMET_ID)
	{
		// $Furazhka
		if (HELMET_ID == 2)
		{
			HELMET[HELMET_ID-1].material = BaseLogic.mH_Furazhka[0];
		}
		else
		if (HELMET_ID == 15)
		{
			HELMET[HELMET_ID-1].material = BaseLogic.mH_Furazhka[1];
		}
		else
		if (HELMET_ID == 16)
		{
			HELMET[HELMET_ID-1].material = BaseLogic.mH_Furazhka[2];
		}
		else
		if (HELMET_ID == 17)
		{
			HELMET[HELMET_ID-1].material = BaseLogic.mH_Furazhka[3];
		}
		else
		if (HELMET_ID == 18)
		{
			HELMET[HELMET_ID-1].material = BaseLogic.mH_Furazhka[4];
		}
		else
		if (HELMET_ID == 19)
		{
			HELMET[HELMET_ID-1].material = BaseLogic.mH_Furazhka[5];
		}
		// $Shapka
		else
		if (HELMET_ID == 1)
		{
			HELMET[HELMET_ID-1].material = BaseLogic.mH_Shapka[0];
		} 
		else
		if (HELMET_ID == 20)
		{
			HELMET[HELMET_ID-1].material = BaseLogic.mH_Shapka[1];
		}
		else
		if (HELMET_ID == 21)
		{
			HELMET[HELMET_ID-1].material = BaseLogic.mH_Shapka[2];
		}
		else
		if (HELMET_ID == 22)
		{
			HELMET[HELMET_ID-1].material = BaseLogic.mH_Shapka[3];
		}
		else
		if (HELMET_ID == 23)
		{
			HELMET[HELMET_ID-1].material = BaseLogic.mH_Shapka[4];
		}
		else
		if (HELMET_ID == 24)
		{
			HELMET[HELMET_ID-1].material = BaseLogic.mH_Shapka[5];
		}
	}
	
	private void GenerateHelmets ()
	{
	    // A helmet survives only when the 0–99 roll is below the renderer count, so 24 renderers
	    // give a 24% chance. The ID is then uniform over 1..HELMET.Length, because the upper bound
	    // is exclusive.
	    int spawn = Random.Range (0, 100);
		
		if (spawn < HELMET.Length)
		{
			int randSpawn = Random.Range (1, HELMET.Length+1);
			
			HELMET_ID = randSpawn;
			
			for (int i = 0; i < HELMET.Length; i++)
			{
				if (i != HELMET_ID-1)
					HELMET[i].enabled = false;
			}
			
			HELMET[HELMET_ID-1].enabled = true;
			
			CheckMaterials (HELMET_ID);
		}		
		else
		{
			Destroy (gameObject);
		}
	}
	
	public void PickUpItem ()
	{ 
		HELMET[HELMET_ID-1].enabled = false;
		
		GetComponent<Collider>().enabled = false;
		
		if(pickupSound)
			AudioSource.PlayClipAtPoint(pickupSound, Camera.main.transform.position, 0.75f);
			
		if (Network.PLAYER) Network.PLAYER.GetComponent<PhotonView>().RPC ("DestroyObject", PhotonTargets.Others, gameObject.name);
		StartCoroutine ("Pickup");
	}	
	
	IEnumerator Pickup ()
	{
		yield return new WaitForSeconds (1);
		
		// When a helmet is already worn, its ID plus 199 goes out in a CreateWeapon RPC before
		// BaseLogic._helmet takes the new ID; for example, helmet 3 sends 202.
		if (BaseLogic._helmet != 0)
		{
			if (Network.PLAYER) Network.PLAYER.GetComponent<PhotonView>().RPC ("CreateWeapon", PhotonTargets.All, new Vector2 (BaseLogic._helmet+199, 0));
		}
		BaseLogic._helmet = HELMET_ID;

		// set new helmet 
		if (Network.PLAYER) Network.PLAYER.GetComponent<PhotonView>().RPC ("SetHelmet", PhotonTargets.Others, HELMET_ID);
		
		Destroy (gameObject);
	} 
} 
