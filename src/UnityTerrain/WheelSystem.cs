/*
 * Flags this wheel destroyed or repaired and reports its _wheel index to _CAR through a
 * DamageWheel or RepairWheel message.
 */
using UnityEngine;

public class WheelSystem : MonoBehaviour
{
	public GameObject _CAR;
	public int _wheel = 0;
	public bool _destroyed = false;
	
	void DeadWheel()
	{
		_destroyed = true;
		_CAR.SendMessage ( "DamageWheel", _wheel );
	}
	
	void RepairWheel()
	{
		_destroyed = false;
		_CAR.SendMessage ( "RepairWheel", _wheel );
	}
}
