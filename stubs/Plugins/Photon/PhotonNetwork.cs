// Stand-in for Photon PUN 1.x PhotonNetwork, talking to a plain in-process server instead of Photon Cloud:
// one lobby (rooms the host adds with AddLobbyRoom, plus the rooms this client creates), this client (player ID 1
// inside a room, the master client) and the other clients the host puts in its room (AddRemotePlayer), no latency. Operations complete at once;
// the callbacks PUN sends (OnJoinedLobby, OnCreatedRoom, OnJoinedRoom, OnLeftRoom, ...) are sent as messages
// (DontRequireReceiver) to every active GameObject before the call returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

public static class PhotonNetwork
{
	const int MAX_VIEW_IDS = 1000;
	static readonly List<Room> lobby = new List<Room>();
	static readonly List<GameObject> instantiated = new List<GameObject>();
	static readonly List<PhotonPlayer> others = new List<PhotonPlayer>();
	static int lastViewSubId;
	/// <summary>Host side: the RPCs this client sent to the other players in the room ("view method(args)").</summary>
	public static readonly List<string> sentToOthers = new List<string>();

	public static string gameVersion { get; private set; }
	public static bool connected { get; private set; }
	public static bool insideLobby { get; private set; }
	public static Room room { get; private set; }
	public static bool inRoom { get { return room != null; } }
	public static bool isMasterClient { get { return inRoom; } }
	public static readonly PhotonPlayer player = new PhotonPlayer(-1, "");
	public static string playerName { get { return player.name; } set { player.name = value; } }
	// nothing ever comes in from the in-process server, so pausing the queue holds nothing back
	public static bool isMessageQueueRunning = true;

	// ---- host side (not PUN's): the stand-in server's lobby
	/// <summary>Puts a room of other players into the lobby (its properties e.g. "mode" and "gametime"; any
	/// IDictionary: System.Collections.Hashtable or Photon's).</summary>
	public static RoomInfo AddLobbyRoom(string name, int playerCount, int maxPlayers, IDictionary customProperties)
	{
		Room r = new Room(name, playerCount, maxPlayers, customProperties);
		lobby.RemoveAll(x => x.name == name);
		lobby.Add(r);
		return r;
	}

	/// <summary>Another client joins this client's room, as a second player would (OnPhotonPlayerConnected goes out).</summary>
	public static PhotonPlayer AddRemotePlayer(string name)
	{
		PhotonPlayer p = new PhotonPlayer(others.Count + 2, name);
		others.Add(p);
		room.playerCount++;
		Debug.Log("Photon: " + name + " (player " + p.ID + ") joined the room");
		SendCallback("OnPhotonPlayerConnected", p);
		return p;
	}

	/// <summary>Another client's networked object, as his Instantiate makes it appear here: its views are his.</summary>
	public static GameObject InstantiateFor(PhotonPlayer owner, string prefabName, Vector3 position, Quaternion rotation)
	{
		return Spawn(owner, prefabName, position, rotation);
	}

	/// <summary>Empties the lobby, disconnects, forgets the player's name and views: a fresh server for the next run or test.</summary>
	public static void Reset()
	{
		lobby.Clear();
		instantiated.Clear();
		others.Clear();
		sentToOthers.Clear();
		room = null;
		connected = insideLobby = false;
		isMessageQueueRunning = true;
		player.ID = -1;
		player.name = "";
		lastViewSubId = 0;
		gameVersion = null;
	}

	// ---- PUN API
	public static bool ConnectUsingSettings(string version)
	{
		if (connected)
		{
			Debug.LogWarning("ConnectUsingSettings() failed. Can only connect while in state 'Disconnected'.");
			return false;
		}
		gameVersion = version;
		connected = true;
		Debug.Log("Photon: connected to the lobby (version " + version + "), " + lobby.Count + " rooms");
		insideLobby = true;
		SendCallback("OnConnectedToPhoton");
		SendCallback("OnJoinedLobby");
		return true;
	}

	public static void Disconnect()
	{
		if (!connected)
			return;
		if (inRoom)
			Leave();
		connected = insideLobby = false;
		SendCallback("OnDisconnectedFromPhoton");
	}

	public static int GetPing() { return 0; }

	public static RoomInfo[] GetRoomList()
	{
		if (!insideLobby)
			return new RoomInfo[0];
		return lobby.Where(r => r.visible).ToArray<RoomInfo>();
	}

	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (!ReadyForRoom("CreateRoom"))
			return false;
		if (string.IsNullOrEmpty(roomName))
			roomName = Guid.NewGuid().ToString();
		if (lobby.Any(r => r.name == roomName))
		{
			SendCallback("OnPhotonCreateRoomFailed", new object[] { (short)32766, "A game with the specified id already exist." });
			return true;
		}
		if (roomOptions == null)
			roomOptions = new RoomOptions();
		Room made = new Room(roomName, 0, roomOptions.maxPlayers, roomOptions.customRoomProperties)
			{ open = roomOptions.isOpen, visible = roomOptions.isVisible };
		lobby.Add(made);
		Enter(made);
		SendCallback("OnCreatedRoom");
		SendCallback("OnJoinedRoom");
		return true;
	}

	public static bool JoinRoom(string roomName)
	{
		if (!ReadyForRoom("JoinRoom"))
			return false;
		Room r = lobby.FirstOrDefault(x => x.name == roomName);
		if (r == null || !r.open || (r.maxPlayers > 0 && r.playerCount >= r.maxPlayers))
		{
			SendCallback("OnPhotonJoinRoomFailed", r == null
				? new object[] { (short)32758, "Game does not exist" }
				: new object[] { (short)32765, r.open ? "Game full" : "Game closed" });
			return true;
		}
		Enter(r);
		SendCallback("OnJoinedRoom");
		return true;
	}


	public static bool LeaveRoom()
	{
		if (!inRoom)
		{
			Debug.LogWarning("PhotonNetwork.room is null. You don't have to call LeaveRoom() when you're not in one.");
			return false;
		}
		Leave();
		insideLobby = true;
		SendCallback("OnLeftRoom");
		return true;
	}

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		GameObject go = Spawn(player, prefabName, position, rotation);
		if (go != null)
			instantiated.Add(go);
		return go;
	}

	// ---- the server's side
	internal static bool HasOthers { get { return inRoom && others.Count > 0; } }

	static GameObject Spawn(PhotonPlayer owner, string prefabName, Vector3 position, Quaternion rotation)
	{
		if (!inRoom)
		{
			Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Client should be in a room.");
			return null;
		}
		GameObject prefab = Resources.Load(prefabName) as GameObject;
		if (prefab == null)
		{
			Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Verify the Prefab is in a Resources folder (and not in a subfolder)");
			return null;
		}
		// as PUN does: the prefab's views get the new owner and view IDs while it is copied, so Awake sees them
		if (prefab.GetComponent<PhotonView>() == null)
			prefab.AddComponent<PhotonView>();
		PhotonView[] views = prefab.GetComponentsInChildren<PhotonView>(true);
		int[] kept = views.Select(v => v.viewID).ToArray();
		foreach (PhotonView v in views)
		{
			v.viewID = owner.ID * MAX_VIEW_IDS + ++lastViewSubId;
			v.owner = owner;
		}
		GameObject go;
		try
		{
			go = (GameObject)UnityEngine.Object.Instantiate(prefab, position, rotation);
		}
		finally
		{
			for (int i = 0; i < views.Length; i++)
			{
				views[i].viewID = kept[i];
				views[i].owner = null;
			}
		}
		return go;
	}
	static bool ReadyForRoom(string op)
	{
		if (connected && !inRoom)
			return true;
		Debug.LogError(op + " failed. Client is " + (connected ? "already in a room" : "not connected") + ".");
		return false;
	}

	static void Enter(Room r)
	{
		r.playerCount++;
		room = r;
		insideLobby = false;
		player.ID = 1;
		Debug.Log("Photon: in room " + r.name + " (" + r.playerCount + "/" + r.maxPlayers + ")");
	}

	static void Leave()
	{
		room.playerCount -= 1 + others.Count;
		others.Clear();
		if (room.playerCount <= 0)
			lobby.Remove(room);
		room = null;
		player.ID = -1;
		// PUN cleans up what this client instantiated in the room
		foreach (GameObject go in instantiated)
			if (go != null)
				UnityEngine.Object.Destroy(go);
		instantiated.Clear();
	}

	static void SendCallback(string method, object arg = null)
	{
		HashSet<GameObject> done = new HashSet<GameObject>();
		foreach (UnityEngine.MonoBehaviour b in UnityEngine.Object.FindObjectsOfType<UnityEngine.MonoBehaviour>())
			if (done.Add(b.gameObject))
				b.gameObject.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
	}
}
