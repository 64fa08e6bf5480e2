/*
 * Wraps a clan web service for one viewer on one social network. Each public call builds a form
 * with "social", "viewer_id", a "cmd" name and its arguments, then hands it to a JsonData iterator
 * started through ClanConfig.CreateCoroutine. That iterator sends the form via ClanUtils.GetWWW,
 * parses the reply with JsonFx and passes it to a user callback in one of three shapes: parsed
 * data plus text, parsed data alone, or raw text. The constructors fire a first request for the
 * viewer's own clan, and until it returns every other request polls before sending and then fills
 * a clan_id of 0 with the learned id. Create, remove and me-clan-info calls also run a private
 * callback that refreshes the cached clan and owner ids, and achievement increments can be queued
 * in memory and flushed in one batch about every six seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using JsonFx.Json;

/// <summary>
/// Throughout the class a clan_id of 0 means "not known or no clan". Every builder that takes a
/// clan_id argument reads 0 as "use the cached own clan id".
/// </summary>
public class Clan {

	/// <summary>
	/// Sent in every form; in the string constructors long.TryParse leaves it 0 when the text is
	/// not a whole number.
	/// </summary>
	private long viewer_id;
	/// <summary>
	/// Sent in every form as its enum name, for example "fb".
	/// </summary>
	private Social social;

	/// <summary>
	/// Cached own clan id. It is 0 until a reply sets it, and it is reset to 0 after a successful
	/// remove_me_clan.
	/// </summary>
	private int clan_id;
	private long owner_id;

	/// <summary>
	/// Stays true until the constructor's get_me_clan_info reply or failure arrives. JsonData calls
	/// made with wait set poll it before sending, so their clan_id defaults can resolve to the real
	/// id.
	/// </summary>
	private bool wait_clan_id = true;

	public enum Social { vk, od, mm, fb }

	/// <summary>
	/// Each constructor fires get_me_clan_info with wait false. This is the request the others wait
	/// on, and only its own reply clears the flag, so waiting on that flag here would never end.
	/// </summary>
	public Clan(long viewer_id, Social social) {
		this.viewer_id = viewer_id;
		this.social = social;
		ClanConfig.CreateCoroutine (JsonData (this._GetMeClanInfo (), MeClanResponce, null, false));
	}

	public Clan(string viewer_id, Social social) {
		// Same start-up request as the long form, but the id comes from text.
		long.TryParse(viewer_id, out this.viewer_id);
		this.social = social;
		ClanConfig.CreateCoroutine (JsonData (this._GetMeClanInfo (), MeClanResponce, null, false));
	}

	public Clan(long viewer_id, string social) {
		this.viewer_id = viewer_id;
		// The social name is turned into the enum through EnumHelpers.TryParse before the start-up
		// request is built.
		EnumHelpers.TryParse(social, out this.social);
		ClanConfig.CreateCoroutine (JsonData (this._GetMeClanInfo (), MeClanResponce, null, false));
	}

	public Clan(string viewer_id, string social) {
		long.TryParse(viewer_id, out this.viewer_id);
		EnumHelpers.TryParse(social, out this.social);
		ClanConfig.CreateCoroutine (JsonData (this._GetMeClanInfo (), MeClanResponce, null, false));
	}

	public int ID {
		get { return this.clan_id; }
	}

	public long Owner {
		get { return this.owner_id; }
	}

	/// <summary>
	/// Compares the two ids directly. Before any reply owner_id is 0, so this is true then only if
	/// viewer_id is also 0.
	/// </summary>
	public bool IsOwner {
		get { return (this.owner_id == this.viewer_id); }
	}

	/// <summary>
	/// Local callback of the constructor's request. It reads "id" and "owner_id" from the response
	/// row. wait_clan_id is cleared outside the null check, so a failed or empty reply still
	/// releases the waiting requests, with clan_id left at 0.
	/// </summary>
	private void MeClanResponce(JsonData data) {
		if (data != null && data.response != null) {
			this.clan_id = System.Convert.ToInt32(data.response.row["id"]);
			this.owner_id = System.Convert.ToInt64(data.response.row["owner_id"]);
		}
		this.wait_clan_id = false;
	}

	/// <summary>
	/// Every public call comes in three overloads that differ only by callback shape. The form is
	/// built at call time, so a builder's argument check throws in the caller, before
	/// CreateCoroutine is reached.
	/// </summary>
	public void GetAchievements(CallbackJsonAll callback) {
		ClanConfig.CreateCoroutine (JsonData (this._GetAchievements (), callback, null, true));
	}

	public void GetAchievements(CallbackJsonData callback) {
		ClanConfig.CreateCoroutine (JsonData (this._GetAchievements (), callback, null, true));
	}

	public void GetAchievements(CallbackJsonText callback) {
		ClanConfig.CreateCoroutine (JsonData (this._GetAchievements (), callback, null, true));
	}

	private Dictionary<string, object> _GetAchievements() {
		Dictionary<string, object> post_data = new Dictionary<string, object> (5);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "get_achievements");
		return post_data;

	}

	/// <summary>
	/// count defaults to 30 and is sent exactly as given, with no range check.
	/// </summary>
	public void GetClansRand(CallbackJsonAll callback, int count = 30) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClansRand (count), callback, null, true));
	}

	public void GetClansRand(CallbackJsonData callback, int count = 30) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClansRand (count), callback, null, true));
	}

	public void GetClansRand(CallbackJsonText callback, int count = 30) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClansRand (count), callback, null, true));
	}

	private Dictionary<string, object> _GetClansRand(int count) {
		Dictionary<string, object> post_data = new Dictionary<string, object> (6);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "get_clans_rand");
		post_data.Add ("count", count);
		return post_data;
	}

	public void GetClansTop(CallbackJsonAll callback, int count = 30, params string[] fields) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClansTop(count, fields), callback, null, true));
	}

	public void GetClansTop(CallbackJsonData callback, int count = 30, params string[] fields) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClansTop(count, fields), callback, null, true));
	}

	public void GetClansTop(CallbackJsonText callback, int count = 30, params string[] fields) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClansTop(count, fields), callback, null, true));
	}

	/// <summary>
	/// A null array and an empty array both throw NullReferenceException before any form exists.
	/// Otherwise the array is placed in the form as is under "fields".
	/// </summary>
	private Dictionary<string, object> _GetClansTop(int count, string[] fields) {
		if (fields == null || fields.Length == 0)
			throw new System.NullReferenceException ("'fields' can not be empty!");

		Dictionary<string, object> post_data = new Dictionary<string, object> (7);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "get_clans_top_achievements");
		post_data.Add ("count", count);
		post_data.Add ("fields", fields);
		return post_data;
	}


	public void GetClanUsers(CallbackJsonAll callback, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanUsers(clan_id), callback, null, true));
	}

	public void GetClanUsers(CallbackJsonData callback, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanUsers(clan_id), callback, null, true));
	}

	public void GetClanUsers(CallbackJsonText callback, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanUsers(clan_id), callback, null, true));
	}

	private Dictionary<string, object> _GetClanUsers(int clan_id) {
		Dictionary<string, object> post_data = new Dictionary<string, object> (6);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "get_clan_users");
		// A clan_id of 0 is replaced by the cached id when the form is built. If the cache is
		// still 0 at that moment, JsonData patches it after waiting. Example: GetClanUsers(cb)
		// right after construction builds clan_id 0, waits for the start-up reply carrying id 17,
		// then sends 17.
		post_data.Add ("clan_id", (clan_id == 0 ? this.clan_id : clan_id));
		return post_data;

	}

	public void GetClanInviteRequests(CallbackJsonAll callback, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanInviteRequests(clan_id), callback, null, true));
	}

	public void GetClanInviteRequests(CallbackJsonData callback, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanInviteRequests(clan_id), callback, null, true));
	}

	public void GetClanInviteRequests(CallbackJsonText callback, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanInviteRequests(clan_id), callback, null, true));
	}

	private Dictionary<string, object> _GetClanInviteRequests(int clan_id) {
		Dictionary<string, object> post_data = new Dictionary<string, object> (6);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "get_clan_invite_requests");
		// Same defaulting of clan_id as the other builders: 0 means the viewer's own clan.
		post_data.Add ("clan_id", (clan_id == 0 ? this.clan_id : clan_id));
		return post_data;
	}

	public void SetClanInviteRequests(CallbackJsonAll callback, long user_id, bool status) {
		ClanConfig.CreateCoroutine (JsonData (this._SetClanInviteRequests(user_id, status), callback, null, true));
	}

	public void SetClanInviteRequests(CallbackJsonData callback, long user_id, bool status) {
		ClanConfig.CreateCoroutine (JsonData (this._SetClanInviteRequests(user_id, status), callback, null, true));
	}

	public void SetClanInviteRequests(CallbackJsonText callback, long user_id, bool status) {
		ClanConfig.CreateCoroutine (JsonData (this._SetClanInviteRequests(user_id, status), callback, null, true));
	}

	/// <summary>
	/// Acts on another user by id. No clan_id is sent, so the form carries only the viewer, the
	/// user and the decision.
	/// </summary>
	private Dictionary<string, object> _SetClanInviteRequests(long user_id, bool status) {
		Dictionary<string, object> post_data = new Dictionary<string, object> (7);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "set_clan_invite_request");
		post_data.Add ("user_id", user_id);
		// The bool goes over the wire as 1 for true and 0 for false.
		post_data.Add ("status", (status ? 1 : 0));
		return post_data;
	}

	public void GetClanAchievement(CallbackJsonAll callback, string field, int clan_id = 0) {
		// Wraps the single field into a one-element array and reuses the multi-field builder, so a
		// null field still passes the empty check as an array of length 1.
		ClanConfig.CreateCoroutine (JsonData (this._GetClanAchievements(clan_id, new string[]{field}), callback, null, true));
	}

	public void GetClanAchievement(CallbackJsonData callback, string field, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanAchievements(clan_id, new string[]{field}), callback, null, true));
	}

	public void GetClanAchievement(CallbackJsonText callback, string field, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanAchievements(clan_id, new string[]{field}), callback, null, true));
	}

	public void GetClanAchievements(CallbackJsonAll callback, string[] fields, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanAchievements(clan_id, fields), callback, null, true));
	}

	public void GetClanAchievements(CallbackJsonData callback, string[] fields, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanAchievements(clan_id, fields), callback, null, true));
	}

	public void GetClanAchievements(CallbackJsonText callback, string[] fields, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanAchievements(clan_id, fields), callback, null, true));
	}

	/// <summary>
	/// Same empty check as _GetClansTop, and the same clan_id defaulting as _GetClanUsers.
	/// </summary>
	private Dictionary<string, object> _GetClanAchievements(int clan_id, string[] fields) {
		if (fields == null || fields.Length == 0)
			throw new System.NullReferenceException ("'fields' can not be empty!");

		Dictionary<string, object> post_data = new Dictionary<string, object> (7);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "get_clan_achievements");
		post_data.Add ("clan_id", (clan_id == 0 ? this.clan_id : clan_id));
		post_data.Add ("fields", fields);
		return post_data;
	}

	public void SetClanAchievement(CallbackJsonAll callback, string field, int value, int clan_id = 0) {
		
		// clan_id is passed through unchanged. Any defaulting to the own clan happens in the
		// builder.
		var _temp_after_clan_id = clan_id;
		var _temp = new Dictionary<string, object> (1);
		// A one-entry dictionary lets the single-field form reuse the multi-field builder. A null
		// field makes Dictionary.Add throw here, in the caller.
		_temp.Add (field, value);
		
		ClanConfig.CreateCoroutine (JsonData (
			this._SetClanAchievements (
				_temp_after_clan_id, _temp
			), 
			callback, null, true));
	}

	public void SetClanAchievement(CallbackJsonData callback, string field, int value, int clan_id = 0) {
		
		var _temp_after_clan_id = clan_id;
		var _temp = new Dictionary<string, object> (1);
		_temp.Add (field, value);
		
		ClanConfig.CreateCoroutine (JsonData (
			this._SetClanAchievements (
				_temp_after_clan_id, _temp
			), 
			callback, null, true));
	}

	public void SetClanAchievement(CallbackJsonText callback, string field, int value, int clan_id = 0) {
		
		var _temp_after_clan_id = clan_id;
		var _temp = new Dictionary<string, object> (1);
		_temp.Add (field, value);
		
		ClanConfig.CreateCoroutine (JsonData (
			this._SetClanAchievements (
				_temp_after_clan_id, _temp
				), 
			callback, null, true));
	}

	public void SetClanAchievements(CallbackJsonAll callback, Dictionary< string, object > fields, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._SetClanAchievements(clan_id, fields), callback, null, true));
	}

	public void SetClanAchievements(CallbackJsonData callback, Dictionary< string, object > fields, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._SetClanAchievements(clan_id, fields), callback, null, true));
	}

	public void SetClanAchievements(CallbackJsonText callback, Dictionary< string, object > fields, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._SetClanAchievements(clan_id, fields), callback, null, true));
	}

	/// <summary>
	/// Sends the same cmd as _AddClanAchievements. The two forms differ only by the is_add entry,
	/// which this builder leaves out.
	/// </summary>
	private Dictionary<string, object> _SetClanAchievements(int clan_id, Dictionary< string, object > fields) {
		if (fields == null || fields.Count == 0)
			throw new System.NullReferenceException ("'fields' can not be empty!");

		Dictionary<string, object> post_data = new Dictionary<string, object> (7);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "set_clan_achievements");
		post_data.Add ("clan_id", (clan_id == 0 ? this.clan_id : clan_id));
		post_data.Add ("fields", fields);
		return post_data;
	}

	public void AddClanAchievement(CallbackJsonAll callback, string field, int value, int clan_id = 0) {
		
		var _temp_after_clan_id = clan_id;
		var _temp = new Dictionary<string, object> (1);
		// Same one-entry packing as SetClanAchievement, but routed to the additive builder.
		_temp.Add (field, value);
		
		ClanConfig.CreateCoroutine (JsonData (
			this._AddClanAchievements (
				_temp_after_clan_id, _temp
				), 
			callback, null, true));
	}

	public void AddClanAchievement(CallbackJsonData callback, string field, int value, int clan_id = 0) {
		
		var _temp_after_clan_id = clan_id;
		var _temp = new Dictionary<string, object> (1);
		_temp.Add (field, value);
		
		ClanConfig.CreateCoroutine (JsonData (
			this._AddClanAchievements (
				_temp_after_clan_id, _temp
				), 
			callback, null, true));
	}

	public void AddClanAchievement(CallbackJsonText callback, string field, int value, int clan_id = 0) {
		
		var _temp_after_clan_id = clan_id;
		var _temp = new Dictionary<string, object> (1);
		_temp.Add (field, value);
		
		ClanConfig.CreateCoroutine (JsonData (
			this._AddClanAchievements (
				_temp_after_clan_id, _temp
				), 
			callback, null, true));
	}

	public void AddClanAchievements(CallbackJsonAll callback, Dictionary< string, object > fields, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._AddClanAchievements(clan_id, fields), callback, null, true));
	}

	public void AddClanAchievements(CallbackJsonData callback, Dictionary< string, object > fields, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._AddClanAchievements(clan_id, fields), callback, null, true));
	}

	public void AddClanAchievements(CallbackJsonText callback, Dictionary< string, object > fields, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._AddClanAchievements(clan_id, fields), callback, null, true));
	}

	/// <summary>
	/// Throws NullReferenceException on a null or empty map before building. clan_id 0 falls back
	/// to the cached id.
	/// </summary>
	private Dictionary<string, object> _AddClanAchievements(int clan_id, Dictionary< string, object > fields) {
		if (fields == null || fields.Count == 0)
			throw new System.NullReferenceException ("'fields' can not be empty!");

		Dictionary<string, object> post_data = new Dictionary<string, object> (8);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "set_clan_achievements");
		post_data.Add ("clan_id", (clan_id == 0 ? this.clan_id : clan_id));
		post_data.Add ("fields", fields);
		// This flag is the only thing in the form that tells this request apart from the set form.
		post_data.Add ("is_add", 1);
		return post_data;
	}

	/// <summary>
	/// Pending increments queued by AddClanAchievementsAsync, keyed by clan id and then field name.
	/// It stays null until the first queued increment, which also starts the flush loop.
	/// </summary>
	private Dictionary<int, Dictionary<string, int>> achievements;

	/// <summary>
	/// Queues an increment without sending anything. The clan key is resolved now, so a call made
	/// before the own id is known files the increment under 0. Repeated fields add up: ("kills",2)
	/// then ("kills",5) for clan 9 leaves {9:{kills:7}} until the next flush.
	/// </summary>
	public void AddClanAchievementsAsync(string field, int value, int clan_id = 0) {
		if (this.achievements == null) {
			this.achievements = new Dictionary<int, Dictionary<string, int>>();
			ClanConfig.CreateCoroutine(this.AchievementsUpdate());
		}

		Dictionary<string, int> _achiev = null;
		clan_id = (clan_id == 0 ? this.clan_id : clan_id);
		// The first increment for a clan creates its field map. Later ones either add a new field
		// or sum into the existing value.
		if (! this.achievements.TryGetValue(clan_id, out _achiev)) {
			_achiev = new Dictionary<string, int>(1);
			_achiev.Add(field, value);
			this.achievements.Add(clan_id, _achiev);
		}
		else {
			if (! _achiev.ContainsKey(field))
				_achiev.Add(field, value);
			else
				_achiev[field] += value;
		}
	}

	/// <summary>
	/// Builds one add_clan_achievements_async request covering every queued clan. ToDictionary
	/// copies only the outer map, so the caller's Clear afterwards does not empty this payload. The
	/// inner field maps are still the same objects.
	/// </summary>
	private void _AddClanAchievementsAsync(Dictionary<int, Dictionary<string, int>> achiv) {
		var _temp = achiv.ToDictionary(entry => entry.Key,  entry => entry.Value);
		// Entries under key 0 were queued before the own clan id was known. If the current id is
		// nonzero and already has entries, each key-0 field is summed into them:
		// {0:{kills:3},42:{kills:4}} becomes {42:{kills:7}}. Otherwise the key-0 map is assigned
		// under this.clan_id, and key 0 is then removed.
		if (_temp.ContainsKey(0)) {
			if (this.clan_id != 0 && _temp.ContainsKey(this.clan_id))
				foreach (KeyValuePair<string, int> f in _temp[0])
					_temp[this.clan_id][f.Key] = (_temp[this.clan_id].ContainsKey(f.Key) ? _temp[this.clan_id][f.Key] : 0) + f.Value;
			else
				_temp[this.clan_id] = _temp[0];
			_temp.Remove(0);
		}

		// No clan_id entry is needed, since each clan's fields are keyed by their own id inside
		// "fields".
		Dictionary<string, object> post_data = new Dictionary<string, object> (6);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "add_clan_achievements_async");
		post_data.Add ("fields", _temp);
		// Uses the callback-less JsonData overload. It does not wait for the start-up reply,
		// parses nothing and only logs a failure.
		ClanConfig.CreateCoroutine (this.JsonData (post_data));
	}

	/// <summary>
	/// Counts one-second ticks since the last flush.
	/// </summary>
	private int cicleUpdate;
	/// <summary>
	/// Started once, on the first queued increment, and loops for as long as the coroutine host
	/// runs it. The counter passes 5 on the sixth tick, so queued increments go out about every six
	/// seconds. A tick with an empty queue only resets the counter.
	/// </summary>
	private IEnumerator AchievementsUpdate() {
		while(true) {
			yield return new WaitForSeconds(1f);

			if (++this.cicleUpdate > 5) {
				if (this.achievements.Count != 0) {
					this._AddClanAchievementsAsync(this.achievements);
					// Cleared right after the map is handed over, so increments queued later form
					// the next batch.
					this.achievements.Clear();
				}
				this.cicleUpdate = 0;
			}
		}
	}

	public void GetClanInfo(CallbackJsonAll callback, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanInfo(clan_id), callback, null, true));
	}

	public void GetClanInfo(CallbackJsonData callback, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanInfo(clan_id), callback, null, true));
	}

	public void GetClanInfo(CallbackJsonText callback, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._GetClanInfo(clan_id), callback, null, true));
	}

	private Dictionary<string, object> _GetClanInfo(int clan_id) {
		Dictionary<string, object> post_data = new Dictionary<string, object> (6);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "get_clan_info");
		// Same clan_id defaulting as _GetClanUsers: 0 asks for the viewer's own clan.
		post_data.Add ("clan_id", (clan_id == 0 ? this.clan_id : clan_id));
		return post_data;
	}

	public void SetClanInfo(CallbackJsonAll callback, string field, object value, int clan_id = 0) {

		var _temp_after_clan_id = clan_id;
		var _temp = new Dictionary<string, object> (1);
		// value is an object, so any type can be put in the form; it is passed on as is.
		_temp.Add (field, value);

		ClanConfig.CreateCoroutine (JsonData (
			this._SetClanInfo (
				_temp_after_clan_id, _temp
			), 
			callback, null, true));
	}

	public void SetClanInfo(CallbackJsonData callback, string field, object value, int clan_id = 0) {

		var _temp_after_clan_id = clan_id;
		var _temp = new Dictionary<string, object> (1);
		_temp.Add (field, value);
		
		ClanConfig.CreateCoroutine (JsonData (
			this._SetClanInfo (
				_temp_after_clan_id, _temp
			), 
			callback, null, true));
	}

	public void SetClanInfo(CallbackJsonText callback, string field, object value, int clan_id = 0) {

		var _temp_after_clan_id = clan_id;
		var _temp = new Dictionary<string, object> (1);
		_temp.Add (field, value);
		
		ClanConfig.CreateCoroutine (JsonData (
			this._SetClanInfo (
				_temp_after_clan_id, _temp
			), 
			callback, null, true));
	}

	public void SetClanInfo(CallbackJsonAll callback, Dictionary< string, object > fields, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._SetClanInfo(clan_id, fields), callback, null, true));
	}

	public void SetClanInfo(CallbackJsonData callback, Dictionary< string, object > fields, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._SetClanInfo(clan_id, fields), callback, null, true));
	}

	public void SetClanInfo(CallbackJsonText callback, Dictionary< string, object > fields, int clan_id = 0) {
		ClanConfig.CreateCoroutine (JsonData (this._SetClanInfo(clan_id, fields), callback, null, true));
	}

	private Dictionary<string, object> _SetClanInfo(int clan_id, Dictionary< string, object > fields) {
		// Throws NullReferenceException on a null or empty map, before any request is started.
		if (fields == null || fields.Count == 0)
			throw new System.NullReferenceException ("'fields' can not be empty!");

		Dictionary<string, object> post_data = new Dictionary<string, object> (7);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "set_clan_info");
		post_data.Add ("clan_id", (clan_id == 0 ? this.clan_id : clan_id));
		post_data.Add ("fields", fields);
		return post_data;
	}

	public void InviteClanUser(CallbackJsonAll callback, long user_id) {
		ClanConfig.CreateCoroutine (JsonData (this._InviteClanUser(user_id), callback, null, true));
	}

	public void InviteClanUser(CallbackJsonData callback, long user_id) {
		ClanConfig.CreateCoroutine (JsonData (this._InviteClanUser(user_id), callback, null, true));
	}

	public void InviteClanUser(CallbackJsonText callback, long user_id) {
		ClanConfig.CreateCoroutine (JsonData (this._InviteClanUser(user_id), callback, null, true));
	}

	/// <summary>
	/// Targets a user id only; the clan is not named in the form.
	/// </summary>
	private Dictionary<string, object> _InviteClanUser(long user_id) {
		Dictionary<string, object> post_data = new Dictionary<string, object> (6);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "invite_clan_user");
		post_data.Add ("user_id", user_id);
		return post_data;
	}

	public void RemoveClanUser(CallbackJsonAll callback, long user_id) {
		ClanConfig.CreateCoroutine (JsonData (this._RemoveClanUser(user_id), callback, null, true));
	}

	public void RemoveClanUser(CallbackJsonData callback, long user_id) {
		ClanConfig.CreateCoroutine (JsonData (this._RemoveClanUser(user_id), callback, null, true));
	}

	public void RemoveClanUser(CallbackJsonText callback, long user_id) {
		ClanConfig.CreateCoroutine (JsonData (this._RemoveClanUser(user_id), callback, null, true));
	}

	private Dictionary<string, object> _RemoveClanUser(long user_id) {
		Dictionary<string, object> post_data = new Dictionary<string, object> (6);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "remove_clan_user");
		post_data.Add ("user_id", user_id);
		return post_data;
	}

	public void SetClanUserRole(CallbackJsonAll callback, long user_id, int role) {
		ClanConfig.CreateCoroutine (JsonData (this._SetClanUserRole(user_id, role), callback, null, true));
	}

	public void SetClanUserRole(CallbackJsonData callback, long user_id, int role) {
		ClanConfig.CreateCoroutine (JsonData (this._SetClanUserRole(user_id, role), callback, null, true));
	}

	public void SetClanUserRole(CallbackJsonText callback, long user_id, int role) {
		ClanConfig.CreateCoroutine (JsonData (this._SetClanUserRole(user_id, role), callback, null, true));
	}

	private Dictionary<string, object> _SetClanUserRole(long user_id, int role) {
		Dictionary<string, object> post_data = new Dictionary<string, object> (7);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "set_clan_user_role");
		post_data.Add ("user_id", user_id);
		// The role number is sent under "clan_role" with no check on its range.
		post_data.Add ("clan_role", role);
		return post_data;
	}

	public void GetMeInviteRequest(CallbackJsonAll callback) {
		ClanConfig.CreateCoroutine (JsonData (this._GetMeInviteRequest(), callback, null, true));
	}

	public void GetMeInviteRequest(CallbackJsonData callback) {
		ClanConfig.CreateCoroutine (JsonData (this._GetMeInviteRequest(), callback, null, true));
	}

	public void GetMeInviteRequest(CallbackJsonText callback) {
		ClanConfig.CreateCoroutine (JsonData (this._GetMeInviteRequest(), callback, null, true));
	}

	private Dictionary<string, object> _GetMeInviteRequest() {
		Dictionary<string, object> post_data = new Dictionary<string, object> (5);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "get_me_invite_request");
		return post_data;
	}

	public void CreateMeInviteRequest(CallbackJsonAll callback, int clan_id) {
		ClanConfig.CreateCoroutine (JsonData (this._CreateMeInviteRequest(clan_id), callback, null, true));
	}

	public void CreateMeInviteRequest(CallbackJsonData callback, int clan_id) {
		ClanConfig.CreateCoroutine (JsonData (this._CreateMeInviteRequest(clan_id), callback, null, true));
	}

	public void CreateMeInviteRequest(CallbackJsonText callback, int clan_id) {
		ClanConfig.CreateCoroutine (JsonData (this._CreateMeInviteRequest(clan_id), callback, null, true));
	}

	/// <summary>
	/// Takes clan_id literally: unlike the other builders, 0 is not swapped for the cached id here.
	/// JsonData may still patch a 0 if the start-up reply is pending when the request runs.
	/// </summary>
	private Dictionary<string, object> _CreateMeInviteRequest(int clan_id) {
		Dictionary<string, object> post_data = new Dictionary<string, object> (5);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "create_me_invite_request");
		post_data.Add ("clan_id", clan_id);
		return post_data;
	}

	public void RemoveMeInviteRequest(CallbackJsonAll callback) {
		ClanConfig.CreateCoroutine (JsonData (this._RemoveMeInviteRequest(), callback, null, true));
	}

	public void RemoveMeInviteRequest(CallbackJsonData callback) {
		ClanConfig.CreateCoroutine (JsonData (this._RemoveMeInviteRequest(), callback, null, true));
	}

	public void RemoveMeInviteRequest(CallbackJsonText callback) {
		ClanConfig.CreateCoroutine (JsonData (this._RemoveMeInviteRequest(), callback, null, true));
	}

	private Dictionary<string, object> _RemoveMeInviteRequest() {
		Dictionary<string, object> post_data = new Dictionary<string, object> (5);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "remove_me_invite_request");
		return post_data;
	}

	public void CreateMeClan(CallbackJsonAll callback, string clan_name) {
		// Passes UpdateCreateMeClan as the local callback. It runs before the user callback, so
		// the cache is already updated when the user sees the reply.
		ClanConfig.CreateCoroutine (JsonData (this._CreateMeClan(clan_name), callback, this.UpdateCreateMeClan, true));
	}

	public void CreateMeClan(CallbackJsonData callback, string clan_name) {
		ClanConfig.CreateCoroutine (JsonData (this._CreateMeClan(clan_name), callback, this.UpdateCreateMeClan, true));
	}

	public void CreateMeClan(CallbackJsonText callback, string clan_name) {
		ClanConfig.CreateCoroutine (JsonData (this._CreateMeClan(clan_name), callback, this.UpdateCreateMeClan, true));
	}

	private Dictionary<string, object> _CreateMeClan(string clan_name) {
		Dictionary<string, object> post_data = new Dictionary<string, object> (6);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "create_me_clan");
		post_data.Add ("clan_name", clan_name);
		return post_data;
	}

	/// <summary>
	/// Reads the new id from the "clan_id" key rather than "id", and marks the viewer as owner. Any
	/// non-null response is taken as success.
	/// </summary>
	private void UpdateCreateMeClan(JsonData data) {
		if (data != null && data.response != null) {
			this.clan_id = System.Convert.ToInt32(data.response.row["clan_id"]);
			this.owner_id = this.viewer_id;
		}
	}

	public void RemoveMeClan(CallbackJsonAll callback) {
		ClanConfig.CreateCoroutine (JsonData (this._RemoveMeClan(), callback, this.UpdateRemoveMeClan, true));
	}

	public void RemoveMeClan(CallbackJsonData callback) {
		ClanConfig.CreateCoroutine (JsonData (this._RemoveMeClan(), callback, this.UpdateRemoveMeClan, true));
	}

	public void RemoveMeClan(CallbackJsonText callback) {
		ClanConfig.CreateCoroutine (JsonData (this._RemoveMeClan(), callback, this.UpdateRemoveMeClan, true));
	}

	private Dictionary<string, object> _RemoveMeClan() {
		Dictionary<string, object> post_data = new Dictionary<string, object> (6);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "remove_me_clan");
		return post_data;
	}

	/// <summary>
	/// Clears both cached ids on any non-null response, so later calls with clan_id 0 then send 0.
	/// </summary>
	private void UpdateRemoveMeClan(JsonData data) {
		if (data != null && data.response != null) {
			this.clan_id = 0;
			this.owner_id = 0;
		}
	}

	public void GetMeClanInfo(CallbackJsonAll callback) {
		// Unlike the constructor's request, this one waits on the flag. It refreshes the cache
		// through UpdateMeClanInfo, which leaves wait_clan_id alone.
		ClanConfig.CreateCoroutine (JsonData (this._GetMeClanInfo(), callback, this.UpdateMeClanInfo, true));
	}

	public void GetMeClanInfo(CallbackJsonData callback) {
		ClanConfig.CreateCoroutine (JsonData (this._GetMeClanInfo(), callback, this.UpdateMeClanInfo, true));
	}

	public void GetMeClanInfo(CallbackJsonText callback) {
		ClanConfig.CreateCoroutine (JsonData (this._GetMeClanInfo(), callback, this.UpdateMeClanInfo, true));
	}

	private Dictionary<string, object> _GetMeClanInfo() {
		Dictionary<string, object> post_data = new Dictionary<string, object> (5);
		post_data.Add ("social", this.social.ToString());
		post_data.Add ("viewer_id", this.viewer_id);
		post_data.Add ("cmd", "get_me_clan_info");
		return post_data;
	}

	private void UpdateMeClanInfo(JsonData data) {
		if (data != null && data.response != null) {
			this.clan_id = System.Convert.ToInt32(data.response.row["id"]);
			this.owner_id = System.Convert.ToInt64(data.response.row["owner_id"]);
		}
	}

	/// <summary>
	/// Core path of every call. The null-callback check runs only when the iterator is first
	/// advanced, not when the public method is called. On a network error both callbacks get null.
	/// Otherwise the text is parsed, a parse failure is logged and yields null, the local callback
	/// runs first, and then the user callback gets the data and the text.
	/// </summary>
	private IEnumerator JsonData(Dictionary<string, object> postData, CallbackJsonAll callback, CallbackJsonData localCallback = null, bool wait = true) {
		if (callback == null)
			throw new System.NullReferenceException ("'callback' can not be empty!");

		// If the flag is already clear, nothing is patched here, because the builders have already
		// used the cached id.
		if (wait && this.wait_clan_id) {
			while (this.wait_clan_id)
				yield return new WaitForSeconds (0.5f);

			if (this.clan_id != 0 && postData.ContainsKey("clan_id")) {
				// The cast expects a boxed int, which is what every builder stores under
				// "clan_id".
				int id = (int)postData["clan_id"];
				if (id == 0)
					postData["clan_id"] = this.clan_id;
			}
		}

		// The request is disposed once the callbacks have returned.
		using (WWW request = ClanUtils.GetWWW (postData)) {
			yield return request;
			
			if (!string.IsNullOrEmpty (request.error)) {
				Debug.LogWarning (request.error);
				if (localCallback != null)
					localCallback.Invoke (null);
				callback.Invoke (null, null);
			} else {
				JsonData data = null;
				try {
					data = JsonReader.Deserialize<JsonData>(request.text);
				}
				catch (System.Exception e) {
					data = null;
					Debug.Log(request.text);
					Debug.LogException(e);
				}
				if (localCallback != null)
					localCallback.Invoke (data);
				// The text is passed only when parsing produced data, so both arguments are null
				// together.
				callback.Invoke (data, (data != null ? request.text : null));
			}
		}
	}

	/// <summary>
	/// Same flow as the overload above, but the user callback receives only the parsed data, which
	/// is null on a network error or parse failure.
	/// </summary>
	private IEnumerator JsonData(Dictionary<string, object> postData, CallbackJsonData callback, CallbackJsonData localCallback = null, bool wait = true) {
		if (callback == null)
			throw new System.NullReferenceException ("'callback' can not be empty!");

		if (wait && this.wait_clan_id) {
			while (this.wait_clan_id)
				yield return new WaitForSeconds (0.5f);
			
			if (this.clan_id != 0 && postData.ContainsKey("clan_id")) {
				int id = (int)postData["clan_id"];
				if (id == 0)
					postData["clan_id"] = this.clan_id;
			}
		}

		using (WWW request = ClanUtils.GetWWW (postData)) {
			yield return request;
			
			if (!string.IsNullOrEmpty (request.error)) {
				Debug.LogWarning (request.error);
				if (localCallback != null)
					localCallback.Invoke (null);
				callback.Invoke (null);
			} else {
				JsonData data = null;
				try {
					data = JsonReader.Deserialize<JsonData>(request.text);
				}
				catch (System.Exception e) {
					data = null;
					Debug.Log(request.text);
					Debug.LogException(e);
				}
				if (localCallback != null)
					localCallback.Invoke (data);
				callback.Invoke (data);
			}
		}
	}

	/// <summary>
	/// Same wait and send as the other overloads. Parsing happens only when a local callback needs
	/// it. The user callback gets the raw text even if it is not valid JSON, or null on a network
	/// error.
	/// </summary>
	private IEnumerator JsonData(Dictionary<string, object> postData, CallbackJsonText callback, CallbackJsonData localCallback = null, bool wait = true) {
		if (callback == null)
			throw new System.NullReferenceException ("'callback' can not be empty!");

		if (wait && this.wait_clan_id) {
			while (this.wait_clan_id)
				yield return new WaitForSeconds (0.5f);
			
			if (this.clan_id != 0 && postData.ContainsKey("clan_id")) {
				int id = (int)postData["clan_id"];
				if (id == 0)
					postData["clan_id"] = this.clan_id;
			}
		}

		using (WWW request = ClanUtils.GetWWW (postData)) {
			yield return request;
			
			if (!string.IsNullOrEmpty (request.error)) {
				Debug.LogWarning (request.error);
				if (localCallback != null)
					localCallback.Invoke (null);
				callback.Invoke (null);
			} else {
				// With no local callback, the reply is never deserialized on this path.
				if (localCallback != null) {
					JsonData data = null;
					try {
						data = JsonReader.Deserialize<JsonData>(request.text);
					}
					catch (System.Exception e) {
						data = null;
						Debug.Log(request.text);
						Debug.LogException(e);
					}
					localCallback.Invoke (data);
				}
				callback.Invoke(request.text);
			}
		}
	}

	/// <summary>
	/// Send-only path used by the achievement batch: no wait on the own clan id, no parsing and no
	/// callback. A failure is only logged as a warning.
	/// </summary>
	private IEnumerator JsonData(Dictionary<string, object> postData) {
		using (WWW request = ClanUtils.GetWWW (postData)) {
			yield return request;
			
			if (!string.IsNullOrEmpty (request.error)) {
				Debug.LogWarning (request.error);
			}
		}
	}
}
