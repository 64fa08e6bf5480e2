using UnityEngine;

/// <summary>
/// Weapon and ammo container. It activates at most one WEAPON child, chosen by WEAPON_TYPE, and
/// destroys the rest.
/// </summary>
public class ItemMilitary : MonoBehaviour
{
	public bool inSceneObj = false; 
	public GameObject[] WEAPON;
	public int WEAPON_TYPE = 0;
	
	public bool TEST_MODE = false;
	
	void Start ()
	{
		// initial spawn (place in level)  
		if (inSceneObj == true)
		{ 
			GameObject obj;
			obj = (GameObject) Instantiate(Resources.Load("_WEAPON_BS"));
			obj.GetComponent<ItemMilitary>().WEAPON_TYPE = WEAPON_TYPE; 
			obj.transform.position = transform.position;
			obj.transform.rotation = transform.rotation;
			// The replacement keeps the placeholder's parent.
			obj.transform.parent = transform.parent;
			Destroy(gameObject);
		}
		else	// spawn on Player Death
		{
			// The counter keeps loot names unique for removal by name.
			name = 	"WEAPON_LOOT_ID: " + BaseLogic.LOOT_WEAPON;
			BaseLogic.LOOT_WEAPON++;
			
			HideAllItems();		
			GenerateLoot();
		}  
	}
	
	private void HideAllItems ()
	{
		for (int i = 0; i < WEAPON.Length; i++)
		{
			if (WEAPON[i])
			{
				// Each child is flagged as loot before it is hidden.
				WEAPON[i].GetComponent<WeaponPickup>().isLoot = true;
				WEAPON[i].SetActive(false);
			}
		}
	}
		
	private void GenerateLoot ()
	{
		if (BaseLogic.LOCATION_ID >= 200)
		{ }
		else 
		{
			float CHECK_DIST = Vector3.Distance(new Vector3 (BaseLogic.player_posx, BaseLogic.player_posy, BaseLogic.player_posz), transform.position);
			// The radius is 40 here, twice the clothing radius.
			if (CHECK_DIST < 40)
			{
				Destroy (gameObject);
				return;
			}
		}
				
		if (WEAPON_TYPE == 0)	// armory
		{
			int spawn = 0;
			// The thresholds are cumulative. Of 0..1999, values below 250 give the PM (12.5%),
			// 250-349 give the DP (5%), and the rest destroy the object.
			spawn = Random.Range (0, 2000);
			
			if(spawn < 250) WEAPON[13].SetActive (true);	// "Makarov PM"
			else
			if(spawn < 350) WEAPON[14].SetActive (true);	// "Degtyarev DP 28"
			else
			{
				// destroy objects  
				Destroy (gameObject);
			}
		}
		else
		if (WEAPON_TYPE == 1)	// military module
		{
			int spawn = 0;
			spawn = Random.Range (0, 2000);
			
			// WEAPON[0] is reached from two bands, 150-224 and 350-449, giving 175 of 2000 in
			// total.
			if(spawn < 150) WEAPON[21].SetActive (true);	// Cure medkit
			else
			if(spawn < 225) WEAPON[0].SetActive (true);		// Sokol-1 battery
			else
			if(spawn < 350) WEAPON[12].SetActive (true);	// Knife
			else
			if(spawn < 450) WEAPON[0].SetActive (true);	// Sokol-1 battery
			
			else
			{
				// destroy objects  
				Destroy (gameObject);
			}
		}
		else
		if (WEAPON_TYPE == 2)	// ammo box
		{
			int spawn = 0;
			spawn = Random.Range (0, 100);
		
			if(spawn < 10) WEAPON[5].SetActive (true);	// Kalashnikov 7.62 mag
			else
			if(spawn < 20) WEAPON[23].SetActive (true);	// AK 7.62 x39 mag
			else
			{
				// destroy objects  
				Destroy (gameObject);
			}
		}
		else
		if (WEAPON_TYPE == 3)
		{
			int spawn = Random.Range (0, 100);
			
			if(spawn < 10) WEAPON[10].SetActive (true);	// Sokol-1 magazine
			else
			if(spawn < 20) WEAPON[5].SetActive (true);	// Kalashnikov 7.62 mag
			else
			{
				// destroy objects  
				Destroy (gameObject);
			}
		}
		else
		if (WEAPON_TYPE == 4)	// offices
		{
			int spawn = Random.Range (0, 400);
			
			if(spawn < 10) WEAPON[18].SetActive (true);	// PM mag
			else
			if(spawn < 20) WEAPON[9].SetActive (true);	// TT mag
			else
			if(spawn < 30) WEAPON[23].SetActive (true);	// AK 7.62 x39 mag
			else
			if(spawn < 50) WEAPON[0].SetActive (true);	// Sokol-1 battery
			else
			if(spawn < 70) WEAPON[24].SetActive (true);	// AK Regular mag
			else
			{
				Destroy (gameObject);
			}
		}
		else
		if (WEAPON_TYPE == 5)	// ammo box ЮНК #1
		{
			int spawn = 0;
			spawn = Random.Range (0, 1000);
		
			if(spawn < 50) WEAPON[3].SetActive (true);	// M16A4 mag
			else
			if(spawn < 100) WEAPON[11].SetActive (true);	// Polad-5
			else
			{
				// destroy objects  
				Destroy (gameObject);
			}
		}
		else
		if (WEAPON_TYPE == 6)	// ammo box	ЮНК #2
		{
			int spawn = 0;
			spawn = Random.Range (0, 2000);
			
			if(spawn < 100) WEAPON[18].SetActive (true);	// PM mag
			else
			if(spawn < 200) WEAPON[8].SetActive (true);	// AKS production kit
			else
			if(spawn < 300) WEAPON[24].SetActive (true);	// AK Regular mag
			else
			{
				// destroy objects  
				Destroy (gameObject);
			}
		}
		else
		if (WEAPON_TYPE == 7)	// armory safe
		{
			int spawn = 0;
			spawn = Random.Range (0, 4000);
			
			if(spawn < 100) WEAPON[18].SetActive (true);	// PM mag
			else
			if(spawn < 250) WEAPON[9].SetActive (true);	// TT mag
			else
			if(spawn < 400) WEAPON[8].SetActive (true);	// AKS production kit
			else
			if(spawn < 450) WEAPON[23].SetActive (true);	// AK 7.62 x39 mag
			else
			if(spawn < 550) WEAPON[5].SetActive (true);	// Kalashnikov 7.62 mag 
			else
			if(spawn < 650) WEAPON[26].SetActive (true);	// B-19 magazine
			else
			if(spawn < 750) WEAPON[22].SetActive (true);	// AK Armor Big body
			else
			if(spawn < 850) WEAPON[25].SetActive (true);	// B-19 small body
			else
			{
				Destroy (gameObject);
			}
		}

		// destroy unused objects  
		for (int i = 0; i < WEAPON.Length; i++)
		{
			if (WEAPON[i])
			{
				if (!WEAPON[i].active)
					Destroy (WEAPON[i]); 
			}
		} 
	}	
}
