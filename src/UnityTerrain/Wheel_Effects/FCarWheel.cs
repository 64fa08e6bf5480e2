/*
 * Turns a WheelCollider's ground contact into skid smoke and skidmarks each physics step. Awake
 * finds the scene's Skidmarks object and its child ParticleEmitter once. FixedUpdate then takes
 * one of two paths: TANK wheels skid on sideways speed above 15, and other wheels skid on collider
 * slip. Both paths share lastSkidmark, lastEmitTime and lastEmitPosition, which tie each new mark
 * and puff to the previous one until lastSkidmark returns to -1.
 */
using UnityEngine;

[RequireComponent (typeof (WheelCollider))]
public class FCarWheel : MonoBehaviour
{
	public bool 			damaged = false;
	[HideInInspector]
	WheelCollider 			wheelColl;
	public Transform 		wheelTransform;
	/// <summary>
	/// Time of the last smoke particle; the next one waits 0.4 s on the TANK path and 0.2 s
	/// otherwise.
	/// </summary>
	float 					_emitTime = 0.0f;
	public bool			 	isTorqued = false;
	public bool 			wdWheel = false;
	public bool				TANK = false;
	public WheelFrictionCurve 	fwdFrictionCurve;
	public WheelFrictionCurve 	sdwFrictionCurve;
	
	[HideInInspector]
	public float 			wheelRot = 0.0f;
	Skidmarks 				skidmarks;
	ParticleEmitter 		skidSmoke;
	public Rigidbody 		carRigidbody;
	float[] 				skidmarkTime = new float[] { 0,0,0,0 };
	
	float 				lastEmitTime;
	Vector3 			lastEmitPosition;
	/// <summary>
	/// Value from the last AddSkidMark call, or -1 when no mark is open.
	/// </summary>
	int 				lastSkidmark = -1;
	
	WheelFrictionCurve 		SdwCurve;
	int 					wheelCount;
	
	void Awake	()
	{
		wheelColl = GetComponent<WheelCollider> ();
		// Overwrites any Inspector values in these public fields with the collider's own curves.
		fwdFrictionCurve = wheelColl.forwardFriction;
		sdwFrictionCurve = wheelColl.sidewaysFriction;
		skidmarks = ( Skidmarks ) FindObjectOfType ( typeof ( Skidmarks ) );
		if ( skidmarks )
		{
			skidSmoke = skidmarks.GetComponentInChildren< ParticleEmitter > ();
		}
		// A TANK wheel gets no Rigidbody here, so carRigidbody must be set in the Inspector for
		// GetPointVelocity below.
		if ( TANK == false )
		{
			// Expects the wheel two levels below the car body and uses the grandparent's
			// Rigidbody.
			if ( transform.parent.transform.parent )
			{
				carRigidbody = transform.parent.transform.parent.GetComponent< Rigidbody > ();
			}
		}
		// Starts the smoke interpolation window at spawn time.
		lastEmitTime = Time.time;
	}
	
	void Start ()
	{
	}
	
	void FixedUpdate ()
	{
		if ( TANK == true )
		{
			WheelHit wheelHit;
			var wheelHitPoint = false;
			if ( wheelColl.GetGroundHit ( out wheelHit ) )						// wheel collider connected to ground
			{
				Vector3 wheelVelocity = carRigidbody.GetPointVelocity ( wheelHit.point );	// world space velocity of rigidbody at the wheel hit position
				Vector3 localVelocity = wheelTransform.InverseTransformDirection ( wheelVelocity );	// wheel hit velocity in local space
				wheelHitPoint = true;
				
				if ( skidmarks )
				{
					// Batches steps while a mark is open: with a 0.015 s step the counter goes 0,
					// 0.015, 0.03, returning twice, and the third step places a mark with 0.03 as
					// deltaTime.
					if ( skidmarkTime [ wheelCount ] < 0.02f && lastSkidmark != -1 )
					{
						skidmarkTime [ wheelCount ] += Time.deltaTime;
						return;
					}
					
					// A zero counter, as on the first mark after a reset, falls back to this
					// step's deltaTime.
					var deltaTime = skidmarkTime [ wheelCount ] == 0 ? Time.deltaTime : skidmarkTime [ wheelCount ];
					skidmarkTime [ wheelCount ] = 0;
					
					// skidmark effect
					var accellSkidding = wheelHitPoint && !isTorqued ? wheelVelocity.magnitude * 0.3f : 0;
					// Sideways speed beyond 15 in wheel space: 20 gives 5, so particle size is
					// scaled by Clamp(0.5, 0.5, 1) = 0.5.
					var localVelo = Mathf.Abs ( localVelocity.x ) - 15;
					
					// On a wheel not flagged isTorqued, any motion makes accellSkidding positive,
					// so this branch runs whenever it moves.
					if ( wheelHitPoint && ( localVelo > 0 || accellSkidding > 0 ) )
					{
						
						var tempUp = transform.TransformDirection ( skidSmoke.localVelocity ) + skidSmoke.worldVelocity;
						if ( lastSkidmark != -1 )
						{
							var emitCount = Random.Range ( skidSmoke.minEmission, skidSmoke.maxEmission );
							// Scaling both times by the per-second rate makes diff the number of
							// whole emission ticks crossed: times 10.0 and 10.02 at rate 100 give
							// 1000 and 1002, diff 2, and samples at t = 0, 0.5 and 1.
							var lastTime = lastEmitTime * emitCount;
							var time = Time.time * emitCount;
							var diff = Mathf.CeilToInt ( time ) - Mathf.CeilToInt ( lastTime );
							var start = Mathf.CeilToInt ( lastTime );
							for ( int i = 0; i <= diff; i++ )
							{
								var t = Mathf.InverseLerp ( lastTime, time, start + i );
								// The first emit resets _emitTime, so at most one particle leaves
								// this loop per step.
								if ( Time.time > _emitTime + 0.4f )
								{
									_emitTime = Time.time;
									// Jitters the position by up to 0.1 per axis and adds 5% of
									// the wheel's velocity to the emitter's velocity.
									skidSmoke.Emit ( Vector3.Lerp ( lastEmitPosition, wheelHit.point, t ) + new Vector3 ( Random.Range ( -0.1f,0.1f ),Random.Range ( -0.1f,0.1f ),Random.Range ( -0.1f,0.1f ) ), tempUp + wheelVelocity * 0.05f, Random.Range ( skidSmoke.minSize,skidSmoke.maxSize ) * Mathf.Clamp ( localVelo * 0.1f, 0.5f, 1 ), Random.Range ( skidSmoke.minEnergy,skidSmoke.maxEnergy ), Color.white );
								}
							}
						} else if ( Time.time > _emitTime + 0.4f )
						{
							_emitTime = Time.time;
							skidSmoke.Emit ( wheelHit.point + new Vector3 ( Random.Range ( -0.1f,0.1f ),Random.Range ( -0.1f,0.1f ),Random.Range ( -0.1f,0.1f ) ), tempUp + wheelVelocity * 0.05f, Random.Range ( skidSmoke.minSize,skidSmoke.maxSize ) * Mathf.Clamp ( localVelo * 0.1f, 0.5f, 1 ), Random.Range ( skidSmoke.minEnergy,skidSmoke.maxEnergy ), Color.white );
						}						
						lastEmitPosition = wheelHit.point;
						lastEmitTime = Time.time;
						
						// Places the mark ahead by the car's velocity over the batched time, with
						// intensity scaled by wheel load over spring stiffness clamped to 0–1; the
						// result is passed back on the next call.
						lastSkidmark = skidmarks.AddSkidMark ( wheelHit.point + carRigidbody.velocity * deltaTime, wheelHit.normal, ( localVelo * 0.1f + accellSkidding ) * Mathf.Clamp01 ( wheelHit.force / wheelColl.suspensionSpring.spring ), lastSkidmark );
					} else
					{
						// With -1 the batching check is skipped and the next call passes no
						// previous mark.
						lastSkidmark = -1;
					}
				}
			} else if ( skidmarks )									// wheel collider not connected to ground
			{
				lastSkidmark = -1;
			}
		}else{
			WheelHit wheelHit;
			var wheelHitPoint = true;
			if ( wheelColl.GetGroundHit ( out wheelHit ) )						// wheel collider connected to ground
			{
				// Skidding needs forward slip of at least 0.9 or sideways slip of at least 0.4;
				// below both nothing runs and lastSkidmark keeps its value.
				if ( Mathf.Abs ( wheelHit.forwardSlip ) >= 0.9f || Mathf.Abs ( wheelHit.sidewaysSlip ) >= 0.4f )	// skidding?
				{				
					Vector3 wheelVelocity = carRigidbody.GetPointVelocity ( wheelHit.point );	// world space velocity of rigidbody at the wheel hit position
					Vector3 localVelocity = wheelTransform.InverseTransformDirection ( wheelVelocity );	// wheel hit velocity in local space
					
					if ( skidmarks )
					{
						if ( skidmarkTime [ wheelCount ] < 0.02f && lastSkidmark != -1 )
						{
							skidmarkTime [ wheelCount ] += Time.deltaTime;
							return;
						}
						
						var deltaTime = skidmarkTime [ wheelCount ] == 0 ? Time.deltaTime : skidmarkTime [ wheelCount ];
						skidmarkTime [ wheelCount ] = 0;
							
						// skidmark effect
						var accellSkidding = wheelHitPoint && !isTorqued ? wheelVelocity.magnitude * 0.3f : 0;
						// Motor torque drives intensity here: 200 gives 5, so the size factor
						// clamps to 0.5 and the mark gets 0.5 plus accellSkidding before load
						// scaling.
						var sidewaySkidding = wheelColl.motorTorque / 40;
						
						if ( wheelHitPoint )
						{
							var tempUp = transform.TransformDirection ( skidSmoke.localVelocity ) + skidSmoke.worldVelocity;
							if ( lastSkidmark != -1 )
							{
								var emitCount = Random.Range ( skidSmoke.minEmission, skidSmoke.maxEmission );
								var lastTime = lastEmitTime * emitCount;
								var time = Time.time * emitCount;
								var diff = Mathf.CeilToInt ( time ) - Mathf.CeilToInt ( lastTime );
								var start = Mathf.CeilToInt ( lastTime );
								for ( int i = 0; i <= diff; i++ )
								{
									var t = Mathf.InverseLerp ( lastTime, time, start + i );
									if ( Time.time > _emitTime + 0.2f )
									{
										_emitTime = Time.time;
										skidSmoke.Emit ( Vector3.Lerp ( lastEmitPosition, wheelHit.point, t ) + new Vector3 ( Random.Range ( -0.1f,0.1f ),Random.Range ( -0.1f,0.1f ),Random.Range ( -0.1f,0.1f ) ), tempUp + wheelVelocity * 0.05f, Random.Range ( skidSmoke.minSize,skidSmoke.maxSize ) * Mathf.Clamp ( sidewaySkidding * 0.1f, 0.5f, 1 ), Random.Range ( skidSmoke.minEnergy,skidSmoke.maxEnergy ), Color.white );
									}
								}
							} else if ( Time.time > _emitTime + 0.2f )
							{
								_emitTime = Time.time;
								skidSmoke.Emit ( wheelHit.point + new Vector3 ( Random.Range ( -0.1f,0.1f ),Random.Range ( -0.1f,0.1f ),Random.Range ( -0.1f,0.1f ) ), tempUp + wheelVelocity * 0.05f, Random.Range ( skidSmoke.minSize,skidSmoke.maxSize ) * Mathf.Clamp ( sidewaySkidding * 0.1f, 0.5f, 1 ), Random.Range ( skidSmoke.minEnergy,skidSmoke.maxEnergy ), Color.white );
							}
							lastEmitPosition = wheelHit.point;
							lastEmitTime = Time.time;
							lastSkidmark = skidmarks.AddSkidMark ( wheelHit.point + carRigidbody.velocity * deltaTime, wheelHit.normal, ( sidewaySkidding * 0.1f + accellSkidding ) * Mathf.Clamp01 ( wheelHit.force / wheelColl.suspensionSpring.spring ), lastSkidmark );
						} else
						{
							lastSkidmark = -1;
						}
					}
				}
			} else if ( skidmarks )									// wheel collider not connected to ground
			{
				// Losing ground contact ends any open mark.
				lastSkidmark = -1;
			}
		}
	}																	// function end
}																		// class end
