/*
 * Only holds a hero object reference and a damage multiplier; it has no logic.
 */
using UnityEngine;

public class InputDamage : MonoBehaviour {

	public GameObject HeroBase;
	public float DamageMult;

}
