/*
 * Keeps a networked hero and its vehicle in step across Photon clients. On the owning client,
 * Update moves TARGET_CAMERA to an aim point every 0.3 s, based on the local walker's pose.
 * OnPhotonSerializeView then streams either the on-foot transform, that aim point and a numeric
 * animation ID, or vehicle state split between gunner and driver roles. Remote copies store
 * received values and Update eases toward them, or snaps to them after a one-second wait while
 * _optimizedSync is set. SetAnimation turns the received ID into Animator parameters and
 * speedHero, which paces footstep sounds, and OnAnimatorIK aims the look-at IK at TARGET_CAMERA.
 */
using UnityEngine;

public class Heroserialize : Photon.MonoBehaviour {
	
		//Other
		public bool GUNNER = false;
		public bool isGUNNER = false;

		public GameObject _VEHICLE;
		public GameObject _GUN;
		public bool inVehicle;
		/// <summary>
		/// On the sending side this value persists between sends and is recomputed only when
		/// _animState changes.
		/// </summary>
		private int _animID = 0;
		public int steerAngle;
	
		public string _animState = string.Empty;
		private string _oldanimState = string.Empty;
		public GameObject TARGET_CAMERA;
		/// <summary>
		/// Latest on-foot targets received from the owner, which remote copies ease or snap toward.
		/// </summary>
		private Vector3 correctPlayerPos = Vector3.zero;
		private Quaternion correctPlayerRot = Quaternion.identity;
		private Vector3 correctCamPos = Vector3.zero;
	
		public bool _proSync = false;
		public float _proSyncTime;
	
		/// <summary>
		/// While _optimizedSync is on, a set _teleport ends snap mode after the next on-foot snap.
		/// </summary>
		public bool _teleport;
	
		public bool _optimizedSync;
		public bool _optimizedSync2;
		public float _optimizedSyncTime;
	
		/// <summary>
		/// correct1 to correct4 hold the driver's received position, rotation, velocity and steer
		/// angle. correctG1 and correctG2 hold the gunner's received vehicle and gun local
		/// rotations.
		/// </summary>
		public Vector3 correct1 = Vector3.zero;
		public Quaternion correct2 = Quaternion.identity;
		public Vector3 correct3 = Vector3.zero;
		public Quaternion correctG1 = Quaternion.identity;
		public Quaternion correctG2 = Quaternion.identity;
		
		//Animation
		protected Animator animator = null;
		private float _stepTimer;
		private float _jumpTimer;
		/// <summary>
		/// Set by SetAnimation: 0 for idle, 1 for ID 9, 2 for walking, backing and crawling, and 3
		/// for running. Footsteps play only for 2 and 3.
		/// </summary>
		private int speedHero;
		public AudioClip[] steps;
		public AudioClip[] steps_wood;
		public AudioClip[] steps_beton;
		public AudioClip[] steps_metall;
		public AudioClip[] steps_water;
		public int steps_type;
	
		public int correct4;
	
		/// <summary>
		/// Time of the last aim-point update on the owning client, used for the 0.3 s throttle.
		/// </summary>
		private float updateTimer;
	
		private FPSRigidBodyWalker FPSWalker;

		

		void Awake()
		{
			// The walker comes from the local player object, not from this hero, and is read only
			// in the owner branch of Update.
			FPSWalker = BaseLogic._player.GetComponent<FPSRigidBodyWalker>();
			_stepTimer = Time.time;
			animator = GetComponent<Animator>();
		}
		
		/// <summary>
		/// Values are read back in exactly the order they are sent. Both sides must agree on
		/// inVehicle, _VEHICLE and isGUNNER, or an unboxing cast below fails with
		/// InvalidCastException.
		/// </summary>
		void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) {
			if(inVehicle == true && _VEHICLE)
			{
					if(stream.isWriting)
					{
						if(isGUNNER == true)
						{
							// The gunner sends only local rotations, leaving world position to the
							// driver's stream.
							stream.SendNext(_VEHICLE.transform.localRotation);
							stream.SendNext(_GUN.transform.localRotation);
						}
						else
						{
							stream.SendNext(_VEHICLE.transform.position);
							stream.SendNext(_VEHICLE.transform.rotation);
							stream.SendNext(_VEHICLE.GetComponent<Rigidbody>().velocity);
							stream.SendNext(steerAngle);
						}
						
					}
					else if(stream.isReading)
					{
						// This branch mirrors the writing branch, taking two rotations for a
						// gunner or four driver values otherwise.
						if(isGUNNER == true)
						{
							correctG1 = (Quaternion)stream.ReceiveNext();
							correctG2 = (Quaternion)stream.ReceiveNext();
						}
						else
						{
							correct1 = (Vector3)stream.ReceiveNext();
							correct2 = (Quaternion)stream.ReceiveNext();
							correct3 = (Vector3)stream.ReceiveNext();
							// steerAngle is sent as an int, so fractional steering is lost before
							// it reaches the wheels.
							correct4 = (int)stream.ReceiveNext();
						}
					}
			}
			else
			{

				if(stream.isWriting)
					{
						// On foot: position, rotation and aim point, followed by the animation ID.
						stream.SendNext(transform.position);
						stream.SendNext(transform.rotation);
						stream.SendNext(TARGET_CAMERA.transform.position);
						//animator
						if(_animState != _oldanimState)
						{
							if(_animState == "0_Idle") {_animID = 0;}
							else if(_animState == "1_Idle") {_animID = 1;}
							else if(_animState == "2_Idle") {_animID = 2;}
							else if(_animState == "3_Idle") {_animID = 3;}
							else if(_animState == "4_Idle") {_animID = 4;}
							else if(_animState == "5_Idle") {_animID = 5;}
							else if(_animState == "6_Idle") {_animID = 100;}
							//+++++++++++++++++++//
							else if(_animState == "0_Walk") {_animID = 6;}
							else if(_animState == "1_Walk") {_animID = 7;}
							else if(_animState == "2_Walk") {_animID = 8;}
							else if(_animState == "3_Walk") {_animID = 9;}
							else if(_animState == "4_Walk") {_animID = 19;}
							else if(_animState == "5_Walk") {_animID = 20;}
							else if(_animState == "6_Walk") {_animID = 101;}
							//+++++++++++++++++++//
							else if(_animState == "0_Run") {_animID = 10;}
							else if(_animState == "1_Run") {_animID = 11;}
							else if(_animState == "2_Run") {_animID = 12;}
							//++++++++++++++++++//
							else if(_animState == "0_WalkB") {_animID = 13;}
							else if(_animState == "1_WalkB") {_animID = 14;}
							else if(_animState == "2_WalkB") {_animID = 15;}
							else if(_animState == "3_WalkB") {_animID = 16;}
							else if(_animState == "4_WalkB") {_animID = 17;}
							else if(_animState == "5_WalkB") {_animID = 18;}
							else if(_animState == "6_WalkB") {_animID = 102;}
							//#########################//
							else if(_animState == "22_Jump") {_animID = 22;}
							_oldanimState = _animState;
						}
						// The ID is sent on every write, even when unchanged.
						stream.SendNext(_animID);
					}
					else if(stream.isReading)
					{
						correctPlayerPos = (Vector3)stream.ReceiveNext();
						correctPlayerRot = (Quaternion)stream.ReceiveNext();
						correctCamPos = (Vector3)stream.ReceiveNext();
						_animID = (int)stream.ReceiveNext();
					}
			}
		}

		/// <summary>
		/// Plays a clip once at a world position through a temporary object, which is destroyed
		/// after the clip's length.
		/// </summary>
		void PlayAudioClip(AudioClip clip, Vector3 position, float volume, float distance)
		{
				// Create AudioSource at position
				GameObject go = new GameObject("One shot audio");
				go.transform.position = position;
				// Add an Audiosource and setup
				AudioSource src = go.AddComponent<AudioSource>();
				src.clip = clip;
				src.maxDistance = distance;
				src.volume = volume;
				src.rolloffMode = AudioRolloffMode.Linear;
				// spatialBlend 1 makes the sound fully 3D, fading linearly to silence at
				// maxDistance.
				src.spatialBlend = 1.0f;
				// Play clip
				src.Play();
				// Delete AudioSource in clips lenght
				Destroy(go, clip.length);
		}
	
	
		void Update()
		{
			if(photonView.isMine)
			{
				// The aim point is recomputed at most every 0.3 s, and between updates it stays
				// where it was last placed.
				if(Time.time > updateTimer + 0.3f)
				{
					// In a vehicle no aim point is set, but the timer is still reset below.
					if(inVehicle){}
					else
					{
						if(FPSWalker.crouched)
						{
							if(FPSWalker.inputY != 0)
							{
								// Crouched and moving: 120 units below weaponsCalibrate and 200
								// units along its forward axis. Crouched and still uses 70 below
								// instead.
								TARGET_CAMERA.transform.position = new Vector3(FPSWalker.weaponsCalibrate.position.x, FPSWalker.weaponsCalibrate.position.y - 120, FPSWalker.weaponsCalibrate.position.z) + FPSWalker.weaponsCalibrate.forward * 200;
							}
							else
							{
								TARGET_CAMERA.transform.position = new Vector3(FPSWalker.weaponsCalibrate.position.x, FPSWalker.weaponsCalibrate.position.y - 70, FPSWalker.weaponsCalibrate.position.z) + FPSWalker.weaponsCalibrate.forward * 200;
							}
						}
						else if(FPSWalker.proned)
						{
							if(FPSWalker.inputY != 0)
							{
								// Prone and moving uses the main camera instead: 20 down and 20
								// ahead. Prone and still uses weaponsCalibrateProne, 85 down and
								// 200 ahead.
								TARGET_CAMERA.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 20, Camera.main.transform.position.z) + Camera.main.transform.forward * 20;
							}
							else
							{
								TARGET_CAMERA.transform.position = new Vector3(FPSWalker.weaponsCalibrateProne.position.x, FPSWalker.weaponsCalibrateProne.position.y - 85, FPSWalker.weaponsCalibrateProne.position.z) + FPSWalker.weaponsCalibrateProne.forward * 200;
							}
						}
						else
						{
							TARGET_CAMERA.transform.position = new Vector3(FPSWalker.weaponsCalibrate.position.x, FPSWalker.weaponsCalibrate.position.y - 90, FPSWalker.weaponsCalibrate.position.z) + FPSWalker.weaponsCalibrate.forward * 200;
						}
					}
					updateTimer = Time.time;
				}
			}
			else
			{
				// Remote copies apply what OnPhotonSerializeView received.
				if(inVehicle)
				{
					if(isGUNNER == true)
					{
						if(_optimizedSync)
						{
							// Snap mode waits one second after _optimizedSyncTime, applies the
							// received rotations once, and then returns to smoothing.
							if(Time.time > _optimizedSyncTime + 1)
							{
								_VEHICLE.transform.localRotation = correctG1;
								_GUN.transform.localRotation = correctG2;
								_optimizedSync = false;
							}
						}
						else
						{
							// At 60 fps the Slerp factor is about 4/60 ≈ 0.067, so each frame
							// closes roughly 7% of the remaining angle.
							_VEHICLE.transform.localRotation = Quaternion.Slerp(_VEHICLE.transform.localRotation, correctG1, Time.deltaTime * 4);
							_GUN.transform.localRotation = Quaternion.Slerp(_GUN.transform.localRotation, correctG2, Time.deltaTime * 4);
						}
					}
					else
					{
						// This branch does not clear the flag or update _optimizedSyncTime, so
						// after the delay it snaps on every frame while _optimizedSync stays set.
						if(_optimizedSync)
						{
							if(Time.time > _optimizedSyncTime + 1)
							{
								_VEHICLE.transform.position = correct1;
								_VEHICLE.transform.rotation = correct2;
							}
						}
						else
						{
							// Without a Rigidbody the vehicle is left where it is.
							if(_VEHICLE.GetComponent<Rigidbody>())
							{
								if(!_VEHICLE.GetComponent<Rigidbody>().isKinematic)
								{
									_VEHICLE.transform.position = Vector3.Lerp(_VEHICLE.transform.position,correct1,Time.deltaTime * 4);
									_VEHICLE.transform.rotation = Quaternion.Lerp(_VEHICLE.transform.rotation,correct2,Time.deltaTime * 4);
									// Velocity eases slightly faster than the transform, with
									// factor 5 against 4.
									_VEHICLE.GetComponent<Rigidbody>().velocity = Vector3.Lerp(_VEHICLE.GetComponent<Rigidbody>().velocity,correct3,Time.deltaTime * 5);
				
									//steering
									if(_VEHICLE.GetComponent<CarSystem>())
									{
										// Only wheel colliders 2 and 3 are steered, each easing
										// toward the received angle.
										_VEHICLE.GetComponent<CarSystem>().m_WheelColliders[2].steerAngle = Mathf.Lerp(_VEHICLE.GetComponent<CarSystem>().m_WheelColliders[2].steerAngle, correct4, Time.deltaTime * 6f);
										_VEHICLE.GetComponent<CarSystem>().m_WheelColliders[3].steerAngle = Mathf.Lerp(_VEHICLE.GetComponent<CarSystem>().m_WheelColliders[3].steerAngle, correct4, Time.deltaTime * 6f);
									}
								}
								else
								{
									// A kinematic body gets only its transform eased, with no
									// velocity or steering.
									_VEHICLE.transform.position = Vector3.Lerp(_VEHICLE.transform.position,correct1,Time.deltaTime * 4);
									_VEHICLE.transform.rotation = Quaternion.Lerp(_VEHICLE.transform.rotation,correct2,Time.deltaTime * 4);
								}
							}
						}
					}
				}
				else
				{
					if(_optimizedSync)
					{
						// Snaps at most once per second by resetting _optimizedSyncTime, and keeps
						// doing so until _teleport ends snap mode.
						if(Time.time > _optimizedSyncTime + 1)
						{
							if(!GUNNER)
							{
								transform.position = correctPlayerPos;
								transform.rotation = correctPlayerRot;
							}
							
							_optimizedSyncTime = Time.time;
						
							if(_teleport)
							{
								_optimizedSync = false;
								_teleport = false;
							}
						}
					}
					else
					{
						if(_optimizedSync2)
						{
							//steps sounds
							if(speedHero == 2)
							{
								// Walking steps play every 0.48 s within a 40-unit range, and
								// running steps every 0.35 s within 50 units. Volume depends on
								// the surface set chosen by steps_type, and a value outside 0–4
								// plays nothing.
								if(Time.time > _stepTimer + 0.48)
								{
									if(steps_type == 0)
									{
										PlayAudioClip(steps[Random.Range(0,steps.Length)],transform.position,0.007f,40);
									}
									else if(steps_type == 1)
									{
										PlayAudioClip(steps_wood[Random.Range(0,steps_wood.Length)],transform.position,0.05f,40);
									}
									else if(steps_type == 2)
									{
										PlayAudioClip(steps_beton[Random.Range(0,steps_beton.Length)],transform.position,0.05f,40);
									}
									else if(steps_type == 3)
									{
										PlayAudioClip(steps_metall[Random.Range(0,steps_metall.Length)],transform.position,0.02f,40);
									}
									else if(steps_type == 4)
									{
										PlayAudioClip(steps_water[Random.Range(0,steps_water.Length)],transform.position,0.02f,40);
									}
									_stepTimer = Time.time;
								}
							}
							else if(speedHero == 3)
							{
								if(Time.time > _stepTimer + 0.35)
								{
									if(steps_type == 0)
									{
										PlayAudioClip(steps[Random.Range(0,steps.Length)],transform.position,0.01f,50);
									}
									else if(steps_type == 1)
									{
										PlayAudioClip(steps_wood[Random.Range(0,steps_wood.Length)],transform.position,0.07f,50);
									}
									else if(steps_type == 2)
									{
										PlayAudioClip(steps_beton[Random.Range(0,steps_beton.Length)],transform.position,0.07f,50);
									}
									else if(steps_type == 3)
									{
										PlayAudioClip(steps_metall[Random.Range(0,steps_metall.Length)],transform.position,0.025f,50);
									}
									else if(steps_type == 4)
									{
										PlayAudioClip(steps_water[Random.Range(0,steps_water.Length)],transform.position,0.025f,50);
									}
									_stepTimer = Time.time;
								}
							}
						}
						
						
						
						
						// At 60 fps the factor Time.deltaTime * 4 is about 0.067, so a 3 m gap
						// shrinks to about 2.8 m after one frame.
						if(!GUNNER)
						{
							transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 4);
						}
						
						// ID 21 freezes rotation and aim-point easing.
						if(_animID != 21){
							transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 4);
							TARGET_CAMERA.transform.position = Vector3.Lerp(TARGET_CAMERA.transform.position, correctCamPos, Time.deltaTime * 10);
						}
						if(!GUNNER)
						{
							// GUNNER copies keep whatever Animator state they already have.
							SetAnimation();
						}
					}
				}
			}
		}
	
	
		
		
		/// <summary>
		/// The look-at IK turns the model toward the synced aim point, which is why the owner
		/// streams TARGET_CAMERA. It is skipped while the Animator's "InCar" bool is set.
		/// </summary>
		void OnAnimatorIK()
		{
				if(!animator.GetBool("InCar"))
				{
					animator.SetLookAtWeight(1f,1f,1f);
					animator.SetLookAtPosition(TARGET_CAMERA.transform.position);
				}
		}

		/// <summary>
		/// Translates _animID into the Animator's AnimID, Crouched and Prone parameters and a
		/// target Speed, and sets speedHero for the footstep code. An ID not listed changes
		/// nothing.
		/// </summary>
		void SetAnimation()
		{
			// Speed is eased each call rather than set, so switching from idle (0) to run (1)
			// takes several frames to blend.
			float curForward = animator.GetFloat("Speed");
			//IDLE// 0-5
			//STAND
			if(_animID == 0){animator.SetInteger("AnimID", 0);animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				// Idle IDs ease Speed toward 0 and silence footsteps with speedHero 0.
				float f_setFloat = Mathf.Lerp(curForward,0,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 0;}
			else if(_animID == 1){animator.SetInteger("AnimID", 1);animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,0,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 0;}
			else if(_animID == 2){animator.SetInteger("AnimID", 2);animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,0,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 0;}
			else if(_animID == 3){animator.SetInteger("AnimID", 0);animator.SetBool("Prone",false);animator.SetBool("Crouched",true);
				float f_setFloat = Mathf.Lerp(curForward,0,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 0;}
			else if(_animID == 4){animator.SetInteger("AnimID", 1);animator.SetBool("Prone",false);animator.SetBool("Crouched",true);
				float f_setFloat = Mathf.Lerp(curForward,0,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 0;}
			else if(_animID == 5){animator.SetInteger("AnimID", 2);animator.SetBool("Prone",false);animator.SetBool("Crouched",true);
				float f_setFloat = Mathf.Lerp(curForward,0,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 0;}
			else if(_animID == 100){animator.SetInteger("AnimID", 2);animator.SetBool("Prone",true);
				float f_setFloat = Mathf.Lerp(curForward,0,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 0;}
			//++++++++++++++++++++++++++++++++++++++++++++++++//
			//WalkF// 6-9
			else if(_animID == 6){
				animator.SetInteger("AnimID", 0);animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,0.5f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			else if(_animID == 7){
				animator.SetInteger("AnimID", 1);animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,0.5f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			else if(_animID == 8){
				animator.SetInteger("AnimID", 2);animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,0.5f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			else if(_animID == 9){
				animator.SetInteger("AnimID", 0);animator.SetBool("Crouched",true);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,0.5f,Time.deltaTime * 4);
				// speedHero 1 matches neither footstep branch, so this pose makes no step sounds.
				animator.SetFloat("Speed", f_setFloat);speedHero = 1;
			}
			//++++++++++++++++++++++++++++++++++++++++++++++++//
			//RunF// 10-12
			else if(_animID == 10){
				animator.SetInteger("AnimID", 0);animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,1f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 3;
			}
			else if(_animID == 11){
				animator.SetInteger("AnimID", 1);animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,1f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 3;
			}
			else if(_animID == 12){
				animator.SetInteger("AnimID", 2);animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,1f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 3;
			}
			//+++++++++++++++++++++++++++++++++++++++++++++++++///
			//WalkB// 13-16
			else if(_animID == 13){
				animator.SetInteger("AnimID", 0);animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,-0.5f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			else if(_animID == 14){
				animator.SetInteger("AnimID", 1);animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,-0.5f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			else if(_animID == 15){
				animator.SetInteger("AnimID", 2);animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,-0.5f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			else if(_animID == 16){
				animator.SetInteger("AnimID", 0);animator.SetBool("Crouched",true);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,-0.5f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			else if(_animID == 17){
				animator.SetInteger("AnimID", 1);animator.SetBool("Crouched",true);animator.SetBool("Prone",false);
				// ID 17 targets -0.4 where the other backward IDs use -0.5.
				float f_setFloat = Mathf.Lerp(curForward,-0.4f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			else if(_animID == 18){
				animator.SetInteger("AnimID", 2);animator.SetBool("Crouched",true);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,-0.5f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			else if(_animID == 102){
				animator.SetInteger("AnimID", 2);animator.SetBool("Crouched",false);animator.SetBool("Prone",true);
				float f_setFloat = Mathf.Lerp(curForward,-0.5f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			//++++++++++++++++++++++++++++++++++++++++++++++++//
			//Crawl// 19-20
			else if(_animID == 19){
				animator.SetInteger("AnimID", 1);animator.SetBool("Crouched",true);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,0.5f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			else if(_animID == 20){
				animator.SetInteger("AnimID", 2);animator.SetBool("Crouched",true);animator.SetBool("Prone",false);
				float f_setFloat = Mathf.Lerp(curForward,0.5f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			else if(_animID == 101){
				animator.SetInteger("AnimID", 2);animator.SetBool("Crouched",false);animator.SetBool("Prone",true);
				// ID 101 targets a Speed of 0.75.
				float f_setFloat = Mathf.Lerp(curForward,0.75f,Time.deltaTime * 4);
				animator.SetFloat("Speed", f_setFloat);speedHero = 2;
			}
			//++++++JUMP+++//
			else if(_animID == 22)
			{
				animator.SetBool("Crouched",false);animator.SetBool("Prone",false);
				// The Jump trigger fires at most once every 0.7 s while ID 22 keeps arriving.
				if(Time.time > _jumpTimer + 0.7f)
				{
					animator.SetTrigger("Jump");
					_jumpTimer = Time.time;
				}
			}
		}
}
