/*
 * Moves the local player to another location when they, or a vehicle they drive or ride in, enter
 * this trigger. OnTriggerEnter arms the trigger by setting _startGUI, noting the time and starting
 * a fade. Update waits one second after that, publishes location_id and ExitID to BaseLogic and
 * starts LoadLocation. LoadLocation removes a driven vehicle on other clients, leaves the Photon
 * session, saves state and loads the scene chosen by location_id and _vkVersion.
 */
using UnityEngine;
using System.Collections;

public class LocationTrigger : MonoBehaviour
{
	public int ExitID = 0;
	public int location_id = 0;
	public WWW download;
	public bool _startGUI = false;
	public bool _vkVersion = false;
	float enterTimer;
	
	void Start ()
	{
		// Layer 2 is Unity's built-in Ignore Raycast layer, so raycasts pass through this trigger
		// volume.
		this.gameObject.layer = 2;
	}

	void Update ()
	{
		// The one-second delay lets the fade started in OnTriggerEnter run before the scene
		// change. Clearing _startGUI first keeps the coroutine from starting again on later
		// frames.
		if (_startGUI && Time.time > enterTimer + 1f)
		{
			_startGUI = false;
			BaseLogic.LOCATION_ID = location_id;
			BaseLogic.idExitLocation = ExitID;
			Debug.Log("Load Location!");
			StartCoroutine("LoadLocation");
		}
	}

	void OnTriggerEnter (Collider other)
	{
		// Entry only counts when the target differs from the current BaseLogic.LOCATION_ID,
		// outside SURVIVAL_DM, and while no transfer is already pending.
		if (!_startGUI && other.tag == "Player" && BaseLogic.LOCATION_ID != location_id && !BaseLogic.SURVIVAL_DM)
		{
			Debug.Log("OnTriggerEnter exitLocation");
			// Only a vehicle whose _passenger flag is set has its name stored in
			// BaseLogic._passengerVehicle.
			if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE )
			{
				if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>())
				{
					if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>()._passenger)
						BaseLogic._passengerVehicle = Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name;
				}
				else
				if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>() && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>()._passenger)
					BaseLogic._passengerVehicle = Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name;
				
			}
			
			_startGUI = true;
			enterTimer = Time.time;
			BaseLogic._player.SendMessage("FadeIn", 9999f);
		}
		else
			if (!_startGUI && BaseLogic.LOCATION_ID != location_id && !BaseLogic.SURVIVAL_DM && other.GetComponent<DamageZone>())
		{
			// Reached when a DamageZone collider enters. The transfer starts only if the zone's
			// BaseVehicle has a CarSystem or HeliSystem whose _control or _passenger flag is set.
			if (other.GetComponent<DamageZone>().BaseVehicle.GetComponent<CarSystem>())
			{
				if (other.GetComponent<DamageZone>().BaseVehicle.GetComponent<CarSystem>()._control || other.GetComponent<DamageZone>().BaseVehicle.GetComponent<CarSystem>()._passenger)
				{
					_startGUI = true;
					enterTimer = Time.time;
					BaseLogic._player.SendMessage("FadeIn", 9999f);
				}
			}
			else
			if (other.GetComponent<DamageZone>().BaseVehicle.GetComponent<HeliSystem>())
			{
				if (other.GetComponent<DamageZone>().BaseVehicle.GetComponent<HeliSystem>()._control || other.GetComponent<DamageZone>().BaseVehicle.GetComponent<HeliSystem>()._passenger)
				{
					_startGUI = true;
					enterTimer = Time.time;
					BaseLogic._player.SendMessage("FadeIn", 9999f);
				}	
			}
		}
	}
	
	IEnumerator LoadLocation()
	{
		_startGUI = false; 
		if (Network.PLAYER)
		{
			if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE)
			{
				// Only a vehicle with its _control flag set is removed on other clients, through a
				// DestroyObject RPC carrying the vehicle's name.
				if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>() && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>()._control)
					Network.PLAYER.GetComponent<PhotonView>().RPC("DestroyObject", PhotonTargets.Others, Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name);
				else
				if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>() && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>()._control)
					Network.PLAYER.GetComponent<PhotonView>().RPC("DestroyObject", PhotonTargets.Others, Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name);
			}
		}	
		PhotonNetwork.Disconnect();
		BaseLogic._player.GetComponent<Network>().enabled = false;
		yield return new WaitForSeconds(1f);
		BaseLogic.INWATER = false;
		BaseLogic.SaveBulletsLeft();
		// GameObject.Find only returns active objects, so "!!!FPS Gui" must exist and be active at
		// this point.
		GameObject BaseGUI = GameObject.Find ("!!!FPS Gui");
		BaseGUI.SetActive(false);
		
		// The _vkVersion build knows three ids. Ids 1 and 101 load named scenes, and id 2 loads
		// build index 2 one frame later through LoadlevelZ.
		if (_vkVersion)
		{
	    	if (location_id == 1)
				Application.LoadLevel("!!FPS Base");
			else if (location_id == 2)
				StartCoroutine("LoadlevelZ",2);
			else if (location_id == 101)
				Application.LoadLevel("!!FPS Bunker");
		}
		else
		{
		   	// The other build maps each listed id n to scene high_n, and any id of 200 or more to
		   	// high_200. For example, 7 loads high_7 and 250 loads high_200.
		   	if (location_id == 1)
				Application.LoadLevel("high_1");
			else if (location_id == 2)
				Application.LoadLevel("high_2");
			else if (location_id == 3)
				Application.LoadLevel("high_3");
			else if (location_id == 4)
				Application.LoadLevel("high_4");
			else if (location_id == 5)
				Application.LoadLevel("high_5");
			else if (location_id == 6)
				Application.LoadLevel("high_6");
			else if (location_id == 7)
				Application.LoadLevel("high_7");
			else if (location_id == 8)
				Application.LoadLevel("high_8");
			else if (location_id == 9)
				Application.LoadLevel("high_9");
			else if (location_id == 10)
				Application.LoadLevel("high_10");
			else if (location_id == 12)
				Application.LoadLevel("high_12");
			else if (location_id == 101)
				Application.LoadLevel("high_101");
			else if (location_id == 102)
				Application.LoadLevel("high_102");
			else if (location_id >= 200)
				Application.LoadLevel("high_200");
		}
	}

	/// <summary>
	/// Waits one frame, then loads by build index rather than by scene name.
	/// </summary>
	IEnumerator LoadlevelZ(int level)
	{
		yield return null;
		Application.LoadLevel(level);
	}
}
