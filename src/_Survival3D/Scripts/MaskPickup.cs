/*
 * Spawns, shows and collects mask pickups. A scene marker replaces itself with a _ITEM_MASKS_BS
 * instance at its own pose. That instance, if it is loot, survives only a 100-in-2000 roll with a
 * random mask; otherwise it shows the mask set by MASK_ID. Picking one up tells other players to
 * remove it, and after one second the player's mask is swapped through RPCs.
 */
using UnityEngine;
using System.Collections;

public class MaskPickup : MonoBehaviour {
	
	public bool inSceneObj;
	public bool isLoot;
	
	public Renderer[] MASK;
	/// <summary>
	/// One-based index into MASK, so it must be 1 to MASK.Length.
	/// </summary>
	public int MASK_ID;
	
	public AudioClip pickupSound;
	
	void Awake(){
		if(isLoot)Destroy(gameObject.GetComponent<Rigidbody>());
	}
	
	void Start(){
	
		if(inSceneObj){
			GameObject item = (GameObject)Instantiate(Resources.Load("_ITEM_MASKS_BS"));
			
			item.GetComponent<MaskPickup>().isLoot = isLoot;
			
			// custom position
			item.transform.position = transform.position;
			item.transform.rotation = transform.rotation;
	
			Destroy(gameObject);		
		}else{
	
			HideAllMasks();
			
			if(isLoot){
			// The static counter gives each loot mask its own name, which PickUpItem sends in the
			// DestroyObject RPC.
			name = "MASK_LOOT_ID: " + BaseLogic.LOOT_MASK;
			BaseLogic.LOOT_MASK++;
			
			// Remove physic
			Destroy(gameObject.GetComponent<Rigidbody>());
			
			// Generate Masks Loot
			GenerateMasks();
			
			}else{
			// Remove physic delayed
			Destroy(gameObject.GetComponent<Rigidbody>(),5);
			
			MASK[MASK_ID-1].enabled = true;
			
			for(int i=0; i<MASK.Length; i++) {
				if(i != MASK_ID-1)Destroy(MASK[i].gameObject);
			}
			}

		}
	}
	
	void HideAllMasks(){
		for(int i=0; i<MASK.Length; i++) {
			MASK[i].enabled = false;
		}
	}
	
	void GenerateMasks(){
		int rnd = Random.Range(0,2000);
		if(rnd < 100){
			// Change mask chanse 100/2000
			int hid = Random.Range(1,MASK.Length+1);
			MASK_ID = hid;
			MASK[MASK_ID-1].enabled = true;
			for(int i=0; i<MASK.Length; i++) {
				// Destroy unused mask
				if(i != MASK_ID-1)Destroy(MASK[i].gameObject);
			}
		}else{
			// REMOVE Mask Drop
			Destroy(gameObject);
		}
	}
	
	public void PickUpItem(){
		MASK[MASK_ID-1].enabled = false;
		GetComponent<Collider>().enabled = false;
		if(pickupSound)AudioSource.PlayClipAtPoint(pickupSound, Camera.main.transform.position, 0.75f);
		
		// REMOVE LOOT FROM NETWORK
		if(Network.PLAYER!=null)Network.PLAYER.GetComponent<PhotonView>().RPC("DestroyObject", PhotonTargets.Others,gameObject.name);
		
		StartCoroutine("Pickup");
	}
	
	IEnumerator Pickup(){
		yield return new WaitForSeconds(1);
		
		// Any mask already worn is first sent to CreateWeapon as _ClothMask+599.
		if(BaseLogic._ClothMask != 0 && Network.PLAYER != null)Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2(BaseLogic._ClothMask+599,0));
		BaseLogic.SetClothMask(MASK_ID);
		if(Network.PLAYER != null)Network.PLAYER.GetComponent<PhotonView>().RPC("SetMask",PhotonTargets.Others, MASK_ID);
		
		Destroy(gameObject);
	}

}
