/*
 * Lets the player place building pieces while holding wood, showing a green preview first and
 * sharing each placement. Every 0.1 s a 5-unit raycast from positionBuild2 looks for placeholder
 * slots on layer 22, each named for the piece it accepts, and spawns a preview on the slot it
 * hits. A left click turns the preview into a real piece, sends it to the other players through a
 * BuildHouse RPC and saves it with BuildsLoader.Set. A right click cycles the wall or stairs
 * variant. BuildFoundament starts a separate mode in which a foundation preview follows
 * positionBuild until clicked.
 */
using UnityEngine;

public class ConstructSystem : MonoBehaviour {
	
	
	public Transform positionBuild;
	public Transform positionBuild2;
	public GameObject fundament;
	public GameObject wall;
	public GameObject wall_window;
	public GameObject wall_door;
	public GameObject celling;
	public GameObject celling_new;
	public GameObject stairs1;
	public GameObject stairs2;
	public GameObject stairs2_new;
	public GameObject balkon;
	public GameObject ramp;
	public GameObject fundament_new;
	/// <summary>
	/// For walls this picks wall, wall_window or wall_door (0 to 2). For stairs it picks a rotation
	/// of 0, 90, 180 or 270 degrees (0 to 3).
	/// </summary>
	int type_wall;
	public AudioClip buildSound;
	
	/// <summary>
	/// True while a foundation preview (activeBlock) follows positionBuild; raycast previews are
	/// paused during this time.
	/// </summary>
	bool isBuild;
	/// <summary>
	/// activeWall is the preview's renderer object and activeEmptyWall is the slot it sits on. Each
	/// path that destroys the preview also clears activeEmptyWall.
	/// </summary>
	GameObject activeBlock;
	GameObject activeWall;
	GameObject activeEmptyWall;
	float _rayTimer;
	public Material _diffuse, _green;
	
	private SmoothMouseLook SmoothMouseLookComponent;
	
	void Start()
	{
		SmoothMouseLookComponent = BaseLogic._mainCamera.transform.parent.GetComponent<SmoothMouseLook>();
	}
	
	void Update () {

		// Does nothing unless the camera rig's SmoothMouseLook was found and wood is in hand.
		// Placing a piece clears _WOOD_INHANDS, so this stops again after each placement.
		if(SmoothMouseLookComponent == null || !BaseLogic._WOOD_INHANDS) { return; }

		// Throttles the raycast to once per 0.1 s; the timer only advances when not in foundation
		// mode.
		if(Time.time > _rayTimer + 0.1f){
			if(!isBuild){
				Vector3 fwd = positionBuild2.TransformDirection (Vector3.forward);
				RaycastHit hit;
				if (Physics.Raycast (positionBuild2.position, fwd, out hit, 5)) {
					if(hit.collider.gameObject.layer == 22){
						// A preview is made only when none exists. Otherwise the else branch below
						// removes it if the ray now hits a different slot, and the next tick
						// builds a new one.
						if(!activeEmptyWall){
							float inputY = SmoothMouseLookComponent.inputY ;
							GameObject newBLock = null;
							activeEmptyWall = hit.collider.gameObject;
							if(hit.collider.name == "Ceiling_new"){
								newBLock = Instantiate(celling_new, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
							}else if(hit.collider.name == "Foundation_new"){
								newBLock = Instantiate(fundament_new, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
							}else if (hit.collider.name == "Stairs2_new"){
								// The stairs preview is briefly parented to the slot's parent so a
								// local Y rotation of type_wall × 90 can be applied. The slot gets
								// the same rotation, which the placed stairs later copy, and the
								// preview is then unparented.
								if(type_wall == 0){
									newBLock = Instantiate(stairs2_new, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
									newBLock.transform.parent = hit.collider.transform.parent;
									newBLock.transform.localEulerAngles = new Vector3(0, 0, 0);
									activeEmptyWall.transform.localEulerAngles = new Vector3(0, 0, 0);
								}else if (type_wall == 1){
									newBLock = Instantiate(stairs2_new, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
									newBLock.transform.parent = hit.collider.transform.parent;
									newBLock.transform.localEulerAngles = new Vector3(0, 90, 0);
									activeEmptyWall.transform.localEulerAngles = new Vector3(0, 90, 0);
								}else if (type_wall == 2){
									newBLock = Instantiate(stairs2_new, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
									newBLock.transform.parent = hit.collider.transform.parent;
									newBLock.transform.localEulerAngles = new Vector3(0, 180, 0);
									activeEmptyWall.transform.localEulerAngles = new Vector3(0, 180, 0);
								}else if (type_wall == 3){
									newBLock = Instantiate(stairs2_new, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
									newBLock.transform.parent = hit.collider.transform.parent;
									newBLock.transform.localEulerAngles = new Vector3(0, 270, 0);
									activeEmptyWall.transform.localEulerAngles = new Vector3(0, 270, 0);
								}
								newBLock.transform.parent = null;
							}else if (hit.collider.name == "Wall" && type_wall == 0){
								newBLock = Instantiate(wall, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
							}else if (hit.collider.name == "Wall" && type_wall == 1){
								newBLock = Instantiate(wall_window, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
							}else if (hit.collider.name == "Wall" && type_wall == 2){
								newBLock = Instantiate(wall_door, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
							}else if (hit.collider.name == "Balcony" ){
								newBLock = Instantiate(balkon, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
							}else if (hit.collider.name == "Ramp1" ){
								newBLock = Instantiate(ramp, hit.collider.transform.position, hit.collider.transform.rotation) as GameObject;
							}else{
								activeEmptyWall = null;
								return;
							}
							// Only the first child renderer is shown and tinted, and that object
							// becomes activeWall.
							Renderer t = newBLock.GetComponentInChildren<Renderer>();
							t.enabled = true;
							t.material = _green;
							activeWall = t.gameObject;
						}else{
							if(activeWall && activeEmptyWall && activeEmptyWall != hit.collider.gameObject){
								// A preview's renderer may sit on a child, so the root is
								// destroyed when there is a parent.
								if(activeWall.transform.parent){
									Destroy(activeWall.transform.parent.gameObject);
								}else{
									Destroy(activeWall);
								}
								activeEmptyWall = null;
							}
						}
					}
					
				}else{
					// When the ray hits nothing, the preview is removed.
					if(activeWall){
						if(activeWall.transform.parent){
							Destroy(activeWall.transform.parent.gameObject);
						}else{
							Destroy(activeWall);
						}
						activeEmptyWall = null;
					}
				}
				_rayTimer = Time.time;
			}
		}
		
		// In foundation mode a left click plays a sound and a smoke effect and places a real
		// foundation at positionBuild. It then removes the preview and leaves the mode.
		if(Input.GetKeyDown(KeyCode.Mouse0) && isBuild && activeBlock){
			int randomSound = Random.Range(0, BaseLogic._player.GetComponent<FPSPlayer>()._destroyObj.Length);
			AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<FPSPlayer>()._destroyObj[randomSound], activeBlock.transform.position, 0.3f);
			GameObject dest = (GameObject)Instantiate(Resources.Load("DestroyObjSmoke"));
			dest.transform.position = activeBlock.transform.position;
			GameObject newB = Instantiate(fundament, new Vector3(positionBuild.position.x, positionBuild.position.y, positionBuild.position.z), positionBuild.rotation) as GameObject;
			newB.AddComponent<MeshCollider>();
			Destroy(activeBlock);
			isBuild = false;
			BaseLogic._WOOD_INHANDS = false;
			// Random.Range with ints excludes the upper bound, so values run from 0 to 99998. The
			// same number becomes the object name suffix and the stored build_id.
			int nameRand = Random.Range(0, 99999);
			newB.name = "BLD_" + nameRand;
			// The RPC payload is colon-separated: position x:y:z, Euler angles x:y:z, the type
			// code, then the object name. The type code matches the one passed to
			// BuildsLoader.Set.
			Network.PLAYER.GetComponent<PhotonView>().RPC("BuildHouse", PhotonTargets.Others, "" + newB.transform.position.x + ":" + newB.transform.position.y + ":" + newB.transform.position.z + ":" + newB.transform.eulerAngles.x + ":" + newB.transform.eulerAngles.y + ":" + newB.transform.eulerAngles.z + ":0:" + newB.name);

			BuildsLoader.Set(PhotonNetwork.room.name, BaseLogic.game_mode, BaseLogic.LOCATION_ID, nameRand, 0, newB.transform.position, newB.transform.rotation);
			
		}else if(Input.GetKeyDown(KeyCode.Mouse0) && activeWall && activeEmptyWall)
		{
			int randomSound = Random.Range(0, BaseLogic._player.GetComponent<FPSPlayer>()._destroyObj.Length);
			AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<FPSPlayer>()._destroyObj[randomSound], activeEmptyWall.transform.position, 0.3f);
			GameObject dest = (GameObject)Instantiate(Resources.Load("DestroyObjSmoke"));
			dest.transform.position = activeEmptyWall.transform.position;
			// Foundation, ceiling and stairs slots get a fresh prefab at the slot's transform. The
			// preview is destroyed through its parent, so these previews need their renderer on a
			// child.
			if(activeEmptyWall.name == "Foundation_new"){
				GameObject newB = Instantiate(fundament, new Vector3(activeEmptyWall.transform.position.x, activeEmptyWall.transform.position.y, activeEmptyWall.transform.position.z), activeEmptyWall.transform.rotation) as GameObject;
				int nameRand = Random.Range(0, 99999);
				newB.name = "BLD_" + nameRand;
				Network.PLAYER.GetComponent<PhotonView>().RPC("BuildHouse", PhotonTargets.Others, "" + newB.transform.position.x + ":" + newB.transform.position.y + ":" + newB.transform.position.z + ":" + newB.transform.eulerAngles.x + ":" + newB.transform.eulerAngles.y + ":" + newB.transform.eulerAngles.z + ":0:" + newB.name);
				BuildsLoader.Set(PhotonNetwork.room.name, BaseLogic.game_mode, BaseLogic.LOCATION_ID, nameRand, 0, newB.transform.position, newB.transform.rotation);
				
				
				newB.AddComponent<MeshCollider>();
				
				Destroy(activeWall.transform.parent.gameObject);
				// Disabling the slot's BoxCollider keeps later raycasts from offering it again.
				activeEmptyWall.GetComponent<BoxCollider>().enabled = false;
				activeEmptyWall = null;
			}else if(activeEmptyWall.name == "Ceiling_new"){
				GameObject newB = Instantiate(celling, new Vector3(activeEmptyWall.transform.position.x, activeEmptyWall.transform.position.y, activeEmptyWall.transform.position.z), activeEmptyWall.transform.rotation) as GameObject;
				int nameRand = Random.Range(0, 99999);
				newB.name = "BLD_" + nameRand;
				Network.PLAYER.GetComponent<PhotonView>().RPC("BuildHouse", PhotonTargets.Others, "" + newB.transform.position.x + ":" + newB.transform.position.y + ":" + newB.transform.position.z + ":" + newB.transform.eulerAngles.x + ":" + newB.transform.eulerAngles.y + ":" + newB.transform.eulerAngles.z + ":4:" + newB.name);
				BuildsLoader.Set(PhotonNetwork.room.name, BaseLogic.game_mode, BaseLogic.LOCATION_ID, nameRand, 4, newB.transform.position, newB.transform.rotation);
				newB.AddComponent<MeshCollider>();
				// RigidBodyExplore receives the slot in _buildingObj, which links the placed piece
				// to the slot it filled.
				newB.AddComponent<RigidBodyExplore>();
				newB.GetComponent<RigidBodyExplore>().isDestroyedObject = true;
				newB.GetComponent<RigidBodyExplore>()._buildingObj = activeEmptyWall;
				Destroy(activeWall.transform.parent.gameObject);
				activeEmptyWall.GetComponent<BoxCollider>().enabled = false;
				
				activeEmptyWall = null;
			}else if(activeEmptyWall.name == "Stairs2_new"){
				GameObject newB = Instantiate(stairs2, new Vector3(activeEmptyWall.transform.position.x, activeEmptyWall.transform.position.y, activeEmptyWall.transform.position.z), activeEmptyWall.transform.rotation) as GameObject;
				int nameRand = Random.Range(0, 99999);
				newB.name = "BLD_" + nameRand;
				Network.PLAYER.GetComponent<PhotonView>().RPC("BuildHouse", PhotonTargets.Others, "" + newB.transform.position.x + ":" + newB.transform.position.y + ":" + newB.transform.position.z + ":" + newB.transform.eulerAngles.x + ":" + newB.transform.eulerAngles.y + ":" + newB.transform.eulerAngles.z + ":5:" + newB.name);
				BuildsLoader.Set(PhotonNetwork.room.name, BaseLogic.game_mode, BaseLogic.LOCATION_ID, nameRand, 5, newB.transform.position, newB.transform.rotation);
				newB.AddComponent<MeshCollider>();
				newB.AddComponent<RigidBodyExplore>();
				newB.GetComponent<RigidBodyExplore>().isDestroyedObject = true;
				newB.GetComponent<RigidBodyExplore>()._buildingObj = activeEmptyWall;
				Destroy(activeWall.transform.parent.gameObject);
				activeEmptyWall.GetComponent<BoxCollider>().enabled = false;
				activeEmptyWall = null;
			}else{
				// Walls, balconies and ramps reuse the preview itself. It is renamed, retinted
				// with _diffuse, unparented, given a collider and moved to layer 10.
				int nameRand = Random.Range(0, 99999);
				activeWall.name = "BLD_" + nameRand;
				if(activeEmptyWall.name == "Wall"){
					if(type_wall == 0){
						Network.PLAYER.GetComponent<PhotonView>().RPC("BuildHouse", PhotonTargets.Others, "" + activeEmptyWall.transform.position.x + ":" + activeEmptyWall.transform.position.y + ":" + activeEmptyWall.transform.position.z + ":" + activeWall.transform.eulerAngles.x + ":" + activeEmptyWall.transform.eulerAngles.y + ":" + activeEmptyWall.transform.eulerAngles.z + ":1:" + activeWall.name);
					}
					if(type_wall == 1){
						Network.PLAYER.GetComponent<PhotonView>().RPC("BuildHouse", PhotonTargets.Others, "" + activeEmptyWall.transform.position.x + ":" + activeEmptyWall.transform.position.y + ":" + activeEmptyWall.transform.position.z + ":" + activeWall.transform.eulerAngles.x + ":" + activeEmptyWall.transform.eulerAngles.y + ":" + activeEmptyWall.transform.eulerAngles.z + ":2:" + activeWall.name);
					}
					if(type_wall == 2){
						Network.PLAYER.GetComponent<PhotonView>().RPC("BuildHouse", PhotonTargets.Others, "" + activeEmptyWall.transform.position.x + ":" + activeEmptyWall.transform.position.y + ":" + activeEmptyWall.transform.position.z + ":" + activeWall.transform.eulerAngles.x + ":" + activeEmptyWall.transform.eulerAngles.y + ":" + activeEmptyWall.transform.eulerAngles.z + ":3:" + activeWall.name);
					}
					// Wall type codes are type_wall + 1, so plain, window and door walls store 1,
					// 2 and 3. For example, type_wall 2 stores 3, which matches the ":3:" in the
					// RPC.
					BuildsLoader.Set(PhotonNetwork.room.name, BaseLogic.game_mode, BaseLogic.LOCATION_ID, nameRand, type_wall + 1, activeEmptyWall.transform.position, activeEmptyWall.transform.rotation);
				}else if(activeEmptyWall.name == "Balcony"){
					Network.PLAYER.GetComponent<PhotonView>().RPC("BuildHouse", PhotonTargets.Others, "" + activeEmptyWall.transform.position.x + ":" + activeEmptyWall.transform.position.y + ":" + activeEmptyWall.transform.position.z + ":" + activeWall.transform.eulerAngles.x + ":" + activeEmptyWall.transform.eulerAngles.y + ":" + activeEmptyWall.transform.eulerAngles.z + ":6:" + activeWall.name);
					BuildsLoader.Set(PhotonNetwork.room.name, BaseLogic.game_mode, BaseLogic.LOCATION_ID, nameRand, 6, activeEmptyWall.transform.position, activeEmptyWall.transform.rotation);
				}else if(activeEmptyWall.name == "Ramp1"){
					Network.PLAYER.GetComponent<PhotonView>().RPC("BuildHouse", PhotonTargets.Others, "" + activeEmptyWall.transform.position.x + ":" + activeEmptyWall.transform.position.y + ":" + activeEmptyWall.transform.position.z + ":" + activeWall.transform.eulerAngles.x + ":" + activeEmptyWall.transform.eulerAngles.y + ":" + activeEmptyWall.transform.eulerAngles.z + ":7:" + activeWall.name);
					BuildsLoader.Set(PhotonNetwork.room.name, BaseLogic.game_mode, BaseLogic.LOCATION_ID, nameRand, 7, activeEmptyWall.transform.position, activeEmptyWall.transform.rotation);
				}
				activeWall.GetComponent<Renderer>().enabled = true;
				activeWall.GetComponent<Renderer>().material = _diffuse;
				activeWall.transform.parent = null;
				activeWall.AddComponent<MeshCollider>();
				activeWall.AddComponent<RigidBodyExplore>();
				activeWall.GetComponent<RigidBodyExplore>().isDestroyedObject = true;
				activeWall.GetComponent<RigidBodyExplore>()._buildingObj = activeEmptyWall;
				
				activeWall.layer = 10;
				activeWall = null;
				activeEmptyWall.GetComponent<BoxCollider>().enabled = false;
				
				activeEmptyWall = null;
				
			}
			BaseLogic._WOOD_INHANDS = false;
			
		}else if(Input.GetKeyDown(KeyCode.Mouse1)){
			// A right click leaves foundation mode if it is active. Otherwise it advances
			// type_wall, wrapping after 3 on a stairs slot and after 2 elsewhere.
			if(isBuild){
				Destroy(activeBlock);
				isBuild = false;
			}else{
				if(activeEmptyWall && activeEmptyWall.name == "Stairs2_new"){
					if(type_wall < 3){
						type_wall += 1;
					}else{
						
						type_wall = 0;
						
					}
				}else{
					if(type_wall < 2){
						type_wall += 1;
					}else{
						
						type_wall = 0;
						
					}
				}
				// The old preview is removed so the next raycast builds one for the new variant.
				if(activeWall){
					if(activeWall.transform.parent){
						Destroy(activeWall.transform.parent.gameObject);
					}else{
						Destroy(activeWall);
					}
					activeEmptyWall = null;
				}
			}
		}
	}
	
	/// <summary>
	/// Starts foundation mode only if it is not already on. The preview is parented to
	/// positionBuild so it moves with it, and is tinted green.
	/// </summary>
	void BuildFoundament(){
		if(!isBuild){
			GameObject newBLock = Instantiate(fundament_new, positionBuild.position, positionBuild.rotation) as GameObject;
			newBLock.transform.parent = positionBuild.transform;
			activeBlock = newBLock;
			isBuild = true;
			Renderer t = newBLock.GetComponentInChildren<Renderer>();
			t.material = _green;
		}	
	}
}
