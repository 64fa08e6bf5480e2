// Stand-in for the water asset's BuoyancyForce component: holds the Density the game gives a floating object.
using UnityEngine;

public class BuoyancyForce : MonoBehaviour
{
	public float Density = 1000;
}
