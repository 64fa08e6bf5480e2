/*
 * Sends one form POST per instance from its constructor and reads the reply lazily. IsDone,
 * Results or Result parse the response once the request finishes, storing either the deserialized
 * data or an error message. Each constructor adds a timestamp and an MD5 hash over its fields. The
 * hash input is name=value pairs in alphabetical order of name, with the key appended, so the hash
 * string has to change whenever a field is added or renamed.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;
using JsonFx.Json;

public sealed class BuildsLoaderOperationPost : BuildsLoaderOperation
{	
    bool m_Disposed;
    WWW m_WWW;
	JsonBuildsData m_Results;
	string m_Error;
    
    public BuildsLoaderOperationPost(string key, string url, int server_id, string social, int map_id)
    {
        WWWForm form = new WWWForm();

		var tst = GetTimeStamp();

		form.AddField("social", social);
		form.AddField("server_id", server_id);
		form.AddField("tst", tst.ToString());
		form.AddField("cmd", "get");
		form.AddField("map_id", map_id.ToString());
		form.AddField("hash", Md5Sum("cmd=" + "get" + "map_id=" + map_id + "server_id=" + server_id + "social=" + social + "tst=" + tst + key));

		m_WWW = new WWW(url, form);
    }

	public BuildsLoaderOperationPost(string key, string url, int server_id, string social, int map_id, int build_id, int type, Vector3 pos, Quaternion rot)
	{
		WWWForm form = new WWWForm();

		var tst = GetTimeStamp();

		var vec = rot.eulerAngles;

		form.AddField("social", social);
		form.AddField("server_id", server_id);
		form.AddField("tst", tst.ToString());
		form.AddField("cmd", "set");
		form.AddField("map_id", map_id.ToString());
		form.AddField("build_id", build_id.ToString());
		form.AddField("type", type.ToString());
		form.AddField("pos_x", pos.x.ToString());
		form.AddField("pos_y", pos.y.ToString());
		form.AddField("pos_z", pos.z.ToString());
		form.AddField("rot_x", vec.x.ToString());
		form.AddField("rot_y", vec.y.ToString());
		form.AddField("rot_z", vec.z.ToString());
		form.AddField("hash", Md5Sum("build_id=" + build_id + "cmd=" + "set" + "map_id=" + map_id + "pos_x=" + pos.x + "pos_y=" + pos.y + "pos_z=" + pos.z + "rot_x=" + vec.x + "rot_y=" + vec.y + "rot_z=" + vec.z + "server_id=" + server_id + "social=" + social + "tst=" + tst + "type=" + type + key));

		m_WWW = new WWW(url, form);
	}

	/// <summary>
	/// A build_id of -1 selects the delete-all command, which leaves build_id out of both the form
	/// and the hash.
	/// </summary>
	public BuildsLoaderOperationPost(string key, string url, int server_id, string social, int map_id, int build_id)
	{
		WWWForm form = new WWWForm();
		
		var tst = GetTimeStamp();

		form.AddField("social", social);
		form.AddField("server_id", server_id);
		form.AddField("tst", tst.ToString());

		if(build_id == -1)
		{
			form.AddField("cmd", "delall");
			form.AddField("map_id", map_id);
			form.AddField("hash", Md5Sum("cmd=" + "delall" + "map_id=" + map_id + "server_id=" + server_id + "social=" + social + "tst=" + tst + key));
		}
		else
		{
			form.AddField("cmd", "del");
			form.AddField("map_id", map_id.ToString());
			form.AddField("build_id", build_id.ToString());
			form.AddField("hash", Md5Sum("build_id=" + build_id + "cmd=" + "del" + "map_id=" + map_id + "server_id=" + server_id + "social=" + social + "tst=" + tst + key));
		}

		m_WWW = new WWW(url, form);
	}

	/// <summary>
	/// Only an explicit Dispose releases the WWW; a finalizer run just marks the object disposed.
	/// </summary>
	protected override void Dispose (bool disposing)
	{
        if(m_Disposed)
			return;

		if(disposing)
		{
			m_WWW.Dispose();
		}

		m_Disposed = true;
	}

	/// <summary>
	/// The operation counts as finished once results or an error are stored. Otherwise the first
	/// call after the request completes parses the reply.
	/// </summary>
	public override bool IsDone()
	{
		if(m_Results != null || !string.IsNullOrEmpty(m_Error))
			return true;

		if(m_WWW.isDone)
		{
			ParseBuildData();
			return true;
		}

		return false;
	}
    
    public override float Progress()
    {
		if(!string.IsNullOrEmpty(m_Error))
			return 1.0f;
		return m_WWW.progress;
    }

	public override string Error()
	{
		return m_Error;
	}
	
    /// <summary>
    /// An error takes precedence over data, so a reply carrying both response and error yields null
    /// here.
    /// </summary>
    public override BuildsDataResponse[] Results()
    {
		if(!string.IsNullOrEmpty(m_Error))
			return null;
		
		if (m_Results != null)
        {
            return m_Results.response;
        }

        if(m_WWW.isDone)
        {
            ParseBuildData();
        }

		if(m_Results != null)
		{
			return m_Results.response;
		}

        return null;
    }

	public override BuildsDataResponse Result()
	{
		var r = Results();
		return r != null && r.Length > 0 ? r[0] : null;
	}

    /// <summary>
    /// A transport error is copied as is. Otherwise the JSON is deserialized, and an error object
    /// inside it sets m_Error. A parse exception is logged and its message kept.
    /// </summary>
    void ParseBuildData()
    {
		if(string.IsNullOrEmpty(m_WWW.error))
		{
			try
			{
				m_Results = JsonReader.Deserialize<JsonBuildsData>(m_WWW.text);
				if(m_Results != null && m_Results.error != null)
					m_Error = m_Results.error.message;
			}
			catch(Exception ex)
			{
				m_Error = ex.Message;
				Debug.LogException(ex);
			}
		}
		else
		{
			m_Error = m_WWW.error;
		}
    }

	/// <summary>
	/// Whole seconds since the Unix epoch in UTC, truncated to int.
	/// </summary>
	static int GetTimeStamp()
	{
		return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
	}


	/// <summary>
	/// Each byte becomes two lowercase hex digits, so 10 gives "0a" and the 16 MD5 bytes give 32
	/// characters.
	/// </summary>
	static string Md5Sum(string strToEncrypt)
	{
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);
		
		// hash bytes
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);
		
		// Convert the hash bytes to a string (base 16)
		string hashString = "";
		for (int i = 0; i < hashBytes.Length; i++)
		{
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}
		return hashString.PadLeft(32, '0');
	}
}
