/*
 * Sets the MALE model's Animator "Rifle" flag from the equipped weapon slot, and turns the object
 * while the left mouse button is held.
 */
using UnityEngine; 

public class HeroRotate : MonoBehaviour 
{ 
	public GameObject MALE;
	public GameObject FEMALE;
	
	private float _updateTimer = 0.0f; 
	
	void Awake ()
	{
		MALE.SetActive(true);
	}  
	
	void Start ()
	{
	}
	
	void Update () 
	{
		// TIMER: 0.3 SEC //
		if (Time.time > _updateTimer + 0.3f) 
		{ 
	 		// Every 0.3 seconds, the slot IDs in this list clear Rifle and every other ID sets it.
	 		int currentWpn = BaseLogic._weaponSlot1_real;
			if ((currentWpn == 0) || // sokol-1
				(currentWpn == 1) || // sokol-1 cure
				(currentWpn == 9) || // tt
				(currentWpn == 22) || // m16 gl
				(currentWpn == 32) || // bk-19
				(currentWpn == 2) || // val
				(currentWpn == 7) || // VSS
				(currentWpn == 8) || // aks
				(currentWpn == 12) || // knife
				(currentWpn == 14) || // Degtyariv 
				(currentWpn == 15))	// Konkka 
			{ 
				MALE.GetComponent<Animator>().SetBool("Rifle", false);
			}
			else
			{
				MALE.GetComponent<Animator>().SetBool("Rifle", true);
			}
			
			_updateTimer = Time.time; 
		}
		
		if ((Input.GetKey (KeyCode.Mouse0)))
		{ 
			// Mouse X is scaled by −10 degrees about the Y axis, so a reading of 0.5 turns the
			// object by −5 degrees.
			transform.Rotate(0, -Input.GetAxis ("Mouse X") *10 , 0); 
		}
	}
} 
