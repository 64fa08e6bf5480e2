using UnityEngine;
using System.Collections;

public class ProfileLoader : MonoBehaviour
{
	public class Profile
	{
		public string viewer_id;
		public int license;
		public int ban;
		public int admin;
		public int gametime;
		public int vip;
		public string pcid;
		public string item_slot;
		public string item_count;
		public string hero_status;
		public int money;
		public int gold;
		public int gm_arena;
		public int gm_camp;
	}

	void LoadDataBase()
	{
		if (!BaseLogic.LOADING_COMPLETE)
			StartCoroutine(LoadProfile());
	}

	// the menu's button hides the menus while the profile loads: they come back when it is in
	IEnumerator LoadDataBaseAllways()
	{
		yield return StartCoroutine(LoadProfile());
		GameObject.Find("!!!FPS MainMenu GUI").SendMessage("ShowMainMenu");
	}

	IEnumerator LoadProfile()
	{
		WWW hs_get = new WWW(BaseLogic.loadProfileURL + "viewer_id=" + BaseLogic.viewer_id);
		yield return hs_get;
		if (hs_get.error != null)
		{
			Debug.Log("ERROR MYSQL: " + hs_get.error);
			yield break;
		}
		Profile p = JsonFx.Json.JsonReader.Deserialize<Profile>(hs_get.text);
		BaseLogic.LICENSE = p.license;
		BaseLogic.BAN2 = p.ban;
		BaseLogic.ADMIN = p.admin;
		BaseLogic.GAME_TIME = p.gametime;
		BaseLogic.PLAYER_VIP2 = p.vip;
		BaseLogic.PC_ID = p.pcid ?? string.Empty;
		BaseLogic.SetDataBase(p.item_slot, p.item_count, p.hero_status);
		BaseLogic.PLAYER_MONEY = p.money;
		BaseLogic.PLAYER_GOLD2 = p.gold;
		BaseLogic.GM_ARENA = p.gm_arena;
		BaseLogic.GM_CAMP = p.gm_camp;
		BaseLogic.LOADING_COMPLETE = true;
		Debug.Log("#SQL Load DB");
	}
}
