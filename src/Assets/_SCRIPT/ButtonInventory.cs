/*
 * Handles every clickable control of the inventory and admin HUD in one MonoBehaviour. ID_BUTTON
 * picks the behavior: values below 900 are inventory slot indexes, and 900 and above are action,
 * menu and admin buttons. ClickButton is the hub. It first runs the admin and settings buttons
 * without any throttle, then the action buttons behind the _antiLag timer, then slot clicks, which
 * select a slot, fire a double-click action or combine two slots. All inventory state lives in
 * BaseLogic statics (slot ids, slot counts, active slot, combine id), and changes are followed by
 * CheckCountSlots or CheckInventory messages so the BaseInventory view redraws. UseItem,
 * CombineItem, BuyWeapon and the hint methods are helpers reached from ClickButton and OnHover,
 * while Start and Update keep the team, quality and counter labels current.
 */
using UnityEngine;

/// <summary>
/// Each instance is one HUD control, but all instances read and write the same BaseLogic statics. A
/// click on one button can therefore change what a later click on another does. For example, the
/// combine id set by a double-click on one slot decides what a click on a different slot does next.
/// </summary>
public class ButtonInventory : MonoBehaviour
{
	/// <summary>
	/// Chooses this control's behavior in every method. Values below 900 are used directly as
	/// indexes into BaseLogic.PLAYER_SLOT_REAL and PLAYER_SLOT_COUNT_REAL, so they must be valid
	/// slot indexes. Values of 900 and above are only compared against fixed codes.
	/// </summary>
	public int ID_BUTTON;

	/// <summary>
	/// Time of the last mortar assemble or disassemble done by button 907. A new toggle is refused
	/// until 5 seconds have passed since this stamp.
	/// </summary>
	private float mortarTimer;

	/// <summary>
	/// Throttle for buttons 900 and above. ClickButton runs them only when Time.time is greater
	/// than this value plus 0.3 s, then stores the current time here. ActivationItem and
	/// RemoveActivationItem set it to now + 0.3 s, so after an item is used the next gated click
	/// must wait 0.6 s.
	/// </summary>
	private float _antiLag;

	/// <summary>
	/// Object whose UILabel receives the text this button writes (team counts, quality, selected
	/// player name and HP, hints). The hint code also shows and hides this object as a whole.
	/// </summary>
	public GameObject TARGET;

	public UILabel TARGET2;

	/// <summary>
	/// Set after the first accepted click on button 1000, so SaveGame and ExitGameFunc are sent
	/// only once for the lifetime of this instance.
	/// </summary>
	private bool EXIT_GAME;

	/// <summary>
	/// Time of the last single click on a slot. A second click on the same, already active slot
	/// within 0.5 s counts as a double-click. After a double-click fires it is reset to 0, so a
	/// third quick click starts a new pair instead of firing again.
	/// </summary>
	private float doubleClickTimer;

	/// <summary>
	/// Fills the label once when the control starts, for the team buttons 1012/1013 and the quality
	/// button 1009. Update does not refresh these three labels; the 1009 click handler rewrites its
	/// own label.
	/// </summary>
	private void Start()
	{
		// FindObjectsOfType scans the whole scene, so the counts reflect only the heroes present
		// at the moment Start runs.
		HeroBase[] heroes = Object.FindObjectsOfType(typeof(HeroBase)) as HeroBase[];
		switch (ID_BUTTON)
		{
		case 1012:
		{
			int sideCount = 0;
			for (int i = 0; i < heroes.Length; i++)
			{
				if (heroes[i].SIDE == 1)
				{
					sideCount++;
				}
			}
			// The capacity shown is maxPlayers / 2 with integer division, so a room of 9 players
			// shows a limit of 4 per team. PhotonNetwork.room is read here without the null check
			// that Update makes.
			TARGET.GetComponent<UILabel>().text = "Команда А (" + sideCount + "/" + PhotonNetwork.room.maxPlayers / 2 + ")";
			break;
		}
		case 1013:
		{
			int sideCount = 0;
			for (int i = 0; i < heroes.Length; i++)
			{
				if (heroes[i].SIDE == 2)
				{
					sideCount++;
				}
			}
			TARGET.GetComponent<UILabel>().text = "Команда B (" + sideCount + "/" + PhotonNetwork.room.maxPlayers / 2 + ")";
			break;
		}
		case 1009:
		{
			// Maps quality levels 0..5 to the same percentages the 1009 click handler writes (10,
			// 20, 30, 50, 75, 100). Any other level leaves percent at 0, and the label reads 0%.
			int percent = 0;
			int qualityLevel = QualitySettings.GetQualityLevel();
			if (qualityLevel == 0)
			{
				percent = 10;
			}
			else if (qualityLevel == 1)
			{
				percent = 20;
			}
			else if (qualityLevel == 2)
			{
				percent = 30;
			}
			else if (qualityLevel == 3)
			{
				percent = 50;
			}
			else if (qualityLevel == 4)
			{
				percent = 75;
			}
			else if (qualityLevel == 5)
			{
				percent = 100;
			}
			TARGET.GetComponent<UILabel>().text = "Quality: " + percent + "%";
			break;
		}
		}
	}

	/// <summary>
	/// Runs every frame, but only the two counter buttons 996 and 997 do any work here. Each frame
	/// re-scans the scene for heroes.
	/// </summary>
	private void Update()
	{
		if (ID_BUTTON == 996 || ID_BUTTON == 997)
		{
			// Once the local player object exists the counter removes itself. Unity destroys
			// objects at the end of the frame, so the counting below still runs in this frame.
			if (Network.PLAYER != null)
			{
				Object.Destroy(gameObject);
			}
			int armyCount = 0;
			int militiaCount = 0;
			HeroBase[] heroes = Object.FindObjectsOfType(typeof(HeroBase)) as HeroBase[];
			for (int i = 0; i < heroes.Length; i++)
			{
				// Only remote, non-bot heroes are counted. Button 996 counts heroes with SEX 1 and
				// 997 counts SEX 2, and each button fills only its own counter variable.
				if (!heroes[i].isMyHero && !heroes[i].BOT)
				{
					if (ID_BUTTON == 996 && heroes[i].SEX == 1)
					{
						armyCount++;
					}
					else if (ID_BUTTON == 997 && heroes[i].SEX == 2)
					{
						militiaCount++;
					}
				}
			}
			// The label is written only while in a room, because the capacity comes from
			// room.maxPlayers / 2. For example, 12 players gives 6 per side.
			if (PhotonNetwork.room != null)
			{
				if (ID_BUTTON == 996)
				{
					TARGET.GetComponent<UILabel>().text = "Армия: " + armyCount + "/" + PhotonNetwork.room.maxPlayers / 2;
				}
				else if (ID_BUTTON == 997)
				{
					TARGET.GetComponent<UILabel>().text = "Ополчение: " + militiaCount + "/" + PhotonNetwork.room.maxPlayers / 2;
				}
			}
		}
	}

	/// <summary>
	/// Uses up the active slot in one step. RemoveItem is called on the active slot with 100, the
	/// selection is cleared, the inventory view is told to recount and redraw, and the item name
	/// label is blanked. Drops, attachments and magazine loads call this after their effect is
	/// applied.
	/// </summary>
	private void ActivationItem()
	{
		Debug.Log("ActivationItem: " + BaseLogic.PLAYER_ACTIVE_SLOT_REAL);
		// Setting the throttle 0.3 s into the future means the gate in ClickButton stays closed
		// for 0.6 s after an item use. This keeps a quick second click from acting on a slot that
		// is being emptied.
		_antiLag = Time.time + 0.3f;
		BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
		BaseLogic.SetPlayerActiveSlot(-1);
		BaseLogic._inventory2.SendMessage("CheckCountSlots");
		BaseLogic._inventory2.SendMessage("CheckInventory");
		BaseLogic._inventory2.GetComponent<BaseInventory>().NAME.text = string.Empty;
	}

	/// <summary>
	/// Takes count units from the active slot. It clears the selection and the name label only when
	/// the slot's count afterwards is 0 or less, so a partly used stack stays selected for the next
	/// use. For example, if the slot reads 25 after the call it stays active; if it reads 0 the
	/// selection is dropped.
	/// </summary>
	private void RemoveActivationItem(int count)
	{
		_antiLag = Time.time + 0.3f;
		BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, count);
		if (BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] <= 0)
		{
			BaseLogic.SetPlayerActiveSlot(-1);
			BaseLogic._inventory2.GetComponent<BaseInventory>().NAME.text = string.Empty;
		}
		// The recount and redraw run in every case, after the selection decision, so the view
		// shows either the reduced stack or the cleared selection.
		BaseLogic._inventory2.SendMessage("CheckCountSlots");
		BaseLogic._inventory2.SendMessage("CheckInventory");
	}

	/// <summary>
	/// Steps BaseLogic.SELECT_PLAYER back (button 1005) or forward (button 1006) through the heroes
	/// found in the scene, then points the orbit camera at the selected hero. The index runs from 0
	/// to heroes.Length inclusive; index Length matches no hero.
	/// </summary>
	private void CheckPlayers()
	{
		HeroBase[] heroes = Object.FindObjectsOfType(typeof(HeroBase)) as HeroBase[];
		int myId = PhotonNetwork.player.ID;
		if (ID_BUTTON == 1005)
		{
			BaseLogic.SELECT_PLAYER--;
			if (BaseLogic.SELECT_PLAYER < 0)
			{
				// Wrapping below zero lands on heroes.Length, not Length - 1, so going backwards
				// always passes through the extra index first.
				BaseLogic.SELECT_PLAYER = heroes.Length;
			}
		}
		else if (ID_BUTTON == 1006)
		{
			BaseLogic.SELECT_PLAYER++;
			if (BaseLogic.SELECT_PLAYER > heroes.Length)
			{
				BaseLogic.SELECT_PLAYER = 0;
			}
		}
		// ADMIN value 25 may select any other player's hero. Everyone else may select only heroes
		// whose LOCATION_ID equals BaseLogic.LOCATION_ID.
		if (BaseLogic.ADMIN == 25)
		{
			for (int i = 0; i < heroes.Length; i++)
			{
				// The local player's own hero is never chosen. A match writes the owner name and
				// HP to the label, stores the owner name as target_playerID for button 1011, and
				// turns off CameraKick and SmoothMouseLook in favor of MouseOrb.
				if (i == BaseLogic.SELECT_PLAYER && heroes[i].GetComponent<PhotonView>().owner.ID != myId)
				{
					TARGET.GetComponent<UILabel>().text = string.Empty + heroes[i].GetComponent<PhotonView>().owner.name + " / HP: " + heroes[i].hitPointsReal;
					BaseLogic.target_playerID = string.Empty + heroes[i].GetComponent<PhotonView>().owner.name;
					Camera.main.GetComponent<CameraKick>().enabled = false;
					Camera.main.transform.parent.GetComponent<SmoothMouseLook>().enabled = false;
					Camera.main.GetComponent<MouseOrb>().enabled = true;
					Camera.main.GetComponent<MouseOrb>().target = heroes[i].transform;
					// Sets the watched hero's _lodSysTimer 8 seconds in the past, then returns so
					// the fallback below does not run.
					heroes[i].GetComponent<HeroBase>()._lodSysTimer = Time.time - 8f;
					return;
				}
			}
		}
		else
		{
			for (int i = 0; i < heroes.Length; i++)
			{
				if (i == BaseLogic.SELECT_PLAYER && heroes[i].GetComponent<PhotonView>().owner.ID != myId && BaseLogic.LOCATION_ID == heroes[i].GetComponent<HeroBase>().LOCATION_ID)
				{
					TARGET.GetComponent<UILabel>().text = string.Empty + heroes[i].GetComponent<PhotonView>().owner.name + " / HP: " + heroes[i].hitPointsReal;
					BaseLogic.target_playerID = string.Empty + heroes[i].GetComponent<PhotonView>().owner.name;
					Camera.main.GetComponent<CameraKick>().enabled = false;
					Camera.main.transform.parent.GetComponent<SmoothMouseLook>().enabled = false;
					Camera.main.GetComponent<MouseOrb>().enabled = true;
					Camera.main.GetComponent<MouseOrb>().target = heroes[i].transform;
					heroes[i].GetComponent<HeroBase>()._lodSysTimer = Time.time - 8f;
					return;
				}
			}
		}
		// Reached when the current index matched no usable hero. The method checks whether any
		// eligible hero exists and, if so, calls itself again, which moves the index one more step
		// the same way. Example: heroes [me, A], forward click lands on 0 (me), the recursion
		// moves to 1 and shows A. When no other eligible hero is present, hasOthers stays false
		// and the recursion stops.
		bool hasOthers = false;
		if (BaseLogic.ADMIN == 25)
		{
			for (int i = 0; i < heroes.Length; i++)
			{
				if (heroes[i].GetComponent<PhotonView>().owner.ID != myId)
				{
					hasOthers = true;
					break;
				}
			}
		}
		else
		{
			for (int i = 0; i < heroes.Length; i++)
			{
				if (heroes[i].GetComponent<PhotonView>().owner.ID != myId && BaseLogic.LOCATION_ID == heroes[i].GetComponent<HeroBase>().LOCATION_ID)
				{
					hasOthers = true;
					break;
				}
			}
		}
		if (hasOthers)
		{
			CheckPlayers();
		}
	}

	/// <summary>
	/// Entry point for clicks on this control. The order matters. An open map swallows the click.
	/// Next comes the admin and settings chain, which has no throttle. Then buttons 900 and above
	/// run behind the _antiLag gate. Finally, slot handling for IDs below 900 runs outside the
	/// gate.
	/// </summary>
	public void ClickButton()
	{
		// While the game map is shown, any click on any button only closes the map and does
		// nothing else.
		if (BaseLogic._inventory2.GetComponent<BaseInventory>()._gameMap.active)
		{
			BaseLogic._inventory2.SendMessage("HideMap");
			return;
		}
		if (ID_BUTTON == 1003)
		{
			// The admin view opens only when the linked label's text equals the literal
			// ADMIN_CODE. Otherwise the whole method returns here.
			if (TARGET.GetComponent<UILabel>().text != "ADMIN_CODE")
			{
				return;
			}
			// RECON is set and the player's weapon is hidden before the camera switch. Button 1004
			// reverses both, so these three buttons must stay in step.
			BaseLogic.RECON = true;
			BaseLogic._playerWeapon.SetActive(false);
			// The GUI root is looked up by its exact object name on each click. Buttons 1004 and
			// 1010 use the same name to switch back to the base panel.
			GameObject gui = GameObject.Find("!!!FPS Gui");
			gui.SendMessage("ShowAdminPanel");
			Object[] heroObjects = Object.FindObjectsOfType(typeof(HeroBase));
			if (heroObjects.Length == 0)
			{
				Debug.Log("#HeroBase is not in Scene!");
				return;
			}
			// Only the first HeroBase found is used: the loop breaks after aiming the orbit camera
			// at it and setting _HeroOsmotr. The admin then moves between heroes with 1005/1006.
			foreach (HeroBase heroBase in heroObjects)
			{
				Debug.Log("#Find HeroBase Component!" + heroBase.name);
				Camera.main.GetComponent<CameraKick>().enabled = false;
				// SmoothMouseLook sits on the camera's parent, which may be missing, so both are
				// checked before it is disabled.
				if (Camera.main.transform.parent && Camera.main.transform.parent.GetComponent<SmoothMouseLook>())
				{
					Camera.main.transform.parent.GetComponent<SmoothMouseLook>().enabled = false;
				}
				Camera.main.GetComponent<MouseOrb>().enabled = true;
				Camera.main.GetComponent<MouseOrb>().target = heroBase.transform;
				Camera.main.GetComponent<MouseOrb>()._HeroOsmotr = true;
				break;
			}
		}
		else if (ID_BUTTON == 1011)
		{
			// Builds a profile address from one of three fixed social-network prefixes, chosen by
			// BaseLogic.game_mode, plus target_playerID (filled by CheckPlayers). It passes the
			// address to the host page's OpenVKURL function through Application.ExternalCall. Any
			// other mode passes an empty string.
			string profileUrl = string.Empty;
			if (BaseLogic.game_mode == "vk.com")
			{
				profileUrl = "http://vk.com/id" + BaseLogic.target_playerID;
			}
			else if (BaseLogic.game_mode == "fb.com")
			{
				profileUrl = "http://facebook.com/" + BaseLogic.target_playerID;
			}
			else if (BaseLogic.game_mode == "ok.ru")
			{
				profileUrl = "http://www.odnoklassniki.ru/profile/" + BaseLogic.target_playerID;
			}
			Application.ExternalCall("OpenVKURL", string.Empty + profileUrl);
		}
		else if (ID_BUTTON == 1004)
		{
			// Leaves the admin view. When the local player sits in a vehicle, the vehicle restores
			// its own camera through SetCameraView. Otherwise the weapon, CameraKick and
			// SmoothMouseLook are re-enabled and MouseOrb is switched off.
			if (Network.PLAYER && Network.PLAYER.GetComponent<HeroBase>().VEHICLE)
			{
				Network.PLAYER.GetComponent<HeroBase>().VEHICLE.SendMessage("SetCameraView", true);
			}
			else
			{
				BaseLogic._playerWeapon.SetActive(true);
				Camera.main.GetComponent<CameraKick>().enabled = true;
				if (Camera.main.transform.parent)
				{
					Camera.main.transform.parent.GetComponent<SmoothMouseLook>().enabled = true;
				}
				Camera.main.GetComponent<MouseOrb>()._HeroOsmotr = false;
				Camera.main.GetComponent<MouseOrb>().enabled = false;
			}
			GameObject gui = GameObject.Find("!!!FPS Gui");
			gui.SendMessage("ShowBasePanel");
			BaseLogic.RECON = false;
		}
		else if (ID_BUTTON == 1010)
		{
			// Respawn button. It restores the first-person camera and weapon, sends AllRespawn and
			// then Bt2Respawn to the local player when one exists, and finally hides itself.
			BaseLogic._playerWeapon.SetActive(true);
			GameObject gui = GameObject.Find("!!!FPS Gui");
			gui.SendMessage("ShowBasePanel");
			Camera.main.GetComponent<CameraKick>().enabled = true;
			Camera.main.transform.parent.GetComponent<SmoothMouseLook>().enabled = true;
			Camera.main.GetComponent<MouseOrb>().enabled = false;
			if (Network.PLAYER)
			{
				Network.PLAYER.SendMessage("AllRespawn");
				Network.PLAYER.SendMessage("Bt2Respawn");
			}
			gameObject.SetActive(false);
		}
		else if (ID_BUTTON == 1005 || ID_BUTTON == 1006)
		{
			CheckPlayers();
		}
		else if (ID_BUTTON == 1007)
		{
			// Kill, like Ban below, fires only while the K (or B) key is held during the click.
			// The target is the owner ID of whatever MouseOrb is following, and the RPC goes to
			// all clients through the local player's PhotonView.
			if (Camera.main.GetComponent<MouseOrb>().target && Input.GetKey(KeyCode.K))
			{
				Network.PLAYER.GetComponent<PhotonView>().RPC("Kill", PhotonTargets.All, Camera.main.GetComponent<MouseOrb>().target.GetComponent<PhotonView>().owner.ID);
			}
		}
		else if (ID_BUTTON == 1008)
		{
			if (Camera.main.GetComponent<MouseOrb>().target && Input.GetKey(KeyCode.B))
			{
				Network.PLAYER.GetComponent<PhotonView>().RPC("Ban", PhotonTargets.All, Camera.main.GetComponent<MouseOrb>().target.GetComponent<PhotonView>().owner.ID);
			}
		}
		else if (ID_BUTTON == 1015)
		{
			// Cheater needs no key. The button hides itself after sending, so it cannot be pressed
			// again until the control is reactivated.
			if (Camera.main.GetComponent<MouseOrb>().target)
			{
				Network.PLAYER.GetComponent<PhotonView>().RPC("Cheater", PhotonTargets.All, Camera.main.GetComponent<MouseOrb>().target.GetComponent<PhotonView>().owner.ID);
				gameObject.SetActive(false);
			}
		}
		else if (ID_BUTTON == 1012)
		{
			// Joining side 1 re-counts heroes with SIDE 1 at click time. The test is <=, so with
			// maxPlayers 10 (half 5) the join goes ahead while 5 or fewer are on that side. After
			// SetSide the player object is respawned.
			Object[] heroObjects = Object.FindObjectsOfType(typeof(HeroBase));
			int sideCount = 0;
			foreach (HeroBase heroBase in heroObjects)
			{
				if (heroBase.SIDE == 1)
				{
					sideCount++;
				}
			}
			if (sideCount <= PhotonNetwork.room.maxPlayers / 2)
			{
				BaseLogic.SetSide(1);
				BaseLogic._player.SendMessage("RespawnPlayer");
			}
		}
		else if (ID_BUTTON == 1013)
		{
			// Same check and respawn for side 2.
			Object[] heroObjects = Object.FindObjectsOfType(typeof(HeroBase));
			int sideCount = 0;
			foreach (HeroBase heroBase in heroObjects)
			{
				if (heroBase.SIDE == 2)
				{
					sideCount++;
				}
			}
			if (sideCount <= PhotonNetwork.room.maxPlayers / 2)
			{
				BaseLogic.SetSide(2);
				BaseLogic._player.SendMessage("RespawnPlayer");
			}
		}
		else if (ID_BUTTON == 1009)
		{
			// Each click raises quality by one level and sets the matching post effects, terrain
			// tree settings and label. Level 5, or any unlisted level, wraps to 0 with FastBloom
			// and AmplifyColorEffect switched off. Example: at level 2 a click enables FastBloom,
			// sets level 3, shows 50% and allows up to 20 full-detail trees.
			int qualityLevel = QualitySettings.GetQualityLevel();
			if (qualityLevel == 0)
			{
				QualitySettings.SetQualityLevel(1);
				TARGET.GetComponent<UILabel>().text = "Quality: 20%";
				if (Terrain.activeTerrain)
				{
					Terrain.activeTerrain.treeBillboardDistance = 80f;
					Terrain.activeTerrain.treeMaximumFullLODCount = 8;
				}
			}
			else if (qualityLevel == 1)
			{
				Camera.main.GetComponent<AmplifyColorEffect>().enabled = true;
				QualitySettings.SetQualityLevel(2);
				TARGET.GetComponent<UILabel>().text = "Quality: 30%";
				if (Terrain.activeTerrain)
				{
					Terrain.activeTerrain.treeBillboardDistance = 80f;
					Terrain.activeTerrain.treeMaximumFullLODCount = 10;
				}
			}
			else if (qualityLevel == 2)
			{
				Camera.main.GetComponent<FastBloom>().enabled = true;
				QualitySettings.SetQualityLevel(3);
				TARGET.GetComponent<UILabel>().text = "Quality: 50%";
				if (Terrain.activeTerrain)
				{
					Terrain.activeTerrain.treeBillboardDistance = 80f;
					Terrain.activeTerrain.treeMaximumFullLODCount = 20;
				}
			}
			else if (qualityLevel == 3)
			{
				QualitySettings.SetQualityLevel(4);
				TARGET.GetComponent<UILabel>().text = "Quality: 75%";
				if (Terrain.activeTerrain)
				{
					Terrain.activeTerrain.treeBillboardDistance = 80f;
					Terrain.activeTerrain.treeMaximumFullLODCount = 25;
				}
			}
			else if (qualityLevel == 4)
			{
				QualitySettings.SetQualityLevel(5);
				TARGET.GetComponent<UILabel>().text = "Quality: 100%";
				if (Terrain.activeTerrain)
				{
					Terrain.activeTerrain.treeBillboardDistance = 80f;
					Terrain.activeTerrain.treeMaximumFullLODCount = 30;
				}
			}
			else
			{
				Camera.main.GetComponent<FastBloom>().enabled = false;
				Camera.main.GetComponent<AmplifyColorEffect>().enabled = false;
				QualitySettings.SetQualityLevel(0);
				// The wrap to level 0 formats the localized Video string with 10 instead of
				// writing the fixed Quality text used by the other steps.
				TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Video"), 10);
				if (Terrain.activeTerrain)
				{
					Terrain.activeTerrain.treeBillboardDistance = 40f;
					Terrain.activeTerrain.treeMaximumFullLODCount = 5;
				}
			}
		}
		// Gate for buttons 900 and above. It passes only when more than 0.3 s have gone by since
		// _antiLag, and it stamps the time on every pass, even when no branch below matches (for
		// example after a team or quality click).
		if (Time.time > _antiLag + 0.3f)
		{
			_antiLag = Time.time;
			// Button 900 enters or cancels combine mode for the active slot through CombineItem.
			if (ID_BUTTON == 900)
			{
				CombineItem();
				return;
			}
			if (ID_BUTTON == 1000)
			{
				if (!EXIT_GAME)
				{
					BaseLogic._player.SendMessage("SaveGame");
					BaseLogic._player.SendMessage("ExitGameFunc");
					EXIT_GAME = true;
				}
				return;
			}
			if (ID_BUTTON == 1001)
			{
				// At quality 4 or 5, fullscreen is toggled with SetResolution: native resolution
				// fullscreen when windowed, otherwise a fixed 760 x 665 window. Lower levels only
				// flip Screen.fullScreen.
				int currentLevel = QualitySettings.GetQualityLevel();
				if (currentLevel >= 4)
				{
					if (!Screen.fullScreen)
					{
						Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
					}
					else
					{
						Screen.SetResolution(760, 665, false);
					}
				}
				else
				{
					Screen.fullScreen = !Screen.fullScreen;
				}
				return;
			}
			if (ID_BUTTON == 1002)
			{
				// Sends ApplyDamage with 200 to the player object, but only while
				// FPSPlayer.hitPointsReal is above 0.
				if (FPSPlayer.hitPointsReal > 0)
				{
					BaseLogic._player.SendMessage("ApplyDamage", 200);
				}
				return;
			}
			if (ID_BUTTON == 901)
			{
				// Dropping is refused while the player is dead or in combine mode. It also needs
				// an active slot holding a positive item id and an existing local network player.
				if (BaseLogic.PLAYER_DEATH || BaseLogic.INVENTORY_COMBINED != -1)
				{
					return;
				}
				if (BaseLogic.PLAYER_ACTIVE_SLOT_REAL >= 0 && BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] > 0 && Network.PLAYER)
				{
					// Dropping item 65 first sets BaseLogic.RADIO to 0, the same state the item 65
					// toggle in UseItem switches to when turning off.
					if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 65)
					{
						BaseLogic.RADIO = 0;
					}
					else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 56)
					{
						// Item 56 goes to the first AnimalAI within 4 units of the camera instead
						// of being dropped. isMyDog rises by 1 up to a cap of 2, the stack is used
						// up, and the method returns without the CreateItem RPC.
						AnimalAI[] animals = Object.FindObjectsOfType(typeof(AnimalAI)) as AnimalAI[];
						foreach (AnimalAI animalAI in animals)
						{
							float distance = Vector3.Distance(Camera.main.transform.position, animalAI.transform.position);
							if (distance < 4f)
							{
								if (animalAI.isMyDog < 2)
								{
									animalAI.isMyDog++;
								}
								ActivationItem();
								return;
							}
						}
					}
					// The drop is sent to all clients as a Vector2 of (item id, count), then
					// ActivationItem removes the stack locally.
					Network.PLAYER.GetComponent<PhotonView>().RPC("CreateItem", PhotonTargets.All, new Vector2(BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL], BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]));
					ActivationItem();
				}
				return;
			}
			if (ID_BUTTON == 905)
			{
				// Unloads the weapon in hands. This is skipped while the player object's
				// Ironsights reports reloading or while meleeSwingDelay is not zero.
				if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands)
				{
					Ironsights ironsights = BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().playerObj.GetComponent<Ironsights>();
					if (!ironsights.reloading && !(BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().meleeSwingDelay != 0f))
					{
						// The weapon named P_PP91 has its mesh animation forced back to Idle
						// before unloading.
						if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.name == "P_PP91")
						{
							BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().weaponMesh.GetComponent<Animation>().Play("Idle", PlayMode.StopAll);
						}
						// With the weapon's MAGAZINE present and enabled, the remaining rounds
						// return to the inventory as an item of magazine_id, the weapon is set to
						// 0 and MAGAZINE is disabled. Without it, rounds return only when more
						// than 0 remain, and MAGAZINE is left alone.
						if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MAGAZINE && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MAGAZINE.enabled)
						{
							BaseLogic.AddItem(BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().magazine_id, BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsLeftReal);
							BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().SetBulletsLeft(0);
							AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
							if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MAGAZINE)
							{
								BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MAGAZINE.enabled = false;
							}
						}
						else if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsLeftReal > 0)
						{
							BaseLogic.AddItem(BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().magazine_id, BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsLeftReal);
							BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().SetBulletsLeft(0);
							AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						}
					}
				}
				return;
			}
			if (ID_BUTTON == 906)
			{
				// Removes attachments; this is blocked in combine mode and for the weapon named
				// R_TRG. _weaponMod1 records fitted parts: 0 none, 1 MOD, 2 MOD_SIL, 3 both. Each
				// removal steps it down: MOD takes 1 to 0 or 3 to 2, MOD_SIL takes 2 to 0 or 3 to
				// 1.
				if (BaseLogic.INVENTORY_COMBINED != -1)
				{
					return;
				}
				if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands && BaseLogic._weaponMod1 != 0 && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.name != "R_TRG")
				{
					// Order of preference, one part per click. First, a MOD with a positive
					// modflash_id returns as that item. Next, MOD_SIL returns as mod2_id when that
					// is positive. Otherwise MOD returns as mod_id. Example: state 3, modflash_id
					// 0, mod2_id positive: the silencer part is removed and the state becomes 1.
					if ((BaseLogic._weaponMod1 == 1 || BaseLogic._weaponMod1 == 3) && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().modflash_id > 0)
					{
						BaseLogic.AddItem(BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().modflash_id, 100);
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_ACTIVE = false;
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD.SetActive(false);
						if (BaseLogic._weaponMod1 == 1)
						{
							BaseLogic._weaponMod1 = 0;
						}
						else
						{
							BaseLogic._weaponMod1 = 2;
						}
					}
					else if ((BaseLogic._weaponMod1 == 2 || BaseLogic._weaponMod1 == 3) && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().mod2_id > 0)
					{
						BaseLogic.AddItem(BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().mod2_id, 100);
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_SIL_ACTIVE = false;
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_SIL.SetActive(false);
						if (BaseLogic._weaponMod1 == 2)
						{
							BaseLogic._weaponMod1 = 0;
						}
						else
						{
							BaseLogic._weaponMod1 = 1;
						}
					}
					else if (BaseLogic._weaponMod1 == 1 || BaseLogic._weaponMod1 == 3)
					{
						BaseLogic.AddItem(BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().mod_id, 100);
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_ACTIVE = false;
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD.SetActive(false);
						if (BaseLogic._weaponMod1 == 1)
						{
							BaseLogic._weaponMod1 = 0;
						}
						else
						{
							BaseLogic._weaponMod1 = 2;
						}
					}
					// The sound and the SetWeapons sync run whenever the outer condition held,
					// even if none of the three branches matched. The Quaternion carries (slot 1,
					// slot 2, mod state, slot 3) to the other clients.
					AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, BaseLogic._mainCamera.transform.position, 0.75f);
					if (Network.PLAYER)
					{
						Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetWeapons", PhotonTargets.Others, new Quaternion(BaseLogic._weaponSlot1_real, BaseLogic._weaponSlot2_real, BaseLogic._weaponMod1, BaseLogic._weaponSlot3_real));
					}
				}
				return;
			}
			if (ID_BUTTON == 907)
			{
				// Mortar toggle; allowed only once 5 seconds have passed since the previous
				// assemble or disassemble.
				if (!(Time.time > mortarTimer + 5f))
				{
					return;
				}
				// Sitting in a MortarSystem vehicle that is not a vehicleGun means disassemble.
				// _backpack becomes 15, the player exits through ExitCar2, and the other clients
				// delete the mortar found by its object name.
				if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>() && !Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>().vehicleGun)
				{
					BaseLogic._backpack = 15;
					string mortarName = Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name;
					Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>().ExitCar2();
					Network.PLAYER.GetComponent<PhotonView>().RPC("MortarDelete", PhotonTargets.Others, mortarName);
					BaseLogic._player.SendMessage("HideInventory");
				}
				else
				{
					// Otherwise a mortar is spawned from Resources 0.85 units above the player
					// with the player's rotation. Its name holds the Photon player ID and
					// Random.Range(0, 5000), that is 0 to 4999. The same name is sent to the
					// others so every client refers to one object, and this button then hides
					// itself.
					BaseLogic._backpack = 0;
					GameObject mortar = (GameObject)Object.Instantiate(Resources.Load("_STATIC_GUN_MORTAR"));
					mortar.transform.position = new Vector3(Network.PLAYER.transform.position.x, Network.PLAYER.transform.position.y + 0.85f, Network.PLAYER.transform.position.z);
					mortar.transform.rotation = Network.PLAYER.transform.rotation;
					mortar.name = "_MORTAR_" + PhotonNetwork.player.ID + "_" + Random.Range(0, 5000);
					gameObject.SetActive(false);
					Network.PLAYER.GetComponent<PhotonView>().RPC("MortarCreate", PhotonTargets.Others, mortar.name);
					BaseLogic._player.SendMessage("HideInventory");
				}
				// The cooldown stamp is written for both assemble and disassemble.
				mortarTimer = Time.time;
			}
			else if (ID_BUTTON == 903 && BaseLogic.PLAYER_ACTIVE_SLOT_REAL >= 0)
			{
				// Unloads the active magazine item. Its whole count moves into a loose item (12
				// and 82 to 24, 86 to 23, 14 and 68 to 26, and so on), the count is removed from
				// the slot, and the magazine id is re-added with count 0. Example: item 12 holding
				// 18 leads to AddItem(24, 18), RemoveActivationItem(18), AddItem(12, 0).
				int itemId = BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
				// An empty stack has nothing to unload, so the click ends here with no sound.
				if (BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] <= 0)
				{
					return;
				}
				if (itemId == 12 || itemId == 82)
				{
					BaseLogic.AddItem(24, BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					RemoveActivationItem(BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					BaseLogic.AddItem(itemId, 0);
				}
				else if (itemId == 86)
				{
					BaseLogic.AddItem(23, BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					RemoveActivationItem(BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					BaseLogic.AddItem(itemId, 0);
				}
				else if (itemId == 14 || itemId == 68)
				{
					BaseLogic.AddItem(26, BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					RemoveActivationItem(BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					BaseLogic.AddItem(itemId, 0);
				}
				else if (itemId == 15 || itemId == 85 || itemId == 96 || itemId == 112)
				{
					BaseLogic.AddItem(25, BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					RemoveActivationItem(BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					BaseLogic.AddItem(itemId, 0);
				}
				else if (itemId == 40 || itemId == 69 || itemId == 109)
				{
					BaseLogic.AddItem(37, BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					RemoveActivationItem(BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					BaseLogic.AddItem(itemId, 0);
				}
				else if (itemId == 41 || itemId == 110)
				{
					BaseLogic.AddItem(42, BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					RemoveActivationItem(BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					BaseLogic.AddItem(itemId, 0);
				}
				else if (itemId == 74)
				{
					BaseLogic.AddItem(75, BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					RemoveActivationItem(BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					BaseLogic.AddItem(itemId, 0);
				}
				else if (itemId == 83)
				{
					BaseLogic.AddItem(16, BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					RemoveActivationItem(BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					BaseLogic.AddItem(itemId, 0);
				}
				else if (itemId == 92 || itemId == 94 || itemId == 95 || itemId == 13)
				{
					BaseLogic.AddItem(93, BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					RemoveActivationItem(BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					BaseLogic.AddItem(itemId, 0);
				}
				else
				{
					// Ids outside the table return without the reload sound.
					return;
				}
				AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 1f);
			}
			else if (ID_BUTTON == 902)
			{
				// Button 902 applies the active item through UseItem.
				UseItem();
			}
			else if (ID_BUTTON == 999)
			{
				// Closing the shop clears inBuyZone before hiding the inventory, so later slot
				// clicks take the normal item path instead of the buy path.
				BaseLogic.inBuyZone = false;
				BaseLogic._player.SendMessage("HideInventory");
			}
			else if (ID_BUTTON == 1100)
			{
				// Buttons 1100 and 1101 cycle BaseInventory.WEAPONS_PACK through 0, 1 and 2 with
				// wrap-around (1100 takes 0 to 2, 1101 takes 2 to 0), then redraw directly through
				// CheckInventory.
				if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPONS_PACK > 0)
				{
					BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPONS_PACK--;
				}
				else if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPONS_PACK == 0)
				{
					BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPONS_PACK = 2;
				}
				BaseLogic._inventory2.GetComponent<BaseInventory>().CheckInventory();
			}
			else if (ID_BUTTON == 1101)
			{
				if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPONS_PACK < 2)
				{
					BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPONS_PACK++;
				}
				else if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPONS_PACK == 2)
				{
					BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPONS_PACK = 0;
				}
				BaseLogic._inventory2.GetComponent<BaseInventory>().CheckInventory();
			}
		}
		// Slot clicks are handled even when the throttle above refused, because this block sits
		// outside the gate. ID_BUTTON is the clicked slot index from here on.
		if (ID_BUTTON < 900)
		{
			// Combine mode: INVENTORY_COMBINED holds the item id chosen through CombineItem, the
			// active slot is its source, and the clicked slot is the second ingredient. Every
			// successful rule ends with CombineComplete and returns.
			if (BaseLogic.INVENTORY_COMBINED != -1)
			{
				// Merges two stacks of the same id. This is allowed when the clicked slot holds
				// the combined id, the slots differ and the sum is at most 100. Both slots are
				// emptied and one stack with the sum is added. Example: 40 and 50 become one stack
				// of 90; 60 and 50 fall through to the rules below.
				if (BaseLogic.INVENTORY_COMBINED == 16 || BaseLogic.INVENTORY_COMBINED == 22 || BaseLogic.INVENTORY_COMBINED == 23 || BaseLogic.INVENTORY_COMBINED == 24 || BaseLogic.INVENTORY_COMBINED == 25 || BaseLogic.INVENTORY_COMBINED == 26 || BaseLogic.INVENTORY_COMBINED == 37 || BaseLogic.INVENTORY_COMBINED == 42 || BaseLogic.INVENTORY_COMBINED == 75 || BaseLogic.INVENTORY_COMBINED == 93)
				{
					int activeCount = BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
					int targetCount = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == BaseLogic.INVENTORY_COMBINED && activeCount + targetCount <= 100)
					{
						if (BaseLogic.PLAYER_ACTIVE_SLOT_REAL != ID_BUTTON)
						{
							AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
							BaseLogic.RemoveItem(ID_BUTTON, 100);
							BaseLogic.AddItem(BaseLogic.INVENTORY_COMBINED, activeCount + targetCount);
							CombineComplete();
							return;
						}
					}
				}
				// Refill rules top up the clicked item from the source to a capacity fixed per
				// item; here 13 fills to 30 and 86 to 45. missing = capacity - current. A source
				// with at least missing loses that much and the item returns full; otherwise the
				// source is emptied and the item returns with current + source. Example: 13 with
				// 12, source 50: 18 taken, 13 returns with 30.
				if (BaseLogic.INVENTORY_COMBINED == 23)
				{
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 13 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 30)
					{
						int missing = 30 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						// The clicked slot is cleared first (RemoveItem called with 990) and the
						// topped-up item is then re-created through AddItem, not edited in place.
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 30);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
					// Same refill for item 86 with capacity 45. Example: 86 with 40 and source 3:
					// missing 5 is more than 3, so the source is emptied and 86 returns with 43.
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 86 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 45)
					{
						int missing = 45 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 45);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
				}
				// Source 24 fills item 12 up to 30 and item 82 up to 20.
				if (BaseLogic.INVENTORY_COMBINED == 24)
				{
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 12 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 30)
					{
						int missing = 30 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 30);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 82 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 20)
					{
						int missing = 20 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 20);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
				}
				// Source 93 fills item 92 up to 15 and items 94, 95 and 13 up to 30.
				if (BaseLogic.INVENTORY_COMBINED == 93)
				{
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 92 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 15)
					{
						int missing = 15 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 15);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
					if ((BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 94 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 95 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 13) && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 30)
					{
						int missing = 30 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 30);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
				}
				// Source 37 fills items 40 and 109 up to 10 and item 69 up to 100.
				if (BaseLogic.INVENTORY_COMBINED == 37)
				{
					if ((BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 40 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 109) && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 10)
					{
						int missing = 10 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 10);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 69 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 100)
					{
						int missing = 100 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 100);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
				}
				// Source 25 fills items 15, 112 and 96 up to 20 and item 85 up to 5. Example: 85
				// with 2 and source 50: 3 are taken and 85 returns with 5.
				if (BaseLogic.INVENTORY_COMBINED == 25)
				{
					if ((BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 15 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 112 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 96) && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 20)
					{
						int missing = 20 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 20);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 85 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 5)
					{
						int missing = 5 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 5);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
				}
				// Source 16 tops up item 83 to 10, and the next rule lets source 75 top up item 74
				// to 10.
				if (BaseLogic.INVENTORY_COMBINED == 16 && BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 83 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 10)
				{
					int missing = 10 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
					int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
					int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
					AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
					BaseLogic.RemoveItem(ID_BUTTON, 990);
					if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
					{
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
						BaseLogic.AddItem(itemId, 10);
					}
					else
					{
						int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
						BaseLogic.AddItem(itemId, total);
					}
					CombineComplete();
					return;
				}
				if (BaseLogic.INVENTORY_COMBINED == 75 && BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 74 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 10)
				{
					int missing = 10 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
					int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
					int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
					AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
					BaseLogic.RemoveItem(ID_BUTTON, 990);
					if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
					{
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
						BaseLogic.AddItem(itemId, 10);
					}
					else
					{
						int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
						BaseLogic.AddItem(itemId, total);
					}
					CombineComplete();
					return;
				}
				// Source 26 fills item 14 up to 15 and item 68 up to 7.
				if (BaseLogic.INVENTORY_COMBINED == 26)
				{
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 14 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 15)
					{
						int missing = 15 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 15);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 68 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 7)
					{
						int missing = 7 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 7);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
				}
				// Source 42 fills item 41 up to 20 and item 110 up to 64. The else-if chain of
				// recipes below hangs off this if, so those recipes are tried only when the
				// combined id is not 42. A 42 that matches neither refill goes straight to the
				// beep.
				if (BaseLogic.INVENTORY_COMBINED == 42)
				{
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 41 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 20)
					{
						int missing = 20 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 20);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 110 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 64)
					{
						int missing = 64 - BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int current = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						int itemId = BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON];
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 990);
						if (missing <= BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL])
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, missing);
							BaseLogic.AddItem(itemId, 64);
						}
						else
						{
							int total = current + BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 990);
							BaseLogic.AddItem(itemId, total);
						}
						CombineComplete();
						return;
					}
				}
				else if (BaseLogic.INVENTORY_COMBINED == 35 || BaseLogic.INVENTORY_COMBINED == 77)
				{
					// Sources 35 and 77 on item 33: the target is used up, the source loses 50
					// (35) or 10 (77), and item 34 is added at 100.
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 33)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().BENZIN, Camera.main.transform.position, 1.25f);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						if (BaseLogic.INVENTORY_COMBINED == 35)
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 50);
						}
						else if (BaseLogic.INVENTORY_COMBINED == 77)
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 10);
						}
						BaseLogic.AddItem(34, 100);
						CombineComplete();
						return;
					}
					// On item 39 the source loses 30 (35) or 5 (77), the target is removed and 39
					// is re-added at 100. This branch clears the selection itself and shows Ok!
					// instead of calling CombineComplete, so CheckCountSlots is not sent.
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 39)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().BENZIN, Camera.main.transform.position, 0.85f);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						if (BaseLogic.INVENTORY_COMBINED == 35)
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 30);
						}
						else if (BaseLogic.INVENTORY_COMBINED == 77)
						{
							BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 5);
						}
						BaseLogic.AddItem(39, 100);
						BaseLogic.SetPlayerActiveSlot(-1);
						BaseLogic.INVENTORY_COMBINED = -1;
						BaseLogic._inventory2.SendMessage("CheckInventory");
						BaseLogic._inventory2.GetComponent<BaseInventory>().NAME.text = "Ok!";
						return;
					}
					// Source 35 into a partly filled 77: both stacks are removed and 77 comes back
					// with target + source / 6 (integer division), capped at 100. Example: target
					// 40, source 60 gives 40 + 10 = 50; target 95, source 60 gives 100.
					if (BaseLogic.INVENTORY_COMBINED == 35 && BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 77 && BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON] < 100)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().BENZIN, Camera.main.transform.position, 0.85f);
						int activeCount = BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
						int targetCount = BaseLogic.PLAYER_SLOT_COUNT_REAL[ID_BUTTON];
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						if (targetCount + activeCount / 6 < 100)
						{
							BaseLogic.AddItem(77, targetCount + activeCount / 6);
						}
						else
						{
							BaseLogic.AddItem(77, 100);
						}
						CombineComplete();
						return;
					}
				}
				else if (BaseLogic.INVENTORY_COMBINED == 32)
				{
					// Source 32 with 38 or 50: the target loses 50, the source is removed at 100,
					// and 30 or 31 is added at 100.
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 38)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().BENZIN, Camera.main.transform.position, 0.85f);
						BaseLogic.RemoveItem(ID_BUTTON, 50);
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
						BaseLogic.AddItem(30, 100);
						CombineComplete();
						return;
					}
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 50)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().BENZIN, Camera.main.transform.position, 0.85f);
						BaseLogic.RemoveItem(ID_BUTTON, 50);
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
						BaseLogic.AddItem(31, 100);
						CombineComplete();
						return;
					}
				}
				else if (BaseLogic.INVENTORY_COMBINED == 63)
				{
					// Source 63 with 64 or 66 gives 65 or 67. Source 48 with 45 gives 46, and
					// source 43 with 46 gives 47. Each of these removes both slots at 100.
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 64)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.85f);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
						BaseLogic.AddItem(65, 100);
						CombineComplete();
						return;
					}
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 66)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.85f);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
						BaseLogic.AddItem(67, 100);
						CombineComplete();
						return;
					}
				}
				else if (BaseLogic.INVENTORY_COMBINED == 36)
				{
					// Source 36 on item 67 works only when the weapon in hands has modflash_id 67.
					// The target is removed, 35 is taken from the source and combine mode is
					// closed. If MOD was not already active, it is switched on, _weaponMod1
					// becomes 1 and SetWeapons is synced.
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 67 && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().modflash_id == 67)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.85f);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 35);
						CombineComplete();
						if (!BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_ACTIVE)
						{
							BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_ACTIVE = true;
							BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD.SetActive(true);
							BaseLogic._weaponMod1 = 1;
							AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
							if (Network.PLAYER)
							{
								Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetWeapons", PhotonTargets.Others, new Quaternion(BaseLogic._weaponSlot1_real, BaseLogic._weaponSlot2_real, BaseLogic._weaponMod1, BaseLogic._weaponSlot3_real));
							}
						}
						return;
					}
					// Source 36 on item 6 removes the target, takes 20 from the source and adds 6
					// at 100 with the GAS sound.
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 6)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().GAS, Camera.main.transform.position, 0.85f);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 20);
						BaseLogic.AddItem(6, 100);
						CombineComplete();
						return;
					}
				}
				else if (BaseLogic.INVENTORY_COMBINED == 48)
				{
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 45)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.85f);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
						BaseLogic.AddItem(46, 100);
						CombineComplete();
						return;
					}
				}
				else if (BaseLogic.INVENTORY_COMBINED == 43)
				{
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 46)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.85f);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
						BaseLogic.AddItem(47, 100);
						CombineComplete();
						return;
					}
				}
				else if (BaseLogic.INVENTORY_COMBINED == 6 || BaseLogic.INVENTORY_COMBINED == 39)
				{
					// Sources 6 and 39 need 11 or more units, because each rule below takes 10.
					if (BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] < 11)
					{
						return;
					}
					// With item 34, or item 47 outside GAME_MODE 4, the target is used up, 10
					// units are taken from the source, and a CreateWeapon RPC with 5000 (or 5001)
					// goes to all clients. The count read just before that removal decides whether
					// item 39 is re-added with count 0.
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 34)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().ZAJIGALKA, Camera.main.transform.position, 1f);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						int fuelLeft = BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 10);
						if (fuelLeft <= 10)
						{
							BaseLogic.AddItem(39, 0);
						}
						CombineComplete();
						if (Network.PLAYER)
						{
							Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2(5000f, 0f));
						}
						return;
					}
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 47 && BaseLogic.GAME_MODE != 4)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().ZAJIGALKA, Camera.main.transform.position, 1f);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						int fuelLeft = BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 10);
						if (fuelLeft <= 10)
						{
							BaseLogic.AddItem(39, 0);
						}
						CombineComplete();
						if (Network.PLAYER)
						{
							Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2(5001f, 0f));
						}
						return;
					}
				}
				else if (BaseLogic.INVENTORY_COMBINED == 3 || BaseLogic.INVENTORY_COMBINED == 27 || BaseLogic.INVENTORY_COMBINED == 78)
				{
					// Sources 3, 27 and 78 open item 2 into item 18 and item 7 into item 19 with a
					// random count. Random.Range with ints leaves out the maximum, so source 3
					// gives 90 to 98, 27 gives 50 to 79 and 78 gives 40 to 69. The source stack is
					// not reduced.
					int minAmount = 45;
					int maxAmount = 75;
					if (BaseLogic.INVENTORY_COMBINED == 3)
					{
						minAmount = 90;
						maxAmount = 99;
					}
					else if (BaseLogic.INVENTORY_COMBINED == 27)
					{
						minAmount = 50;
						maxAmount = 80;
					}
					else if (BaseLogic.INVENTORY_COMBINED == 78)
					{
						minAmount = 40;
						maxAmount = 70;
					}
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 2)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().CANOPEN, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						BaseLogic.AddItem(18, Random.Range(minAmount, maxAmount));
						CombineComplete();
						return;
					}
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 7)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().CANOPEN, Camera.main.transform.position, 0.75f);
						BaseLogic.RemoveItem(ID_BUTTON, 100);
						BaseLogic.AddItem(19, Random.Range(minAmount, maxAmount));
						CombineComplete();
						return;
					}
				}
				// No rule matched: a beep plays, the selection is dropped and combine mode ends,
				// with a redraw but no CheckCountSlots.
				AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().BEEP, Camera.main.transform.position, 1f);
				BaseLogic.SetPlayerActiveSlot(-1);
				BaseLogic.INVENTORY_COMBINED = -1;
				BaseLogic._inventory2.SendMessage("CheckInventory");
			}
			else if (BaseLogic.inBuyZone)
			{
				// In a buy zone, slots stand for shop entries. A double-click on the active entry
				// within 0.5 s buys it; any other click selects the entry and restarts the timer.
				if (ID_BUTTON == BaseLogic.PLAYER_ACTIVE_SLOT_REAL && Time.time < doubleClickTimer + 0.5f)
				{
					BuyWeapon();
				}
				else
				{
					doubleClickTimer = Time.time;
					BaseLogic.SetPlayerActiveSlot(ID_BUTTON);
					BaseLogic._inventory2.SendMessage("CheckInventory");
				}
			}
			else if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] > 0)
			{
				// A double-click on the active, non-empty slot dispatches by item id. A single
				// click only selects the slot and records the time.
				if (ID_BUTTON == BaseLogic.PLAYER_ACTIVE_SLOT_REAL && Time.time < doubleClickTimer + 0.5f)
				{
					// These ids enter combine mode. Item 39 does so only when weapon slot 1 is not
					// 32; with 32 it falls through to UseItem, which has a 39 branch for that
					// weapon.
					if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 3 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 23 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 24 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 25 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 26 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 75 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 93 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 6 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 32 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 35 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 36 || (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 39 && BaseLogic._weaponSlot1_real != 32) || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 43 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 48 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 63 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 36)
					{
						CombineItem();
					}
					else if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 27 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 76 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 77 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 78)
					{
						if (BaseLogic._player.GetComponent<FPSPlayer>().INCAR)
						{
							UseItem();
						}
						else
						{
							CombineItem();
						}
					}
					else if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 16 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 22 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 37 || BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 42)
					{
						// Loose ammo loads straight into the weapon in slot 1 when the ammo fits
						// that weapon and the clip is not full. 16 fits slots 3 and 13, 22 fits 2,
						// 42 fits 14 and 37 fits 10. In every other case the item enters combine
						// mode so it can refill a magazine. The weapons object is found by its
						// exact name.
						GameObject weaponsObject = GameObject.Find("!!!FPS Weapons");
						WeaponBehavior weapon = weaponsObject.GetComponent<PlayerWeapons>().weaponOrder[BaseLogic._weaponSlot1_real].GetComponent<WeaponBehavior>();
						if ((BaseLogic._weaponSlot1_real == 3 || BaseLogic._weaponSlot1_real == 13) && BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 16 && weapon.bulletsLeftReal < weapon.bulletsPerClipReal)
						{
							UseItem();
						}
						else if (BaseLogic._weaponSlot1_real == 2 && BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 22 && weapon.bulletsLeftReal < weapon.bulletsPerClipReal)
						{
							UseItem();
						}
						else if (BaseLogic._weaponSlot1_real == 14 && BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 42 && weapon.bulletsLeftReal < weapon.bulletsPerClipReal)
						{
							UseItem();
						}
						else if (BaseLogic._weaponSlot1_real == 10 && BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] == 37 && weapon.bulletsLeftReal < weapon.bulletsPerClipReal)
						{
							UseItem();
						}
						else
						{
							CombineItem();
						}
					}
					else
					{
						UseItem();
					}
					doubleClickTimer = 0f;
				}
				else
				{
					doubleClickTimer = Time.time;
					BaseLogic.SetPlayerActiveSlot(ID_BUTTON);
					BaseLogic._inventory2.SendMessage("CheckCountSlots");
					BaseLogic._inventory2.SendMessage("CheckInventory");
				}
			}
			else
			{
				// Clicking an empty slot outside the shop clears the selection and redraws.
				BaseLogic.SetPlayerActiveSlot(-1);
				BaseLogic._inventory2.SendMessage("CheckCountSlots");
				BaseLogic._inventory2.SendMessage("CheckInventory");
			}
		}
	}

	/// <summary>
	/// Adds the starting ammo for the weapon type of the active shop entry
	/// (BaseInventory.WEAPON_SLOT). The checks are separate ifs keyed on that type. For example,
	/// type 4 gives three stacks of item 12 at 30 plus 90 of item 24.
	/// </summary>
	private void BuyAmmo()
	{
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 2)
		{
			BaseLogic.AddItem(22, 50);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 4)
		{
			BaseLogic.AddItem(12, 30);
			BaseLogic.AddItem(12, 30);
			BaseLogic.AddItem(12, 30);
			BaseLogic.AddItem(24, 90);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 5 || BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 23 || BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 25)
		{
			BaseLogic.AddItem(13, 30);
			BaseLogic.AddItem(13, 30);
			BaseLogic.AddItem(13, 30);
			BaseLogic.AddItem(23, 90);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 6)
		{
			BaseLogic.AddItem(15, 20);
			BaseLogic.AddItem(15, 20);
			BaseLogic.AddItem(15, 20);
			BaseLogic.AddItem(25, 80);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 8)
		{
			BaseLogic.AddItem(14, 15);
			BaseLogic.AddItem(14, 15);
			BaseLogic.AddItem(14, 15);
			BaseLogic.AddItem(26, 45);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 10)
		{
			BaseLogic.AddItem(37, 50);
			BaseLogic.AddItem(54, 100);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 11)
		{
			BaseLogic.AddItem(40, 10);
			BaseLogic.AddItem(40, 10);
			BaseLogic.AddItem(40, 10);
			BaseLogic.AddItem(37, 50);
			BaseLogic.AddItem(58, 100);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 16)
		{
			BaseLogic.AddItem(69, 100);
			BaseLogic.AddItem(69, 100);
			BaseLogic.AddItem(69, 100);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 17)
		{
			BaseLogic.AddItem(74, 10);
			BaseLogic.AddItem(74, 10);
			BaseLogic.AddItem(74, 10);
			BaseLogic.AddItem(75, 50);
			BaseLogic.AddItem(58, 100);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 18)
		{
			BaseLogic.AddItem(82, 30);
			BaseLogic.AddItem(82, 30);
			BaseLogic.AddItem(82, 30);
			BaseLogic.AddItem(24, 90);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 19)
		{
			BaseLogic.AddItem(83, 10);
			BaseLogic.AddItem(83, 10);
			BaseLogic.AddItem(83, 10);
			BaseLogic.AddItem(16, 50);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 20)
		{
			BaseLogic.AddItem(85, 5);
			BaseLogic.AddItem(85, 5);
			BaseLogic.AddItem(85, 5);
			BaseLogic.AddItem(25, 50);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 21)
		{
			BaseLogic.AddItem(86, 45);
			BaseLogic.AddItem(86, 45);
			BaseLogic.AddItem(86, 45);
			BaseLogic.AddItem(23, 90);
			BaseLogic.AddItem(23, 90);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 24)
		{
			BaseLogic.AddItem(92, 15);
			BaseLogic.AddItem(92, 15);
			BaseLogic.AddItem(92, 15);
			BaseLogic.AddItem(93, 90);
			BaseLogic.AddItem(54, 100);
		}
		if (BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 28)
		{
			BaseLogic.AddItem(96, 20);
			BaseLogic.AddItem(96, 20);
			BaseLogic.AddItem(96, 20);
			BaseLogic.AddItem(25, 80);
			BaseLogic.AddItem(97, 100);
		}
	}

	/// <summary>
	/// Buys into weapon slot 1 if it is empty. Otherwise it buys into slot 2 if that is empty and
	/// the weapon differs from slot 1. With both slots filled nothing is charged or added. Money
	/// becomes PLAYER_MONEY minus WEAPON_PRICE for the entry's type, followed by CheckWeapons, a
	/// till sound and BuyAmmo. The view is redrawn in every case.
	/// </summary>
	private void BuyWeapon()
	{
		if (BaseLogic._weaponSlot1_real == 0)
		{
			BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY - BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_PRICE[BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]]);
			BaseLogic.SetWeaponSlot1(BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
			BaseLogic.CheckWeapons();
			AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<BaseLogic>().KASSA, transform.position);
			BuyAmmo();
		}
		else if (BaseLogic._weaponSlot2_real == 0 && BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] != BaseLogic._weaponSlot1_real)
		{
			BaseLogic.SetMoney(BaseLogic.PLAYER_MONEY - BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_PRICE[BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]]);
			BaseLogic.SetWeaponSlot2(BaseLogic._inventory2.GetComponent<BaseInventory>().WEAPON_SLOT[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
			BaseLogic.CheckWeapons();
			AudioSource.PlayClipAtPoint(BaseLogic._player.GetComponent<BaseLogic>().KASSA, transform.position);
			BuyAmmo();
		}
		BaseLogic._inventory2.SendMessage("CheckInventory");
	}

	/// <summary>
	/// Hints are suppressed in combine mode so the Select_item prompt stays visible. Action buttons
	/// write a fixed or localized text to TARGET. Slot buttons instead store their index in
	/// PLAYER_ACTIVE_HINT and leave the text to CheckInventory.
	/// </summary>
	private void ShowHint(int buttonID)
	{
		if (BaseLogic.INVENTORY_COMBINED != -1)
		{
			return;
		}
		if (ID_BUTTON == 901)
		{
			TARGET.SetActive(true);
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Drop_selected_item"));
		}
		else if (ID_BUTTON == 907)
		{
			// The mortar hint picks its assemble or disassemble text with the same vehicle test as
			// button 907, without 907's vehicleGun check.
			if (Network.PLAYER && Network.PLAYER.GetComponent<HeroBase>().VEHICLE && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>())
			{
				TARGET.SetActive(true);
				TARGET.GetComponent<UILabel>().text = "Advice:\nРазобрать миномет";
			}
			else
			{
				TARGET.SetActive(true);
				TARGET.GetComponent<UILabel>().text = "Advice:\nСобрать миномет";
			}
		}
		else if (ID_BUTTON == 903)
		{
			TARGET.SetActive(true);
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Unload_selected_magazine"));
		}
		else if (ID_BUTTON == 906)
		{
			TARGET.SetActive(true);
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Remove_scope"));
		}
		else if (ID_BUTTON == 905)
		{
			TARGET.SetActive(true);
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Unload_active_weapon"));
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[ID_BUTTON] > 0)
		{
			TARGET.SetActive(true);
			BaseLogic.PLAYER_ACTIVE_HINT = ID_BUTTON;
			BaseLogic._inventory2.SendMessage("CheckInventory");
		}
		else if (BaseLogic.inBuyZone)
		{
			TARGET.SetActive(true);
			BaseLogic.PLAYER_ACTIVE_HINT = ID_BUTTON;
			BaseLogic._inventory2.SendMessage("CheckInventory");
		}
	}

	/// <summary>
	/// Leaves TARGET visible in combine mode, matching ShowHint's early return.
	/// </summary>
	private void HideHint()
	{
		if (BaseLogic.INVENTORY_COMBINED == -1)
		{
			TARGET.SetActive(false);
		}
	}

	/// <summary>
	/// Hover enter shows the hint and hover exit hides it. Only slots 0 to 23 and action buttons
	/// 901, 903, 905, 906 and 907 react.
	/// </summary>
	private void OnHover(bool isOver)
	{
		if ((ID_BUTTON >= 0 && ID_BUTTON <= 23) || ID_BUTTON == 901 || ID_BUTTON == 903 || ID_BUTTON == 907 || ID_BUTTON == 906 || ID_BUTTON == 905)
		{
			if (isOver)
			{
				ShowHint(ID_BUTTON);
			}
			else
			{
				HideHint();
			}
		}
	}

	/// <summary>
	/// Shared ending for successful combines: it clears the selection and the combine id, then
	/// recounts and redraws.
	/// </summary>
	private void CombineComplete()
	{
		BaseLogic.SetPlayerActiveSlot(-1);
		BaseLogic.INVENTORY_COMBINED = -1;
		BaseLogic._inventory2.SendMessage("CheckCountSlots");
		BaseLogic._inventory2.SendMessage("CheckInventory");
	}

	/// <summary>
	/// Toggles combine mode. With nothing combined, it stores the active slot's item id in
	/// INVENTORY_COMBINED and asks for a second item. When already combining, it cancels and clears
	/// the selection. Without an active slot only the recount runs.
	/// </summary>
	private void CombineItem()
	{
		BaseLogic._inventory2.SendMessage("CheckCountSlots");
		if (BaseLogic.PLAYER_ACTIVE_SLOT_REAL != -1)
		{
			if (BaseLogic.INVENTORY_COMBINED == -1)
			{
				BaseLogic._inventory2.GetComponent<BaseInventory>().NAME.text = Localization.instance.Get("Select_item");
				BaseLogic.INVENTORY_COMBINED = BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
			}
			else
			{
				BaseLogic.INVENTORY_COMBINED = -1;
				BaseLogic.SetPlayerActiveSlot(-1);
				BaseLogic._inventory2.GetComponent<BaseInventory>().NAME.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Applies the active slot's item according to its id. Nothing happens without an active slot
	/// or with a negative count. Most consumables call RemoveActivationItem with a fixed amount per
	/// item, so one stack covers several uses; item 17 at 100, for instance, loses 25 per use.
	/// </summary>
	private void UseItem()
	{
		if (BaseLogic.PLAYER_ACTIVE_SLOT_REAL == -1 || (BaseLogic.PLAYER_ACTIVE_SLOT_REAL >= 0 && BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] < 0))
		{
			return;
		}
		int itemId = BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
		// Magazine ids work only when the weapon in hands uses this id as magazine_id and the
		// player is not reloading. The stack count becomes the weapon's ammo through SetAmmo and
		// ActivationItem removes the stack. Rounds still in the weapon then come back as a
		// magazine item with that count. With 0 rounds and an enabled MAGAZINE, a magazine with
		// count 0 is returned instead.
		if ((itemId >= 12 && itemId <= 15) || itemId == 21 || itemId == 40 || itemId == 41 || itemId == 66 || itemId == 68 || itemId == 69 || itemId == 74 || itemId == 82 || itemId == 83 || itemId == 85 || itemId == 86 || itemId == 92 || itemId == 94 || itemId == 95 || itemId == 96 || itemId == 109 || itemId == 110 || itemId == 112)
		{
			if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().magazine_id == itemId)
			{
				if (BaseLogic._player.GetComponent<Ironsights>().reloading)
				{
					return;
				}
				BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().SetAmmo(BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
				ActivationItem();
				if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsLeftReal > 0)
				{
					BaseLogic.AddItem(BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().magazine_id, BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsLeftReal);
					BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().SetBulletsLeft(0);
				}
				else if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MAGAZINE && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MAGAZINE.enabled)
				{
					BaseLogic.AddItem(BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().magazine_id, 0);
				}
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 102 || BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 103)
		{
			// Mortar shells load one round per use into the mortar the player sits in, outside
			// GAME_MODE 4, only while it is controlled and holds fewer than 15. Item 102 also
			// needs _nogi set, while 103 falls through to the second test and works either way.
			if (Network.PLAYER && BaseLogic.GAME_MODE != 4 && Network.PLAYER.GetComponent<HeroBase>().VEHICLE)
			{
				if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>() && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>()._nogi && BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 102)
				{
					if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>()._control && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>().ammo < 15)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 1f);
						Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>().ammo++;
						Network.PLAYER.GetComponent<HeroBase>().VEHICLE.SendMessage("UpdateAmmo");
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
					}
				}
				else if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>() && BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 103 && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>()._control && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>().ammo < 15)
				{
					AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 1f);
					Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>().ammo++;
					Network.PLAYER.GetComponent<HeroBase>().VEHICLE.SendMessage("UpdateAmmo");
					BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
				}
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 76)
		{
			// Item 76 is fitted to a controlled car or helicopter that lacks detail_accuma. The
			// flag is set, the item is removed, and the other clients are told by vehicle name.
			if (Network.PLAYER && Network.PLAYER.GetComponent<HeroBase>().VEHICLE)
			{
				if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>())
				{
					if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>()._control && !Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>().detail_accuma)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 1f);
						Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>().detail_accuma = true;
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
						Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetAccuma", PhotonTargets.Others, Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name);
					}
				}
				else if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>() && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>()._control && !Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>().detail_accuma)
				{
					AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 1f);
					Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>().detail_accuma = true;
					BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
					Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetAccuma", PhotonTargets.Others, Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name);
				}
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 77)
		{
			// Item 77 adds the whole slot count to the FUEL of a controlled vehicle. The FUEL <
			// 100 test is made before the addition. The new value is sent as the vehicle name and
			// the value separated by a newline.
			if (Network.PLAYER && Network.PLAYER.GetComponent<HeroBase>().VEHICLE)
			{
				if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>())
				{
					if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>()._control && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>().FUEL < 100)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().BENZIN, Camera.main.transform.position, 1f);
						Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>().FUEL += BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
						BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
						Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetVehicleFuel", PhotonTargets.Others, Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name + "\n" + Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>().FUEL);
					}
				}
				else if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>() && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>()._control && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>().FUEL < 100)
				{
					AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().BENZIN, Camera.main.transform.position, 1f);
					Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>().FUEL += BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
					BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
					Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetVehicleFuel", PhotonTargets.Others, Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name + "\n" + Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>().FUEL);
				}
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 78 || BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 27)
		{
			// Items 27 and 78 start the engine of a controlled, stopped vehicle that has
			// detail_accuma; with FUEL 0 only the failure sound plays. The item is not used up.
			// For the helicopter, thrustInput and the POWER part's rotation are set before
			// SetEngine.
			if (Network.PLAYER && Network.PLAYER.GetComponent<HeroBase>().VEHICLE)
			{
				if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>())
				{
					if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>()._control && !Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>().engine_start && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>().detail_accuma)
					{
						if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>().FUEL > 0)
						{
							AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().ENGINE_START, Camera.main.transform.position, 0.6f);
							Network.PLAYER.GetComponent<HeroBase>().VEHICLE.SendMessage("SetEngine");
							Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>().GetComponent<AudioSource>().Play();
							Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetVehicleEngine", PhotonTargets.Others);
							Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetVehicleFuel", PhotonTargets.Others, Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name + "\n" + Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<CarSystem>().FUEL);
							Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetAccuma", PhotonTargets.Others, Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name);
						}
						else
						{
							AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().ENGINE_START_NoFuel, Camera.main.transform.position, 0.6f);
						}
					}
				}
				else if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>() && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>()._control && !Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>().engine_start && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>().detail_accuma)
				{
					if (Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>().FUEL > 0)
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().ENGINE_START, Camera.main.transform.position, 0.6f);
						Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>().thrustInput = 0.3f;
						Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>().POWER.localEulerAngles = new Vector3(0f, 90f, 310f);
						Network.PLAYER.GetComponent<HeroBase>().VEHICLE.SendMessage("SetEngine");
						Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetVehicleFuel", PhotonTargets.Others, Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name + "\n" + Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<HeliSystem>().FUEL);
						Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetAccuma", PhotonTargets.Others, Network.PLAYER.GetComponent<HeroBase>().VEHICLE.name);
					}
					else
					{
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().ENGINE_START_NoFuel, Camera.main.transform.position, 0.6f);
					}
				}
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 16)
		{
			// Item 16 loads one shell at a time into R_SHOTGUN while it holds fewer than 5.
			// R_DOUBLESHOTGUN takes 2 at once when empty with at least 2 in stock, or 1 when it
			// holds fewer than 2. Each load starts the Reload coroutine and removes that many
			// items.
			if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands)
			{
				if (BaseLogic._player.GetComponent<Ironsights>().reloading)
				{
					return;
				}
				if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.name == "R_SHOTGUN")
				{
					if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsLeftReal < 5)
					{
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().SetAmmo(BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().ammoReal + 1);
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().StartCoroutine("Reload");
						RemoveActivationItem(1);
					}
				}
				else if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.name == "R_DOUBLESHOTGUN")
				{
					if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsLeftReal == 0 && BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] >= 2)
					{
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().SetAmmo(2);
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().StartCoroutine("Reload");
						RemoveActivationItem(2);
					}
					else if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsLeftReal < 2 && BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] > 0)
					{
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().SetAmmo(1);
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().StartCoroutine("Reload");
						RemoveActivationItem(1);
					}
				}
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 37)
		{
			if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands)
			{
				if (BaseLogic._player.GetComponent<Ironsights>().reloading)
				{
					return;
				}
				// Item 37 loads one round into R_MOSINA while it holds fewer than 5, with the same
				// Reload coroutine.
				if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.name == "R_MOSINA" && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsLeftReal < 5)
				{
					BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().SetAmmo(BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().ammoReal + 1);
					BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().StartCoroutine("Reload");
					RemoveActivationItem(1);
				}
			}
		}
		else if (itemId == 22 || itemId == 42)
		{
			if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands)
			{
				if (BaseLogic._player.GetComponent<Ironsights>().reloading)
				{
					return;
				}
				// Items 22 and 42 fill an empty weapon that uses this id as magazine_id. A stack
				// that covers bulletsPerClipReal loads a full clip; otherwise the whole stack is
				// loaded. Example: clip 30, stack 12: 12 are loaded and the stack is emptied.
				if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().magazine_id == itemId && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsLeftReal == 0)
				{
					if (BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] >= BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsPerClipReal)
					{
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().SetAmmo(BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsPerClipReal);
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().StartCoroutine("Reload");
						RemoveActivationItem(BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().bulletsPerClipReal);
					}
					else
					{
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().SetAmmo(BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().StartCoroutine("Reload");
						RemoveActivationItem(BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL]);
					}
				}
			}
		}
		else if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands && BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().mod_id)
		{
			if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands && !BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_ACTIVE)
			{
				BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_ACTIVE = true;
				BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD.SetActive(true);
				if (BaseLogic._weaponMod1 == 0)
				{
					BaseLogic._weaponMod1 = 1;
				}
				else
				{
					BaseLogic._weaponMod1 = 3;
				}
				ActivationItem();
				AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
				if (Network.PLAYER)
				{
					Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetWeapons", PhotonTargets.Others, new Quaternion(BaseLogic._weaponSlot1_real, BaseLogic._weaponSlot2_real, BaseLogic._weaponMod1, BaseLogic._weaponSlot3_real));
				}
			}
		}
		else if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands && BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().mod2_id)
		{
			// An item matching mod2_id switches MOD_SIL on and moves _weaponMod1 from 0 to 2, or
			// to 3 otherwise. When mod2_id is 84 this also needs MOD already active.
			if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands)
			{
				if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().mod2_id == 84)
				{
					if (!BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_SIL_ACTIVE && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_ACTIVE)
					{
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_SIL_ACTIVE = true;
						BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_SIL.SetActive(true);
						if (BaseLogic._weaponMod1 == 0)
						{
							BaseLogic._weaponMod1 = 2;
						}
						else
						{
							BaseLogic._weaponMod1 = 3;
						}
						ActivationItem();
						AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
						if (Network.PLAYER)
						{
							Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetWeapons", PhotonTargets.Others, new Quaternion(BaseLogic._weaponSlot1_real, BaseLogic._weaponSlot2_real, BaseLogic._weaponMod1, BaseLogic._weaponSlot3_real));
						}
					}
				}
				else if (!BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_SIL_ACTIVE)
				{
					BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_SIL_ACTIVE = true;
					BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().MOD_SIL.SetActive(true);
					if (BaseLogic._weaponMod1 == 0)
					{
						BaseLogic._weaponMod1 = 2;
					}
					else
					{
						BaseLogic._weaponMod1 = 3;
					}
					ActivationItem();
					AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
					if (Network.PLAYER)
					{
						Network.PLAYER.GetComponent<HeroBase>().photonView.RPC("SetWeapons", PhotonTargets.Others, new Quaternion(BaseLogic._weaponSlot1_real, BaseLogic._weaponSlot2_real, BaseLogic._weaponMod1, BaseLogic._weaponSlot3_real));
					}
				}
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 105)
		{
			// Repair items work within a weapon condition band. Item 105 applies for _weaponRepair
			// 800 to 1199 and adds 250 (900 becomes 1150). Item 106 applies for 1200 to 1499 and
			// adds 200. Both need meleeSwingDelay at 0, take 25 or 15 units and send CleaningGun.
			if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().meleeSwingDelay == 0f)
			{
				WeaponBehavior weapon = BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>();
				if (weapon._weaponRepair >= 800 && weapon._weaponRepair < 1200)
				{
					weapon._weaponRepair += 250;
					AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().BENZIN, Camera.main.transform.position, 0.75f);
					RemoveActivationItem(25);
					weapon.SendMessage("CleaningGun");
				}
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 39)
		{
			// Item 39 on weapon type 32 in slot 1 with no mod shows MOD, sets _weaponMod1 to 1 and
			// takes Random.Range(5, 12) units, that is 5 to 11.
			if (BaseLogic._weaponSlot1_real == 32 && BaseLogic._weaponMod1 == 0)
			{
				WeaponBehavior weapon = BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>();
				weapon.MOD.SetActive(true);
				BaseLogic._weaponMod1 = 1;
				RemoveActivationItem(Random.Range(5, 12));
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 106)
		{
			if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().meleeSwingDelay == 0f)
			{
				WeaponBehavior weapon = BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>();
				if (weapon._weaponRepair >= 1200 && weapon._weaponRepair < 1500)
				{
					weapon._weaponRepair += 200;
					AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().BINT, Camera.main.transform.position, 0.75f);
					RemoveActivationItem(15);
					weapon.SendMessage("CleaningGun");
				}
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 108)
		{
			// Item 108 toggles the map: it hides the map when shown and shows it otherwise.
			if (BaseLogic._inventory2.GetComponent<BaseInventory>()._gameMap.active)
			{
				BaseLogic._inventory2.SendMessage("HideMap");
			}
			else
			{
				BaseLogic._inventory2.SendMessage("ShowMap");
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 17)
		{
			// Food and drink each play a sound, take a fixed amount for the item, and lower
			// hungerPoints and/or thirstPoints by fixed steps. Each step runs only while the
			// current value is above 0. Items 52, 4, 55 and 11 instead raise thirst by 1 or 2
			// while it is below 99.
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(25);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 15);
			}
			if (FPSPlayer.thirstPoints > 0)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints - 5);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 18)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(25);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 15);
			}
			if (FPSPlayer.thirstPoints > 0)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints - 2);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 19)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(20);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 20);
			}
			if (FPSPlayer.thirstPoints > 0)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints - 2);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 20)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(30);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 10);
			}
			if (FPSPlayer.thirstPoints > 0)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints - 5);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 56)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(35);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 10);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 57)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(35);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 15);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 51)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(100);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 10);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 52)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(100);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 20);
			}
			if (FPSPlayer.thirstPoints < 99)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints + 1);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 4)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(35);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 10);
			}
			if (FPSPlayer.thirstPoints < 99)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints + 1);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 55)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(35);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 25);
			}
			if (FPSPlayer.thirstPoints < 99)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints + 1);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 8)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().DRINK, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(20);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 2);
			}
			if (FPSPlayer.thirstPoints > 0)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints - 10);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 9)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().DRINK, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(10);
			// Item 9 lowers temperaturePoints by 5 and leaves hunger and thirst alone.
			if (FPSPlayer.temperaturePoints > 0)
			{
				FPSPlayer.SetTemperaturePoints(FPSPlayer.temperaturePoints - 5);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 10)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().DRINK, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(30);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 2);
			}
			if (FPSPlayer.thirstPoints > 0)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints - 15);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 28)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().DRINK, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(40);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 2);
			}
			if (FPSPlayer.thirstPoints > 0)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints - 15);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 29)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().DRINK, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(40);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 2);
			}
			if (FPSPlayer.thirstPoints > 0)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints - 15);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 59)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().DRINK, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(30);
			if (FPSPlayer.thirstPoints > 0)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints - 25);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 73 && BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] > 0)
		{
			// Item 73 records its count before use. If that count was 30 or less, the use empties
			// it and item 73 is re-added with count 0.
			int countBefore = BaseLogic.PLAYER_SLOT_COUNT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL];
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().DRINK, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(30);
			if (FPSPlayer.thirstPoints > 0)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints - 25);
			}
			if (countBefore <= 30)
			{
				BaseLogic.AddItem(73, 0);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 60)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().DRINK, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(30);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 2);
			}
			if (FPSPlayer.thirstPoints > 0)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints - 20);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] >= 87 && BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] <= 91)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(35);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 5);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 1)
		{
			// Items 1 and 5 are opened rather than used in part. The stack is removed and item 17
			// or 20 is added with Random.Range(80, 99), that is 80 to 98.
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().CANOPEN, Camera.main.transform.position, 0.75f);
			BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
			BaseLogic.AddItem(17, Random.Range(80, 99));
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 5)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().CANOPEN, Camera.main.transform.position, 0.75f);
			BaseLogic.RemoveItem(BaseLogic.PLAYER_ACTIVE_SLOT_REAL, 100);
			BaseLogic.AddItem(20, Random.Range(80, 99));
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 61)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(50);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 15);
			}
			if (FPSPlayer.thirstPoints > 0)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints - 2);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 62)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(50);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 25);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 11)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(15);
			if (FPSPlayer.hungerPoints > 0)
			{
				FPSPlayer.SetHungerPoints(FPSPlayer.hungerPoints - 10);
			}
			if (FPSPlayer.thirstPoints < 99)
			{
				FPSPlayer.SetThirstPoints(FPSPlayer.thirstPoints + 2);
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 38)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().DRINK, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(100);
			// Healing items send HealPlayer with a fixed amount. Items 50 and 31 also set
			// staminaForSprint to 80 and 120.
			BaseLogic._player.SendMessage("HealPlayer", 20);
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 44)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().BINT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(50);
			BaseLogic._player.SendMessage("HealPlayer", 20);
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 49)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(40);
			BaseLogic._player.SendMessage("HealPlayer", 10);
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 30)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(100);
			BaseLogic._player.SendMessage("HealPlayer", 60);
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 50)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().DRINK, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(100);
			BaseLogic._player.SendMessage("HealPlayer", 10);
			BaseLogic._player.GetComponent<FPSRigidBodyWalker>().staminaForSprint = 80f;
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 31)
		{
			AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().EAT, Camera.main.transform.position, 0.75f);
			RemoveActivationItem(100);
			BaseLogic._player.SendMessage("HealPlayer", 20);
			BaseLogic._player.GetComponent<FPSRigidBodyWalker>().staminaForSprint = 120f;
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 33)
		{
			// Item 33 needs the weapon named M_SHOVEL in hands, sets _WOOD_INHANDS, sends
			// BuildFoundament on Snow ground and hides the inventory. Without that weapon the name
			// label shows a red message and the method returns before the final redraw.
			if (BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.name == "M_SHOVEL")
			{
				RemoveActivationItem(100);
				BaseLogic._WOOD_INHANDS = true;
				if (BaseLogic._player.GetComponent<FPSRigidBodyWalker>().stepsTag == "Snow")
				{
					BaseLogic._player.SendMessage("BuildFoundament");
				}
				BaseLogic._player.SendMessage("HideInventory");
			}
			else
			{
				BaseLogic._inventory2.GetComponent<BaseInventory>().NAME.text = "[FF0000]Need hammer!";
				return;
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 80)
		{
			// Items 80 and 81 are used up whole and send CreateWeapon to all clients with a random
			// value of 5004 to 5099 or 5101 to 5198; the upper bound is left out.
			RemoveActivationItem(100);
			if (Network.PLAYER)
			{
				Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2(Random.Range(5004, 5100), 0f));
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 81)
		{
			RemoveActivationItem(100);
			if (Network.PLAYER)
			{
				Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2(Random.Range(5101, 5199), 0f));
			}
		}
		else if (BaseLogic.PLAYER_SLOT_REAL[BaseLogic.PLAYER_ACTIVE_SLOT_REAL] == 65)
		{
			// Item 65 toggles BaseLogic.RADIO between 0 and 1 and shows the matching localized
			// text.
			if (BaseLogic.RADIO == 0)
			{
				AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
				BaseLogic.RADIO = 1;
				BaseLogic._inventory2.GetComponent<BaseInventory>().NAME.text = string.Format(Localization.instance.Get("Portable_radio_set_101"));
			}
			else
			{
				AudioSource.PlayClipAtPoint(BaseLogic._inventory2.GetComponent<BaseInventory>().RELOAD_MAG, Camera.main.transform.position, 0.75f);
				BaseLogic.RADIO = 0;
				BaseLogic._inventory2.GetComponent<BaseInventory>().NAME.text = string.Format(Localization.instance.Get("Portable_radio_set_100"));
			}
		}
		// The final redraw runs only while the inventory object is active. The early returns above
		// skip it.
		if (BaseLogic._inventory2.active)
		{
			BaseLogic._inventory2.SendMessage("CheckInventory");
		}
	}
}
