/*
 * Fills BaseLogic with the player's identity and settings through the underscore-prefixed setter
 * methods. Start uses fixed values for a Steam session. The viewer id comes from
 * Steamworks.SteamID, which is 0 when no Steamworks instance exists.
 */
using UnityEngine;

public class VkConnect : MonoBehaviour
{
	public string game_mode;
	public string viewer_id;
	public string auth_key;
	public string _vk_name;
	public string ssl_key;
	public string sex;
	public string locale;
	
	int blackGroups;
	
	void Awake()
	{
		Application.ExternalCall("Incilization",string.Empty);
	}
	
	void _viewer_id(string v_id)
	{
		BaseLogic.viewer_id = v_id;
		PhotonNetwork.playerName = v_id;
	}
	void _game_mode(string mode)
	{
		game_mode = mode;
		BaseLogic.game_mode = game_mode;
	}
	
	void Start()
	{
		// Order matters here. _sex triggers LoadDataBase synchronously through SendMessage, so it
		// runs after the mode, id and auth key are set but before _name clears PLAYER_NAME.
		_game_mode("steam");
		_viewer_id(Steamworks.SteamID.ToString());
		_auth_key("noone");
		_sex("male");
		_name(string.Empty);
	}
	
	void _name(string v_name)
	{
		_vk_name = v_name;
		BaseLogic.PLAYER_NAME = _vk_name;
	}
	
	void _auth_key(string v_key)
	{
		auth_key = v_key;
		BaseLogic.auth_key = auth_key;
	}
	
	void _ssl_key(string v_key)
	{
		ssl_key = v_key;
		BaseLogic.SSL = ssl_key;
	}
	
	void _sex(string sex_key)
	{
		sex = sex_key;
		BaseLogic.sex = sex;
		SendMessage("LoadDataBase");
	}
	
	void _locale(string loc)
	{
		locale = loc;
		// Unknown locale codes fall back to English, index 1.
		if (loc == "ru")
		{
			BaseLogic._LANGUAGE = "Russian";
			BaseLogic.LANGUAGE = 0;
		}
		else
		if (loc == "en")
		{
			BaseLogic._LANGUAGE = "English";
			BaseLogic.LANGUAGE = 1;
		}
		else
		if (loc == "pt")
		{
			BaseLogic._LANGUAGE = "Portuguese";
			BaseLogic.LANGUAGE = 2;
		}
		else
		if (loc == "es")
		{
			BaseLogic._LANGUAGE = "Espanol";
			BaseLogic.LANGUAGE = 3;
		}
		else
		if (loc == "fr")
		{
			BaseLogic._LANGUAGE = "French";
			BaseLogic.LANGUAGE = 4;
		}
		else
		{
			BaseLogic._LANGUAGE = "English";
			BaseLogic.LANGUAGE = 1;
		}
	}
}
