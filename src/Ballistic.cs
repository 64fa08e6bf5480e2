/*
 * Moves a fired round forward and raycasts ahead of it each frame, then acts on the first thing
 * the ray hits. Start plays a sound, sets the velocity and lifetime and runs the first check, and
 * Update keeps checking. On a hit, CheckHits chooses by collider tag what happens: a mine
 * explodes, some surfaces spawn a clone that carries on past them, damage is applied and sent over
 * the network, impact particles are spawned and rigidbodies are pushed. The round is then
 * destroyed. The spawner must call SetDamage, because damage feeds the armour checks, the
 * hit-point loss and the push force.
 */
using UnityEngine;
using System;

public class Ballistic : MonoBehaviour {
	
	/// <summary>
	/// Scales the start velocity (25 units per second per unit), the ray length and the push force.
	/// The exact values 22 and 10 also pick the near-miss screen effects in CheckHits.
	/// </summary>
	public float bulletSpeed = 1f;
	
	/// <summary>
	/// Copied onto any Explosion a mine spawns.
	/// </summary>
	public int ownerID;
	/// <summary>
	/// Lets the ray hit colliders tagged "Player", and a hit on one deals a flat 12 damage.
	/// </summary>
	public bool isBOT;
	
	public bool MINE = false;
	public int SIDE = 0;
	public GameObject _explosion;
	
	Vector3 hitPos;
	bool prostrel;
	
	public AudioClip[] wzgSounds;
	
	/// <summary>
	/// When set, the round is only visual for this client: it spawns impacts, but its only damage
	/// is a bot's 12 on "Player", and it sends no RPCs or rewards.
	/// </summary>
	public bool isOthers;
	public GameObject weaponObj;
	int damage;
	int oldDamage;

	/// <summary>
	/// Must run before the first hit, since damage drives the armour checks, the hit-point loss and
	/// the push force.
	/// </summary>
	public void SetDamage(int damg){
		damage = damg;
		oldDamage = damg*657;
	}
	
	// Play roll sound, set initial velocity and start to check hits
	void Start (){
		// Random.Range with ints excludes the upper bound, so every clip in wzgSounds can be
		// picked and the array must not be empty.
		this.GetComponent<AudioSource>().clip = wzgSounds[UnityEngine.Random.Range(0,
			wzgSounds.Length)];
		this.GetComponent<AudioSource>().Play();
		if(!MINE) // not a mine
			Destroy( gameObject, 1.5f );   // Destroy bullet in 1.5 seconds
		else
			Destroy( gameObject, 30.0f );
		// Velocity follows the object's current forward. A penetrating clone is created with this
		// round's rotation, so its own Start sends it on in the same direction.
		GetComponent<Rigidbody>().velocity = 
			transform.TransformDirection( new Vector3( 0, 0, 25*bulletSpeed ) );
	
		// Checking once in Start catches a target that is already within ray range on the first
		// frame.
		CheckHits();  // Check if bullet has hit anything
	}

	int poletTimer = 0;
	// Rotate to direction of flight. Check hits.
	void Update () {
		
		CheckHits();  // Check if bullet has hit anything

		poletTimer++;
		// The rotation is re-aimed at the velocity only every 11th frame, because the counter
		// resets after it passes 10. The forward ray follows that rotation.
		if(poletTimer > 10){
			transform.rotation  = 
				Quaternion.LookRotation( GetComponent<Rigidbody>().velocity );
			poletTimer = 0;
		}
	}
	
	/// <summary>
	/// Indexed 0 to 6 by surface tag in CheckHits, so it needs at least seven entries.
	/// </summary>
	public GameObject[] impactEffect;
	// Check if bullet has hit anything
	void CheckHits()
	{
		// Cast a ray forward from the current position of the bullet
		RaycastHit hit;
		// The ray reaches bulletSpeed + 5 units ahead, so a hit is found before the round moves
		// past the surface.
		if ( Physics.Raycast( transform.position,
		                     transform.TransformDirection( Vector3.forward ),
		                     out hit, 
		                     bulletSpeed + 5f,
		                     BaseLogic.layerSet) )   // Other layers are ignored
		{
			// Tags checked below decide the outcome, and any tag with no match gets the default
			// impact at index 4.
			if ( hit.collider && (hit.collider.tag!="Player" || isBOT) ) // When we hit something at all (the player: a bot's round)
			{
				// A mine ends here, so it never penetrates, damages directly or pushes
				// rigidbodies. Any harm comes from the spawned explosion, which carries ownerID.
				if(MINE){
					if(_explosion){
						GameObject expl = Instantiate(_explosion, hit.point, 
						                              Quaternion.identity)as GameObject;
						expl.GetComponent<Explosion>().ownerID = ownerID;
					}
					Destroy(this.gameObject);
					return;
				}

				if(isOthers){
					// Near misses by other players' rounds: sqrMagnitude under 40 means the hit is
					// within about 6.3 units of the local player, and under 20 means within about
					// 4.5.
					if(bulletSpeed == 22){
						Vector3 pos = hit.point - BaseLogic._player.transform.position;
						float dist = pos.sqrMagnitude;
						if(dist < 40f){
							BaseLogic._player.SendMessage("FadeIn", 0.1f);
							Camera.main.SendMessage("ApplyEffect", 0.6f);
						}
					}
					if(bulletSpeed == 10){
						Vector3 pos = hit.point - BaseLogic._player.transform.position;
						float dist = pos.sqrMagnitude;
						if(dist < 20f){
							Camera.main.SendMessage("ApplyEffect", 0.2f);
						}
					}
					weaponObj = BaseLogic._playerWeapon;
				}

				// A round with prostrel set skips this block, so a clone goes on to normal
				// handling instead of cloning again at the next such surface.
				if(!prostrel){ // проникающие пули (чтобы визуально)
				if(hit.collider.tag == "Flesh" || hit.collider.tag == "Glass" ||
				   hit.collider.tag == "Water" || hit.collider.tag == "Prostrel" ||
				   hit.collider.tag == "Usable"){
					// The clone is made only when the DamageZone's armor is below damage. Either
					// way the original round is destroyed below without dealing damage.
					if(hit.collider.GetComponent<DamageZone>() &&
					   hit.collider.GetComponent<DamageZone>().armor >= damage){
					}else{
						// The clone appears 0.1 units past the hit point so its first ray starts
						// beyond the surface. Its damage and prostrel flag are then set on it
						// directly.
						GameObject bullet = Instantiate(this.gameObject, 
						                                hit.point+
						                                transform.TransformDirection(Vector3.forward)*0.1f,
						                                transform.rotation)as GameObject;
						bullet.GetComponent<Ballistic>().weaponObj = weaponObj;
						bullet.GetComponent<Ballistic>().SetDamage(damage);
						bullet.GetComponent<Ballistic>().prostrel = true;
						if(isOthers)bullet.GetComponent<Ballistic>().isOthers = true;
					}

					if(hit.collider.tag == "Prostrel"){
					}else if(hit.collider.tag == "Usable"){
						GameObject impactParticle = Instantiate(impactEffect[2], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
					}else if(hit.collider.tag == "Water"){
						GameObject impactParticle = Instantiate(impactEffect[5], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
					}else if(hit.collider.tag=="Glass"){
						GameObject impactParticle = Instantiate(impactEffect[6], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
					}else{
						
					}
					Destroy( gameObject );   // Destroy bullet
					return;  // don't create bullet holes
				}// proncicaem !!!!! dla sebe
				}

				// This flat 12 ignores damage, armour and distance.
				if(isBOT){
					if(hit.collider.tag == "Player"){
						hit.collider.SendMessage("ApplyDamage", 12);
					}
				}

				if(!isOthers){
					if(hit.collider.tag == "armAnimal"){
						GameObject impactParticle = Instantiate(impactEffect[1], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						
						if(hit.collider.GetComponent<InputDamage>()){
							// HeroBase here is a GameObject, and the AnimalAI component is taken
							// from it.
							AnimalAI mobAi = hit.collider.GetComponent<InputDamage>().HeroBase.GetComponent<AnimalAI>();
							if(mobAi.HP > 0f){
								GameObject victim = hit.collider.GetComponent<InputDamage>().HeroBase;
								float mult = hit.collider.GetComponent<InputDamage>().DamageMult;
								
								mobAi.SendMessage("ApplyDamage", damage*mult);
								
								// The SetTargetAnimal RPC is sent at most once every 3 seconds,
								// using _updateMobAttackRPC on the local player. The payload is
								// "name:x:y:z:type" joined with colons.
								if(Network.PLAYER && Time.time > 
								   Network.PLAYER.GetComponent<HeroBase>()._updateMobAttackRPC+3f){
									Network.PLAYER.GetComponent<PhotonView>().RPC
										("SetTargetAnimal", PhotonTargets.Others, ""+ mobAi.name
										 +":"+ mobAi.transform.position.x
										 +":"+ mobAi.transform.position.y
										 +":"+ mobAi.transform.position.z
										 +":"+ mobAi._animalType);
									Network.PLAYER.GetComponent<HeroBase>().
										_updateMobAttackRPC = Time.time;
								}
							}
						}else{
							// Without InputDamage, the raw damage goes to the hit collider itself,
							// and DeadAnimal is broadcast with the collider's name.
							hit.collider.SendMessage("ApplyDamage", (float)damage);
							Network.PLAYER.GetComponent<PhotonView>().
								RPC("DeadAnimal", PhotonTargets.Others, "" + hit.collider.name);
						}
					}else if(hit.collider.tag == "Usable"){
						GameObject impactParticle = Instantiate(impactEffect[2], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
						
						// Each vehicle type (CarSystem, HeliSystem, TrackSystem) sends the same
						// payload: the vehicle's name, a newline, then the damage as an int.
						if(hit.collider.GetComponent<DamageZone>()){
							if(hit.collider.GetComponent<DamageZone>().
				   				BaseVehicle.GetComponent<CarSystem>()){
								Network.PLAYER.GetComponent<PhotonView>().
									RPC("ApplyVehicleDamage", PhotonTargets.Others,
								    hit.collider.GetComponent<DamageZone>().
								    			BaseVehicle.name+"\n"+Convert.ToInt32(damage));
							}else if(hit.collider.GetComponent<DamageZone>().
				   				BaseVehicle.GetComponent<HeliSystem>()){
								Network.PLAYER.GetComponent<PhotonView>().
									RPC("ApplyVehicleDamage", PhotonTargets.Others,
								    hit.collider.GetComponent<DamageZone>().
								    			BaseVehicle.name+"\n"+Convert.ToInt32(damage));
							}else if(hit.collider.GetComponent<DamageZone>().
				   				BaseVehicle.GetComponent<TrackSystem>()){
								Network.PLAYER.GetComponent<PhotonView>().
									RPC("ApplyVehicleDamage", PhotonTargets.Others,
								    hit.collider.GetComponent<DamageZone>().
								    			BaseVehicle.name+"\n"+Convert.ToInt32(damage));
							}
						}
					}else if(hit.collider.tag == "arm"){
						GameObject impactParticle = Instantiate(impactEffect[1],
							                                     hit.point,
							                                     Quaternion.FromToRotation(Vector3.forward,
							                          							      hit.normal))as
							GameObject;

						HeroBase hBase =hit.collider.GetComponent<InputDamage>().HeroBase.
								GetComponent<HeroBase>();

						GameObject victim = hit.collider.GetComponent<InputDamage>().HeroBase;
						float mult =hit.collider.GetComponent<InputDamage>().DamageMult;
						
						// считаем броню
						float resDamg;
						// A multiplier above 2 is divided by headArmor. Exactly 1 or 0.85 is
						// divided by bodyArmorCoef/10: with damage 40, mult 1 and bodyArmorCoef
						// 20, the result is 40/(20/10) = 20. Any other multiplier is not reduced.
						if(mult > 2){
							resDamg = damage*mult
							                  /hBase.headArmor;
						}else if(mult == 1 || mult == 0.85f){
							resDamg = damage*mult
							                  /(hBase.bodyArmorCoef/10f);
						}else{
							resDamg = damage*mult;
						}
						float dist = hit.distance;
						// Falloff is chosen by this round's GameObject name. At 50 units, 20
						// becomes 15 for the shotgun names (dist/10), about 18.33 for the listed
						// rifles (dist/30), and 17.5 for anything else (dist/20).
						if(name == "R_SHOTGUN" || name=="R_DOUBLESHOTGUN" ||
						   name == "R_SAYGA"){
							resDamg = resDamg - dist/10f;
						}else
						   if(name == "R_SVD" || name=="R_AKMS" ||
						   name == "R_AK12" || name=="R_SKS" ||
						   name=="R_TRG" || name=="R_PECHENEG" || name=="R_MOSINA"){
							resDamg = resDamg - dist/30f;
						}else{
							resDamg = resDamg - dist/20f;
						}

						// Falloff below 1 ends the round here, with no damage, no push and no
						// further effects.
						if(resDamg < 1f){
							Destroy( gameObject );
							return;
						}

						// A player who is non-bot and in god mode, on SideReal's side, or in game
						// mode 2 or 4 takes nothing, though the impact effect was already spawned
						// above.
						if((hBase._godMode || hBase.SIDE == BaseLogic.SideReal ||
						    BaseLogic.GAME_MODE == 2 || BaseLogic.GAME_MODE == 4) && !hBase.BOT){
						}else if(hBase.BOT && !hBase._syncDead){
							// Convert.ToInt32 rounds half to even, so 17.5 removes 18 points and
							// 16.5 removes 16.
							hBase.SetHitPoints(hBase.hitPointsReal - Convert.ToInt32(resDamg));
							if(hBase.hitPointsReal <= 0){ // лежим
								Network.PLAYER.GetComponent<PhotonView>().
									RPC("DeadAnimal", PhotonTargets.Others, ""+ hit.collider.GetComponent<InputDamage>().HeroBase.name);
							}
						}else{
							// 1. Наносим урон (в любом случае)
							hBase.SetHitPoints(hBase.hitPointsReal - Convert.ToInt32(resDamg));
							// Pain sounds depend on the remaining points: above 40 a clip from
							// painLittle, from 1 to 40 a clip from painBig, and none at 0 or
							// below.
							if(hBase.hitPointsReal > 40){
								AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<FPSPlayer>().
								                            painLittle[UnityEngine.Random.Range
								           (0, BaseLogic._player.GetComponent<FPSPlayer>().
								            painLittle.Length)], transform.position, 0.25f);
							}else if(hBase.hitPointsReal > 0){
								AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<FPSPlayer>().
								                            painBig[UnityEngine.Random.Range
								        (0, BaseLogic._player.GetComponent<FPSPlayer>().
								         painBig.Length)], transform.position, 0.25f);
							}

							// Setting _syncDead at the end of this block means a victim already
							// marked dead goes to the Attack RPC below and is not killed or
							// rewarded a second time.
							if(!hBase._syncDead && hBase.hitPointsReal <= 0){
								// Rewards are paid only when the victim's _slotWeapon1 is above 0.
								// A head-multiplier kill (above 2) on another side outside modes 2
								// and 4 adds 150 in mode 6 or 25 otherwise. Every such kill then
								// adds 350 in mode 6, with the KASSA sound, or 50 otherwise.
								if(hBase.WEAPONS_HANDS_OBJ.GetComponent<WeaponsBack>()._slotWeapon1 > 0){
									if(mult > 2 && !hBase._syncDead
									   && BaseLogic.GAME_MODE != 2
									   && BaseLogic.GAME_MODE != 4
									   && hBase.SIDE != BaseLogic.SideReal){
										if(BaseLogic.GAME_MODE == 6){
											BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY + 150);
										}else{
											BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY + 25);
										}
									}
									
									if(BaseLogic.GAME_MODE == 6){
										BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY + 350);
										AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<BaseLogic>().KASSA, 
											                        transform.position, 
											                        0.95f);
									}else{
										BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY + 50);
									}
								}
								// Heroserialize and the animator are turned off before RagdollOn,
								// and Death is then sent to all clients with the local player's
								// ID.
								victim.GetComponent<Heroserialize>().enabled = false;
								hBase.animator.enabled = false;
								hBase.RagdollOn();
								
								hBase.photonView.RPC("Death", PhotonTargets.All, PhotonNetwork.player.ID);
								hBase._syncDead = true;
							}else{
								// A hit that does not kill sends the integer damage to the other
								// clients through the Attack RPC.
								hBase.photonView.RPC("Attack", PhotonTargets.Others, Convert.ToInt32(resDamg));
							}
						}
					}else if(hit.collider.tag == "Wood"){
						GameObject impactParticle = Instantiate(impactEffect[0], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
						// A "Wood" collider named SoundTarget also plays the KASSA sound at the
						// hit.
						if(hit.collider.name == "SoundTarget"){
							AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<BaseLogic>().KASSA, 
							                        transform.position, 
							                        0.95f);
						}
					}else if(hit.collider.tag == "Metal"){
						GameObject impactParticle = Instantiate(impactEffect[2], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
					}else if(hit.collider.tag == "Snow"){
						GameObject impactParticle = Instantiate(impactEffect[3], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
					}else if(hit.collider.tag=="Glass"){
						GameObject impactParticle = Instantiate(impactEffect[6], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
					}else{
						GameObject impactParticle = Instantiate(impactEffect[4], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
					}
				}else{ // ударяем курсоры и кровь тем кто стреляет
					if(hit.collider.tag == "armAnimal" || hit.collider.tag == "arm"){
						GameObject impactParticle = Instantiate(impactEffect[1], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
					}else if(hit.collider.tag == "Wood"){
						GameObject impactParticle = Instantiate(impactEffect[0], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
					}else if(hit.collider.tag == "Metal" || hit.collider.tag == "Usable"){
						GameObject impactParticle = Instantiate(impactEffect[2], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
					}else if(hit.collider.tag == "Snow"){
						GameObject impactParticle = Instantiate(impactEffect[3], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
					}else if(hit.collider.tag=="Glass"){
						GameObject impactParticle = Instantiate(impactEffect[6], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
					}else{
						GameObject impactParticle = Instantiate(impactEffect[4], 
						                                        hit.point, 
						                                        Quaternion.FromToRotation 
						                                        ( Vector3.forward, hit.normal ) )as 
							GameObject;
						impactParticle.transform.parent = hit.collider.transform;
					}
				} // !=isOthers

				// Push rigidbodies that obey gravity
				if(hit.rigidbody){
					// Only rigidbodies that use gravity and are not kinematic are pushed. With
					// bulletSpeed 1, damage 40 and fixedDeltaTime 0.02, the force is
					// 1*1.55*40/(0.02*100) = 31 along the round's forward.
					if ( hit.rigidbody.useGravity && !hit.rigidbody.isKinematic )
	                    hit.rigidbody.AddForceAtPosition( 
						    bulletSpeed*1.55f*damage*
						    transform.TransformDirection( Vector3.forward ) /(
							Time.fixedDeltaTime*100), // кг
					    	hit.point );
				}
				
				// Reached after every hit that did not return earlier, so a round never survives
				// its first hit. A penetrating clone is a new object.
				Destroy( gameObject );   // Destroy bullet
			}
		}
	}
}
