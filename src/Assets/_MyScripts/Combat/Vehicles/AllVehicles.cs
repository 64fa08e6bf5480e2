using UnityEngine;

// the vehicle prefabs by _VEH_ID: a destroyed vehicle comes back as a new copy of its prefab
public class AllVehicles : MonoBehaviour {
	public GameObject[] _VEHICLES;
}
