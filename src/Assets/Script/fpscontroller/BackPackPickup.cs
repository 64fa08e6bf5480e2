/*
 * Handles a backpack pickup that has one renderer per variant, chosen by the 1-based BACKPACK_ID.
 * A scene-placed copy replaces itself with the Resources prefab. A loot copy names itself, then
 * either vanishes or shows a random variant, and a dropped copy shows its set variant. Picking it
 * up removes it on other clients and, after one second, makes it the player's backpack.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof (Collider))]

public class BackPackPickup : MonoBehaviour
{
	
	public bool inSceneObj = false;
	public bool isLoot = false;
	public Renderer[] BACKPACKS;
	public int BACKPACK_ID = 0;
	
	public AudioClip pickupSound;
	
	void Awake()
	{
		if (isLoot)
			Destroy(this.gameObject.GetComponent<Rigidbody>());
	}
	
	void Start()
	{
		if (inSceneObj)
		{
			GameObject obj = (GameObject) Instantiate(Resources.Load("_ITEM_BACKPACK_BS"));
			obj.GetComponent<BackPackPickup>().isLoot = isLoot;
			obj.transform.position = transform.position;
			obj.transform.rotation = transform.rotation;
			Destroy(gameObject);
		}
		else
		{
			HideAllBackpacks();
			if (isLoot)
			{
				// The shared BaseLogic.LOOT_BACKPACK counter gives each loot backpack a distinct
				// name, which PickUpItem sends in the DestroyObject RPC.
				name = "BACKPACK_LOOT_ID: " + BaseLogic.LOOT_BACKPACK;
				BaseLogic.LOOT_BACKPACK++;
				Destroy(this.gameObject.GetComponent<Rigidbody>());
				GenerateBackPacks();
			}
			else
			{
				// A dropped backpack keeps its Rigidbody for 5 seconds before it is removed.
				Destroy(gameObject.GetComponent<Rigidbody>(), 5.0f);
				BACKPACKS[BACKPACK_ID - 1].enabled = true;
				for (int i = 0; i < BACKPACKS.Length; i++)
				{
					if (i != BACKPACK_ID - 1)
						Destroy(BACKPACKS[i].gameObject);
				}
			}
		}
	}
	
	void HideAllBackpacks()
	{
		for (int i = 0; i < BACKPACKS.Length; i++)
			BACKPACKS[i].enabled = false;
	}
	
	void GenerateBackPacks()
	{
		float pdist = Vector3.Distance(new Vector3(BaseLogic.player_posx, BaseLogic.player_posy, BaseLogic.player_posz), transform.position);
		// Loot within 20 units of the saved player position is discarded. Otherwise it survives
		// with a chance of 70 in 500 (14%), and Random.Range(1, Length + 1) picks an id from 1 to
		// Length, for example 1 to 4 with four renderers.
		if (pdist < 20f)
		{
			Destroy(gameObject);
			return;
		}
		int rnd = Random.Range(0, 500);
		if (rnd < 70)
		{
			int id = Random.Range(1, BACKPACKS.Length + 1);
			BACKPACK_ID = id;
			BACKPACKS[BACKPACK_ID - 1].enabled = true;
			for (int i = 0; i < BACKPACKS.Length; i++)
			{
				if (i != BACKPACK_ID - 1)
					Destroy(BACKPACKS[i].gameObject);
			}
		}
		else
			Destroy(gameObject);
	}
	
	public void PickUpItem()
	{
		BACKPACKS[BACKPACK_ID - 1].enabled = false;
		this.GetComponent<Collider>().enabled = false;
		
		if (pickupSound)
			AudioSource.PlayClipAtPoint(pickupSound, Camera.main.transform.position, 0.75f);
		
		if (Network.PLAYER)
			Network.PLAYER.GetComponent<PhotonView>().RPC("DestroyObject", PhotonTargets.Others, this.gameObject.name);
		StartCoroutine("Pickup");
	}
	
	IEnumerator Pickup()
	{
		yield return new WaitForSeconds(1f);
		// A previous backpack is passed to CreateWeapon as its id + 99, so backpack 2 gives (101,
		// 0).
		if (BaseLogic._backpack != 0)
		if (Network.PLAYER)
			Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2(BaseLogic._backpack + 99,0));
		
		BaseLogic._backpack = BACKPACK_ID;
		if (Network.PLAYER)
			Network.PLAYER.GetComponent<PhotonView>().RPC("SetBackpack", PhotonTargets.Others, BACKPACK_ID);
		
		if (BaseLogic._inventory2.active)
		{
			BaseLogic._inventory2.SendMessage("SetBackPack");
			BaseLogic._inventory2.SendMessage("CheckInventory");
		}
		
		Destroy(gameObject);
	}
}
