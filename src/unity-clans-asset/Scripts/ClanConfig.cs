using UnityEngine;
using System.Collections;

// the clan server's address, and the object the clan requests run their coroutines on
public class ClanConfig : MonoBehaviour {
	public static string URL = "http://127.0.0.1:8080/clan";

	static ClanConfig host;

	public static Coroutine CreateCoroutine (IEnumerator routine) {
		if (!host) {
			GameObject obj = new GameObject("_ClanConfig");
			DontDestroyOnLoad(obj);
			host = obj.AddComponent<ClanConfig>();
		}
		return host.StartCoroutine(routine);
	}
}
