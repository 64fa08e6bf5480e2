using UnityEngine;
using System.Collections;

public class Network : MonoBehaviour {

	public static GameObject PLAYER;

	public string heroPrefab = "HeroMaleBT";
	public int maxPlayers = 20;

	bool retried;

	void Start () {
		PhotonNetwork.isMessageQueueRunning = true;
		if (PhotonNetwork.insideLobby)
			JoinGame();
		else if (!PhotonNetwork.connected)
			PhotonNetwork.ConnectUsingSettings(BaseLogic.PhotonVersion);
	}

	void OnJoinedLobby () {
		JoinGame();
	}

	void JoinGame () {
		if (!enabled || PhotonNetwork.room != null)
			return;
		if (BaseLogic.creatingRoom)
			CreateGame();
		else
			PhotonNetwork.JoinRoom(BaseLogic.ROOM_NAME);
	}

	void CreateGame () {
		RoomOptions options = new RoomOptions();
		options.maxPlayers = maxPlayers;
		options.customRoomProperties = new ExitGames.Client.Photon.Hashtable();
		options.customRoomProperties["mode"] = BaseLogic.GAME_MODE;
		options.customRoomProperties["gametime"] = BaseLogic.GAME_TIME;
		options.customRoomPropertiesForLobby = new string[] { "mode", "gametime" };
		PhotonNetwork.CreateRoom(BaseLogic.ROOM_NAME, options, null);
	}

	// the room is gone (or taken): make it, or join it, once; else back to the menu
	void OnPhotonJoinRoomFailed () {
		if (retried)
			Application.LoadLevel(0);
		else
			CreateGame();
		retried = true;
	}

	void OnPhotonCreateRoomFailed () {
		if (retried)
			Application.LoadLevel(0);
		else
			PhotonNetwork.JoinRoom(BaseLogic.ROOM_NAME);
		retried = true;
	}

	void OnJoinedRoom () {
		Transform fps = BaseLogic._player.transform;
		Transform spawn = SpawnPoint();
		if (spawn) {
			fps.position = spawn.position;
			fps.rotation = spawn.rotation;
		}else if (BaseLogic.player_posx != 0 || BaseLogic.player_posz != 0) {
			fps.position = new Vector3(BaseLogic.player_posx, BaseLogic.player_posy, BaseLogic.player_posz);
		}
		PLAYER = PhotonNetwork.Instantiate(heroPrefab, fps.position, fps.rotation, 0);
		if (!PLAYER)
			return;
		PLAYER.transform.parent = fps;
		PLAYER.transform.localPosition = new Vector3(0f, -1.088882f, 0f);
		PLAYER.transform.localEulerAngles = Vector3.zero;
		PLAYER.GetComponent<PhotonView>().RPC("SetSide", PhotonTargets.AllBuffered, new Vector3(BaseLogic.SideReal, BaseLogic.LOCATION_ID, BaseLogic.SKIN_ID));
		StartCoroutine(LoadBuilds());
	}

	// the buildings stored for this server and map come back as BuildHouse builds them
	IEnumerator LoadBuilds () {
		BuildsLoaderOperation builds = BuildsLoader.Get(PhotonNetwork.room.name, BaseLogic.game_mode, BaseLogic.LOCATION_ID);
		yield return builds;
		if (builds.Results() == null || !PLAYER)
			yield break;
		foreach (BuildsDataResponse b in builds.Results())
			PLAYER.SendMessage("BuildHouse", b.pos_x + ":" + b.pos_y + ":" + b.pos_z + ":" + b.rot_x + ":" + b.rot_y + ":" + b.rot_z + ":" + b.type + ":BLD_" + b.build_id);
	}

	// as HeroBase places a respawn: the way out of the last location, else the saved place, else SPWAN10..19
	Transform SpawnPoint () {
		int i;
		if (BaseLogic.idExitLocation == 1)
			i = Random.Range(0, 5);
		else if (BaseLogic.idExitLocation == 2)
			i = Random.Range(5, 10);
		else if (BaseLogic.idExitLocation == 3)
			i = Random.Range(20, 25);
		else if (BaseLogic.player_posx != 0 || BaseLogic.player_posz != 0)
			return null;
		else
			i = Random.Range(10, 20);
		GameObject point = GameObject.Find("SPWAN" + i);
		return point ? point.transform : null;
	}

	// a ban or the end of a round leaves the room: back to the menu (LocationTrigger disables this first)
	void OnLeftRoom () {
		Invoke("BackToMenu", 1f);
	}

	void OnDisconnectedFromPhoton () {
		Invoke("BackToMenu", 1f);
	}

	void BackToMenu () {
		if (enabled)
			Application.LoadLevel(0);
	}
}
