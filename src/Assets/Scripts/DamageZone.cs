/*
 * Holds a zone's armor, linked vehicle object and damage multiplier.
 */
using UnityEngine;

public class DamageZone : MonoBehaviour {

	public int armor;
	public GameObject BaseVehicle;
    public float damageMultiplayer = 1;

}
