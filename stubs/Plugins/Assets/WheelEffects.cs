// Stand-in for Unity Standard Assets' WheelEffects (tyre smoke and skid sound of a wheel): the game only names the type.
using UnityEngine;

public class WheelEffects : MonoBehaviour { }
