// Stand-in for Photon PUN 1.x room and player types (RoomInfo, Room, RoomOptions, TypedLobby, PhotonPlayer)
// and for ExitGames.Client.Photon.Hashtable, the properties table. Plain state kept by the in-process server (PhotonNetwork).
using System.Collections;
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	// Photon's Hashtable: a missing key reads as null instead of throwing
	public class Hashtable : Dictionary<object, object>
	{
		public new object this[object key]
		{
			get { object v; return TryGetValue(key, out v) ? v : null; }
			set { base[key] = value; }
		}
	}
}

public class RoomInfo
{
	public string name { get; internal set; }
	public int playerCount { get; internal set; }
	public int maxPlayers { get; set; }
	public bool open { get; set; }
	public bool visible { get; set; }
	public ExitGames.Client.Photon.Hashtable customProperties { get; internal set; }

	internal RoomInfo(string name, int playerCount, int maxPlayers, IDictionary properties)
	{
		this.name = name;
		this.playerCount = playerCount;
		this.maxPlayers = maxPlayers;
		open = visible = true;
		customProperties = new ExitGames.Client.Photon.Hashtable();
		if (properties != null)
			foreach (DictionaryEntry p in properties)
				customProperties[p.Key] = p.Value;
	}
}

public class Room : RoomInfo
{
	internal Room(string name, int playerCount, int maxPlayers, IDictionary properties) : base(name, playerCount, maxPlayers, properties) { }
}

public class RoomOptions
{
	public bool isVisible = true;
	public bool isOpen = true;
	public int maxPlayers;
	public ExitGames.Client.Photon.Hashtable customRoomProperties;
	public string[] customRoomPropertiesForLobby;
}

public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();
}

public class PhotonPlayer
{
	public int ID { get; internal set; }
	public string name = "";

	internal PhotonPlayer(int id, string name) { ID = id; this.name = name; }
}
