/*
 * Uploads the player's profile values to BaseLogic.updateScoreURL as a signed GET request.
 * SaveHero reads the fields from BaseLogic and runs UpdateScores as a coroutine on the instance
 * set in Awake. A SaveProfile component must therefore be alive in the scene before saving.
 */
using UnityEngine;
using System;
using System.Collections;

public class SaveProfile : MonoBehaviour
{
	public static SaveProfile instance;

	void Awake()
	{
	    instance = this;
	}
	
	public static void SaveHero()
	{
		
		// Mode 2 never saves. In vk.com mode, saving also requires auth_key, as a string, to equal
		// PLAYER_PASS.
		if (BaseLogic.GAME_MODE == 2)
			return;
		
		if (BaseLogic.game_mode == "vk.com")
		if (Convert.ToString(BaseLogic.auth_key) != BaseLogic.PLAYER_PASS)
			return;
		instance.StartCoroutine(UpdateScores (BaseLogic.viewer_id, BaseLogic.LICENSE, BaseLogic.BAN2, BaseLogic.ADMIN, BaseLogic.GAME_TIME, BaseLogic.PLAYER_VIP2, BaseLogic.PC_ID,
		BaseLogic.item_slot, BaseLogic.item_count, BaseLogic.hero_status, BaseLogic.PLAYER_MONEY, BaseLogic.PLAYER_GOLD2, BaseLogic.GM_ARENA, BaseLogic.GM_CAMP) );
		Debug.Log("#SQL Save DB");
	}
	
	public static IEnumerator UpdateScores(string viewer_id, int license, int ban, int admin, int gametime, int vip, string pcid,
	string item_slot, string item_count, string hero_status, int money, int gold, int gm_arena, int gm_camp)
	{
		string s_license = license.ToString();
		string s_ban = ban.ToString();
		string s_admin = admin.ToString();
		string s_gametime = gametime.ToString();
		string s_vip = vip.ToString();
		string s_money = money.ToString();
		string s_gold = gold.ToString();
		string s_gm_arena = gm_arena.ToString();
		string s_gm_camp = gm_camp.ToString();
		// The hash is the MD5 of all values concatenated in query order, with BaseLogic.secretKey
		// appended. Reordering or adding a parameter in the URL must be mirrored here.
		string hash = BaseLogic.Md5Sum(viewer_id + s_license + s_ban + s_admin + s_gametime + s_vip + pcid + item_slot + item_count + hero_status + s_money + s_gold + s_gm_arena + s_gm_camp + BaseLogic.secretKey);
		string post_url = BaseLogic.updateScoreURL + "viewer_id=" + viewer_id + "&license=" + s_license + "&ban=" + s_ban + "&admin=" + s_admin + "&gametime=" + s_gametime + "&vip=" + s_vip + "&pcid=" + pcid
			+ "&item_slot=" + item_slot + "&item_count=" + item_count + "&hero_status=" + hero_status + "&money=" + s_money + "&gold=" + s_gold + "&gm_arena=" + s_gm_arena + "&gm_camp=" + s_gm_camp 
			+ "&hash=" + hash;
		WWW hs_post = new WWW(post_url);
		yield return hs_post;
		// A failed request is only logged; nothing is retried.
		if (hs_post.error != null)
		{
			Debug.Log("ERROR MYSQL: " + hs_post.error);
			hs_post = null;
		}
	}
}
