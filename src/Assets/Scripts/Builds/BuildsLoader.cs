/*
 * Builds signed requests to a remote building store for get, set and remove, each returned as an
 * operation object whose request starts as soon as it is created. The static methods forward to
 * the singleton instance. The instance supplies the configured key and chooses the plain or SSL
 * URL. It also turns the room name and social string into the server id and short code that every
 * request sends.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using JsonFx.Json;

public class BuildsLoader : SingletonProtected<BuildsLoader> 
{	
	[SerializeField]
	string m_Url;

	[SerializeField]
	string m_UrlSSL;

	[SerializeField]
	bool m_OnlySSL;

	[SerializeField]
	string m_Key;

	bool m_UrlCheck;
	bool m_UseSSl;

	string URL
	{
		get
		{
			if(!m_UrlCheck)
			{				
				if(m_OnlySSL || Application.absoluteURL.IndexOf("https://") == 0)
				{
					m_UseSSl = true;
				}
				else
				{
					m_UseSSl = false;
				}
				m_UrlCheck = true;
			}
			return m_UseSSl ? m_UrlSSL : m_Url;
		}
	}

	public static BuildsLoaderOperation Get(string server_name, string social, int map_id)
	{
		return Instance._Get(server_name, social, map_id);
	}

	public static BuildsLoaderOperation Set(string server_name, string social, int map_id, int build_id, int type, Vector3 pos, Quaternion rot)
	{
		return Instance._Set(server_name, social, map_id, build_id, type, pos, rot);
	}
	
	public static BuildsLoaderOperation Remove(string server_name, string social, int map_id, int build_id)
	{
		return Instance._Remove(server_name, social, map_id, build_id);
	}

	/// <summary>
	/// A build_id of -1 makes the request a delete-all, and this overload also sends map_id -1.
	/// </summary>
	public static BuildsLoaderOperation Remove(string server_name, string social)
	{
		return Instance._Remove(server_name, social, -1, -1);
	}

	public static BuildsLoaderOperation Remove(string server_name, string social, int map_id)
	{
		return Instance._Remove(server_name, social, map_id, -1);
	}

	BuildsLoaderOperation _Get(string server_name, string social, int map_id)
	{
		return new BuildsLoaderOperationPost(m_Key, URL, GetServerID(server_name), GetSocial(social), map_id);
	}

	BuildsLoaderOperation _Set(string server_name, string social, int map_id, int build_id, int type, Vector3 pos, Quaternion rot)
	{
		return new BuildsLoaderOperationPost(m_Key, URL, GetServerID(server_name), GetSocial(social), map_id, build_id, type, pos, rot);
	}

	BuildsLoaderOperation _Remove(string server_name, string social, int map_id, int build_id)
	{
		return new BuildsLoaderOperationPost(m_Key, URL, GetServerID(server_name), GetSocial(social), map_id, build_id);
	}

	/// <summary>
	/// Takes the text after the last underscore and parses it, so "room_12" gives 12. With no
	/// underscore the whole name is parsed, and non-numeric text gives 0.
	/// </summary>
	static int GetServerID(string server_name)
	{
		var r = 0;
		var m = server_name.Substring(server_name.LastIndexOf("_") + 1);
		int.TryParse(m, out r);
		return r;
	}

	/// <summary>
	/// Unknown values map to an empty string, which is still sent and included in the hash.
	/// </summary>
	static string GetSocial(string social)
	{
		switch(social)
		{
		case "steam":
			return "st";
		case "fb.com":
			return "fb";
		case "ok.ru":
			return "ok";
		case "vk.com":
			return "vk";
		default:
			return string.Empty;
		}
	}
}
