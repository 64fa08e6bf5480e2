/*
 * Spins two rotors each physics step while the HeliSystem on this GameObject is disabled, turning
 * mainRotor about Z and mainRotor2 about X from mainRotor's starting local rotation.
 */
using UnityEngine;

public class HeliPropeller : MonoBehaviour
{
	HeliSystem	heliSystem;					// cached object references
	
	public float			mainRotorSpin;			// public state
	public Quaternion		mainRotorOriginalRotation;
	public Transform		mainRotor;
	public Transform		mainRotor2;
	float			propMotion;				// local state
	public float rotorPitch;
	
	void Awake ()
	{
		heliSystem = GetComponent< HeliSystem > ( );
	}
	
	void Start ()
	{
		mainRotorOriginalRotation = mainRotor.localRotation;
	}
	
	void FixedUpdate ()
	{
		if ( heliSystem.enabled == false )
		{
			// Degrees per step, capped at 43: a 0.02 s step with rotorPitch 1 gives 360, clamped
			// to 43.
			propMotion = Mathf.Clamp ( Time.deltaTime * rotorPitch * 360 * 50, 0, 43 );
			mainRotorSpin = Mathf.Repeat ( mainRotorSpin + propMotion, 360f );
	
			mainRotor.localRotation = Quaternion.Euler( 0, 0, mainRotorSpin ) * mainRotorOriginalRotation;
			mainRotor2.localRotation = Quaternion.Euler( mainRotorSpin, 0, 0 ) * mainRotorOriginalRotation;
		}
	}
	
}
