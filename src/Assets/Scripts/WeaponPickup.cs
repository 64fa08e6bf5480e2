/*
 * Hands a world weapon pickup to the player's PlayerWeapons inventory, which is reached through
 * the main camera's CameraKick. PickUpItem checks the request against the BaseLogic slot statics.
 * If the loadout is full, it drops the current weapon instead. A request that passes goes to
 * PickupZ, which hides the object, tells other Photon clients to destroy their copy and starts
 * Pickup. One second later, PickUpItem2 grants the weapon with this pickup's repair value.
 */
using UnityEngine;
using System.Collections;

public class WeaponPickup : MonoBehaviour {
   
    /// <summary>
    /// Repair value passed to the weapon; 0 means Start rolls one.
    /// </summary>
    public int _repair;
    public bool isBuy;
    public bool isLoot;
	
	private GameObject weaponObj;
	private Transform myTransform;

	/// <summary>
	/// Decides in PickUpItem2 whether a displaced weapon is dropped physically and which
	/// dropWillDupe value the new weapon gets.
	/// </summary>
	public bool removeOnUse = true;

	public int weaponNumber;
	/// <summary>
	/// Index picked when the current weapon can't be dropped; being a field, it keeps its last
	/// value if neither scan finds a match.
	/// </summary>
	private int weaponToDrop;

	public AudioClip pickupSound;
	public AudioClip fullSound;

	public Texture2D weaponPickupReticle;
    
	// Use this for initialization
	void Start () 
    {
        if (_repair == 0)
        {
            // Random.Range with ints excludes the upper bound, so this gives 750 to 1499.
            _repair = Random.Range(750, 1500);
        }

        Destroy(gameObject.GetComponent<Rigidbody>(),120);

		myTransform = transform;
    }
    


     /// <summary>
     /// Grants weapon weaponNumber only if it isn't owned yet, first freeing a place when
     /// totalWeapons has reached maxWeapons and the new weapon counts toward it.
     /// </summary>
     void PickUpItem2()
    {
        if (_repair >= 2000)
        {
            _repair = 0;
        }

        PlayerWeapons weapScript = BaseLogic._mainCamera.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
        WeaponBehavior weaponBehavior = weapScript.weaponOrder[weaponNumber].GetComponent<WeaponBehavior>();
        WeaponBehavior currentWeapBehavior = weapScript.weaponOrder[weapScript.currentWeaponReal].GetComponent<WeaponBehavior>();

        if (weaponBehavior.haveWeapon == 0) 
        {
            if (weapScript.totalWeapons == weapScript.maxWeapons && weaponBehavior.addsToTotalWeaps)
            {
				if(currentWeapBehavior.droppable) {
					// A physical drop needs both dropWillDupe flags clear; otherwise the current
					// weapon is just removed from the inventory and the flag moves to the new
					// weapon.
					if(removeOnUse && !weaponBehavior.dropWillDupe && !currentWeapBehavior.dropWillDupe) {
						weapScript.DropWeapon(weapScript.currentWeaponReal);
					} else {
						currentWeapBehavior.SetHaveWeapon(0);
						currentWeapBehavior.dropWillDupe = false;
						weaponBehavior.dropWillDupe = true;
					}
				} else {
					//do some funky checking to drop something else if the current weapon can not be dropped.
					for(int i = weapScript.currentWeaponReal; i < weapScript.weaponOrder.Length; i++) {//look through all the weapons starting at the selected weapon, then all the weapons... and try to drop something.
						// Scans from the current index to the end for an owned, droppable weapon;
						// on reaching the last index without a match, it rescans from 0.
						if(weapScript.weaponOrder[i]) {
							if(weapScript.weaponOrder[i].GetComponent<WeaponBehavior>().haveWeapon == 1 && weapScript.weaponOrder[i].GetComponent<WeaponBehavior>().droppable) {
								weaponToDrop = i;
								break;
							} else if(i == weapScript.weaponOrder.Length -1) {
								//if we have still not found a weapon to drop, look through all the weapons again from the beginning, and scan for something to drop.
								for(int k = 0; k < weapScript.weaponOrder.Length; k++) {
									if(weapScript.weaponOrder[k] && weapScript.weaponOrder[k].GetComponent<WeaponBehavior>().haveWeapon == 1 && weapScript.weaponOrder[k].GetComponent<WeaponBehavior>().droppable) {
										weaponToDrop = k;
										break;
									}
								}
							}
						}
					}

					if(removeOnUse && !weaponBehavior.dropWillDupe) {
						weapScript.DropWeapon(weaponToDrop);
					} else {
						weapScript.weaponOrder[weaponToDrop].GetComponent<WeaponBehavior>().SetHaveWeapon(0);
						weapScript.weaponOrder[weaponToDrop].GetComponent<WeaponBehavior>().dropWillDupe = false;
						weaponBehavior.dropWillDupe = true;
					}
				}

            }

            weaponBehavior.SetHaveWeapon(1);
            weaponBehavior._weaponRepair = _repair;

			if(removeOnUse) {
				weaponBehavior.dropWillDupe = false;
			} else {
				weaponBehavior.dropWillDupe = true;
			}

			// Started on PlayerWeapons, so it keeps running after Pickup destroys this object.
			weapScript.StartCoroutine(weapScript.SelectWeapon(weaponBehavior.weaponNumber));
            weapScript.UpdateTotalWeapons();
        }
    }

    void PickUpItem()
    {
		PlayerWeapons weapScript = BaseLogic._mainCamera.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
		WeaponBehavior weaponBehavior = weapScript.weaponOrder[weaponNumber].GetComponent<WeaponBehavior>();

		bool hasPistol = false;
		
		// A pistol counts as owned when slot 1 holds one or slot 3 is non-zero.
		if(weapScript.weaponOrder[BaseLogic._weaponSlot1_real].GetComponent<WeaponBehavior>().isPistol || BaseLogic._weaponSlot3_real != 0) {
			hasPistol = true;
		}
		
		// Example: with two non-pistols held and no pistol, a rifle pickup drops the current
		// weapon and stops here, while a pistol pickup goes on.
		if( (weapScript.totalWeapons >= 3) || (weaponBehavior.isPistol && hasPistol) || ((weapScript.totalWeapons >= 2) && (!hasPistol) && (!weaponBehavior.isPistol))) {
			weapScript.DropWeapon(weapScript.currentWeaponReal);
			return;
		}

        if (BaseLogic._weaponSlot1_real == weaponNumber || BaseLogic._weaponSlot2_real == weaponNumber || BaseLogic._weaponSlot3_real == weaponNumber)
            return;


        if (weaponNumber == 16 || weaponNumber == 2 || weaponNumber == 4 || weaponNumber == 6 || weaponNumber == 18 || weaponNumber == 20 || weaponNumber == 21 || weaponNumber == 28)
            return;
            
        PickupZ();
        
    }

    void PickupZ()
    {
        if (isBuy)
        {
            AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<BaseLogic>().KASSA, transform.position);

        }


        // Collider and renderers go off at once, so the object can't be triggered or seen during
        // the one-second wait.
        GetComponent<Collider>().enabled = false;


        //disable mesh
        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        foreach (Renderer renderer in renderers)
            renderer.enabled = false;


        // Mission objects send no RPC; loot is named to other clients by its parent's name.
        if (GetComponent<MissionObject>())
        {
        }
        else if (!isLoot)
        {
            if (Network.PLAYER)
                Network.PLAYER.GetComponent<PhotonView>().RPC("DestroyObject", PhotonTargets.Others,gameObject.name);
        }
        else
        {
            if (Network.PLAYER)
                Network.PLAYER.GetComponent<PhotonView>().RPC("DestroyObject", PhotonTargets.Others,transform.parent.name);
        }

        if (pickupSound)
        {
			AudioSource.PlayClipAtPoint(pickupSound, myTransform.position, .75f);
		}

        // Started by name, so the method must stay named Pickup.
        StartCoroutine("Pickup");
		
    }

    IEnumerator Pickup()
    {
        yield return new WaitForSeconds(1.0f);

        PickUpItem2();


        // Loot sits under a parent object, and the whole parent is destroyed.
        if (isLoot)
        {
            Destroy(transform.parent.gameObject);
        }
        else if (isBuy)
        {
            Destroy(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }


    }
}
