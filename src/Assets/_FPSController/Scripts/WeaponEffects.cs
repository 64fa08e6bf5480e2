using UnityEngine;

public class WeaponEffects : MonoBehaviour
{
}
