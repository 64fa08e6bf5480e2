// Stand-in for Photon PUN 1.x networked objects: Photon.MonoBehaviour, PhotonView (RPC, OnPhotonSerializeView),
// PhotonStream and PhotonMessageInfo. An RPC runs here when its target includes this client (All, MasterClient, the
// buffered and via-server kinds); one whose target includes the other clients in the room (AddRemotePlayer) is
// recorded and printed as sent to them; RpcFrom runs one that another client sent. What a view serializes is
// written each frame and sent to nobody.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

public class PhotonView : Photon.MonoBehaviour
{
	public int viewID;
	public PhotonPlayer owner;

	// a view placed in the scene has no owner and belongs to the master client
	public bool isMine { get { return owner != null ? owner == PhotonNetwork.player : PhotonNetwork.isMasterClient; } }

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (!PhotonNetwork.inRoom)
		{
			Debug.LogWarning("Cannot send RPCs in Lobby! RPC dropped.");
			return;
		}
		parameters = parameters ?? new object[0];
		if (target != PhotonTargets.MasterClient && PhotonNetwork.HasOthers)
		{
			string sent = viewID + " " + methodName + "(" + string.Join(", ", parameters) + ")";
			PhotonNetwork.sentToOthers.Add(sent);
			Debug.Log("Photon: RPC to the others: " + sent);
		}
		if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered)
			return;
		ExecuteRpc(methodName, parameters, PhotonNetwork.player);
	}

	/// <summary>Host side: an RPC another client in the room sent on this view arrives here.</summary>
	public void RpcFrom(PhotonPlayer sender, string methodName, params object[] parameters)
	{
		ExecuteRpc(methodName, parameters, sender);
	}

	void ExecuteRpc(string methodName, object[] args, PhotonPlayer sender)
	{
		PhotonMessageInfo info = new PhotonMessageInfo(sender, Time.time);
		bool found = false;
		foreach (UnityEngine.MonoBehaviour b in GetComponents<UnityEngine.MonoBehaviour>())
		{
			for (Type t = b.GetType(); t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName || !m.IsDefined(typeof(RPC), true))
						continue;
					ParameterInfo[] ps = m.GetParameters();
					object[] call = args;
					if (ps.Length == args.Length + 1 && ps[ps.Length - 1].ParameterType == typeof(PhotonMessageInfo))
						call = args.Concat(new object[] { info }).ToArray();
					if (ps.Length != call.Length || !ps.Take(args.Length).Select((p, i) => Matches(p.ParameterType, args[i])).All(ok => ok))
						continue;
					found = true;
					object result;
					try
					{
						result = m.Invoke(b, call);
					}
					catch (TargetInvocationException e)
					{
						Debug.LogException(e.InnerException);
						continue;
					}
					if (result is IEnumerator)
						b.StartCoroutine((IEnumerator)result);
				}
		}
		if (!found)
			Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" that takes " + args.Length + " argument(s): "
				+ string.Join(" , ", args.Select(a => a == null ? "null" : a.GetType().Name)));
	}

	// the argument's type must be the parameter's own type (no conversion), as PUN checks it
	static bool Matches(Type parameter, object arg) { return arg == null ? !parameter.IsValueType : parameter == arg.GetType(); }

	void Update()
	{
		if (!PhotonNetwork.inRoom || !isMine)
			return;
		PhotonStream stream = new PhotonStream(true, null);
		PhotonMessageInfo info = new PhotonMessageInfo(PhotonNetwork.player, Time.time);
		foreach (UnityEngine.MonoBehaviour b in GetComponents<UnityEngine.MonoBehaviour>())
		{
			MethodInfo m = b.GetType().GetMethod("OnPhotonSerializeView", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, new[] { typeof(PhotonStream), typeof(PhotonMessageInfo) }, null);
			if (m == null)
				continue;
			try
			{
				m.Invoke(b, new object[] { stream, info });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}
}

public class PhotonStream
{
	readonly bool write;
	readonly List<object> data;
	int readIndex;

	public PhotonStream(bool write, object[] incomingData)
	{
		this.write = write;
		data = incomingData == null ? new List<object>() : new List<object>(incomingData);
	}

	public bool isWriting { get { return write; } }
	public bool isReading { get { return !write; } }
	public void SendNext(object obj)
	{
		if (!write)
			Debug.LogError("Error: you cannot write/send to a stream that is in read mode");
		else
			data.Add(obj);
	}

	public object ReceiveNext()
	{
		if (write)
		{
			Debug.LogError("Error: you cannot read this stream that you are writing!");
			return null;
		}
		return data[readIndex++];
	}
}

public struct PhotonMessageInfo
{
	public readonly PhotonPlayer sender;
	public readonly double timestamp;

	public PhotonMessageInfo(PhotonPlayer player, double timestamp)
	{
		sender = player;
		this.timestamp = timestamp;
	}
}
