using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public class BaseLogic : MonoBehaviour
{
	// Inventory: item id and count per slot (count 100 = one item)
	public static int PLAYER_MAXSLOTS = 24;
	public static int[] PLAYER_SLOT_REAL = new int[PLAYER_MAXSLOTS];
	public static int[] PLAYER_SLOT_COUNT_REAL = new int[PLAYER_MAXSLOTS];
	public static int PLAYER_ALLSLOTS = 8;
	public static int PLAYER_ACTIVE_SLOT_REAL = -1;
	public static int PLAYER_ACTIVE_HINT = -1;
	public static int INVENTORY_COMBINED = -1;

	// The saved profile: slot ids, slot counts and hero status, values joined by ','
	public static string item_slot { get { return dataBaseCleared ? string.Empty : string.Join(",", PLAYER_SLOT_REAL); } }
	public static string item_count { get { return dataBaseCleared ? string.Empty : string.Join(",", PLAYER_SLOT_COUNT_REAL); } }
	public static string hero_status { get { return dataBaseCleared ? string.Empty : string.Join(",", HeroStatus()); } }
	static bool dataBaseCleared;

	// Weapons: weapon numbers (PlayerWeapons.weaponOrder index), bullets left in them, mods
	public static int _weaponSlot1_real;
	public static int _weaponSlot2_real;
	public static int _weaponSlot3_real;
	public static int _weaponAmmo1;
	public static int _weaponAmmo2;
	public static int _weaponAmmo3;
	public static int _weaponMod1;
	public static int _weaponMod2;
	public static int _weaponMod3;

	// Money and account
	public static int PLAYER_MONEY;
	public static int PLAYER_GOLD2;
	public static int PLAYER_VIP2;
	public static int tempPlayerVip;
	public static int LICENSE;
	public static int ADMIN;
	public static int BAN2;
	public static int GM_ARENA;
	public static int GM_CAMP;
	public static int GAME_TIME;
	public static string PC_ID = string.Empty;
	public static string viewer_id = string.Empty;
	public static string auth_key = string.Empty;
	public static string PLAYER_PASS = string.Empty;
	public static string PLAYER_NAME = string.Empty;
	public static string SSL = string.Empty;
	public static string sex = string.Empty;
	public static bool LOADING_COMPLETE;

	// Settings of the web back end (set by the host)
	public static string secretKey = string.Empty;
	public static string updateScoreURL = string.Empty;
	public static string loadProfileURL = string.Empty;

	// Game
	public static string game_mode = string.Empty;
	public static int GAME_MODE;
	public static int LANGUAGE;
	public static string _LANGUAGE = "Russian";
	public static string PhotonVersion = "1.0";
	public static string ROOM_NAME = string.Empty;
	public static bool creatingRoom;
	public static int SideReal;
	public static bool BT2;
	public static int ROUND_TIME;
	public static int FORCES;
	public static int FORCES_ADD_TIME;

	// Scene objects
	public static GameObject _player;
	public static GameObject _playerWeapon;
	public static GameObject _mainCamera;
	public static GameObject _inventory2;
	public static GameObject _inventory4;
	public static GameObject _respawnTimerGui;
	public static GameObject _chatLabel;
	public static string _passengerVehicle = string.Empty;

	// World and state
	public static int LOCATION_ID;
	public static int idExitLocation;
	public static float player_posx;
	public static float player_posy;
	public static float player_posz;
	public static bool SURVIVAL_DM;
	public static bool SURVIVAL_OLDVERSION;
	public static bool _control = true;
	public static bool _3rdView;
	public static int _animType;
	public static bool RECON;
	public static int SELECT_PLAYER;
	public static string target_playerID = string.Empty;
	public static bool PLAYER_DEATH;
	public static bool INWATER;
	public static bool _RAIN_ON;
	public static bool _IN_THE_RAIN;
	public static float _rainTimer;
	public static bool inBuyZone;
	public static int RADIO;
	public static bool _WOOD_INHANDS;
	public static bool OCULUS2;
	public static int layerSet = ~(1 << 2);
	public static int SKIN_ID;
	public static int _playerVehicleId = -1;
	public static int _playerVehicleFuel;
	public static int LOOT_ITEM;
	public static int LOOT_CLOTH;
	public static int LOOT_HELMET;
	public static int LOOT_WEAPON;
	public static int LOOT_BACKPACK;
	public static int LOOT_MASK;

	// Clothes
	public static int _ClothMask;
	public static int _ClothPants;
	public static int _ClothShirt;
	public static int _ClothShoes;
	public static int _clothMaskTermo;
	public static int _clothPantsTermo;
	public static int _clothShirtTermo;
	public static int _clothShoesTermo;
	public static int _helmet;
	public static int _backpack;
	public static int _bodyArmor;

	public static Material[] mT_Kitel;
	public static Material[] mT_Sport;
	public static Material[] mT_Puhovik;
	public static Material[] mT_Rubashka;
	public static Material[] mT_Sviter;
	public static Material[] mT_Bushlat;
	public static Material[] mT_Palto;
	public static Material[] mS_Jeans;
	public static Material[] mS_Sport;
	public static Material[] mB_Kirzachi;
	public static Material[] mB_Sport;
	public static Material[] mB_Valenki;
	public static Material[] mH_Furazhka;
	public static Material[] mH_Shapka;

	public AudioClip KASSA;
	public AudioClip[] otvertka_up_sfx;

	const float RAIN_TIME = 240f;

	void Awake()
	{
		_player = gameObject;
		_playerWeapon = GameObject.Find("!!!FPS Weapons");
		_mainCamera = Camera.main.gameObject;
		_respawnTimerGui = GameObject.Find("RESPAWN_LABEL");
		_chatLabel = GameObject.Find("CHAT_LABEL");
		_inventory2 = null;
		_inventory4 = null;
		GameObject gui = GameObject.Find("!!!FPS Gui");
		if (gui)
		{
			BaseInventory[] inventories = gui.GetComponentsInChildren<BaseInventory>(true);
			if (inventories.Length > 0)
				_inventory2 = inventories[0].gameObject;
			foreach (Transform t in gui.GetComponentsInChildren<Transform>(true))
				if (t.name == "Inventory4")
					_inventory4 = t.gameObject;
		}
		layerSet = ~((1 << 2) | (1 << LayerMask.NameToLayer("Arm")) | (1 << LayerMask.NameToLayer("Arm2")));

		if (mT_Kitel == null)
		{
			mT_Kitel = LoadMaterials("T_Kitel", 10);
			mT_Sport = LoadMaterials("T_Sport", 10);
			mT_Puhovik = LoadMaterials("T_Puhovik", 10);
			mT_Rubashka = LoadMaterials("T_Rubashka", 10);
			mT_Sviter = LoadMaterials("T_Sviter", 10);
			mT_Bushlat = LoadMaterials("T_Bushlat", 10);
			mT_Palto = LoadMaterials("T_Palto", 10);
			mS_Jeans = LoadMaterials("S_Jeans", 10);
			mS_Sport = LoadMaterials("S_Sport", 10);
			mB_Kirzachi = LoadMaterials("B_Kirzachi", 10);
			mB_Sport = LoadMaterials("B_Sport", 10);
			mB_Valenki = LoadMaterials("B_Valenki", 10);
			mH_Furazhka = LoadMaterials("H_Furazhka", 6);
			mH_Shapka = LoadMaterials("H_Shapka", 6);
		}
		if (!KASSA)
			KASSA = Resources.Load<AudioClip>("KASSA");
		if (otvertka_up_sfx == null || otvertka_up_sfx.Length == 0)
			otvertka_up_sfx = new AudioClip[] { Resources.Load<AudioClip>("otvertka_up") };
	}

	void Start()
	{
		CheckWeapons();
	}

	void Update()
	{
		Vector3 pos = transform.position;
		player_posx = pos.x;
		player_posy = pos.y;
		player_posz = pos.z;

		if (_RAIN_ON && Time.time > _rainTimer + RAIN_TIME)
		{
			_RAIN_ON = false;
			_IN_THE_RAIN = false;
		}

		if (!PLAYER_DEATH)
			dataBaseCleared = false;
	}

	void SaveHero()
	{
		SaveProfile.SaveHero();
	}

	static Material[] LoadMaterials(string name, int count)
	{
		Material[] m = new Material[count];
		for (int i = 0; i < count; i++)
			m[i] = Resources.Load<Material>(name + "_" + i);
		return m;
	}

	// Inventory

	public static void AddItem(int id, int count)
	{
		for (int i = 0; i < PLAYER_ALLSLOTS && i < PLAYER_MAXSLOTS; i++)
		{
			if (PLAYER_SLOT_REAL[i] == 0)
			{
				PLAYER_SLOT_REAL[i] = id;
				PLAYER_SLOT_COUNT_REAL[i] = count;
				return;
			}
		}
	}

	public static void RemoveItem(int slot, int count)
	{
		if (slot < 0 || slot >= PLAYER_MAXSLOTS)
			return;
		if (count >= PLAYER_SLOT_COUNT_REAL[slot] || count == 100 || count == 990)
		{
			PLAYER_SLOT_REAL[slot] = 0;
			PLAYER_SLOT_COUNT_REAL[slot] = 0;
		}
		else
			PLAYER_SLOT_COUNT_REAL[slot] -= count;
	}

	public static void SetSlot(int slot, int id)
	{
		PLAYER_SLOT_REAL[slot] = id;
	}

	public static void SetSlotCount(int slot, int count)
	{
		PLAYER_SLOT_COUNT_REAL[slot] = count;
	}

	public static void SetAllSlots(int count)
	{
		PLAYER_ALLSLOTS = Mathf.Clamp(count, 0, PLAYER_MAXSLOTS);
	}

	public static void SetPlayerActiveSlot(int slot)
	{
		PLAYER_ACTIVE_SLOT_REAL = slot;
	}

	public static void ClearLoot()
	{
		for (int i = 0; i < PLAYER_MAXSLOTS; i++)
		{
			PLAYER_SLOT_REAL[i] = 0;
			PLAYER_SLOT_COUNT_REAL[i] = 0;
		}
		PLAYER_ACTIVE_SLOT_REAL = -1;
		INVENTORY_COMBINED = -1;
	}

	// The hero died: until he lives again an empty hero is saved (the body keeps its things until they drop)
	public static void ClearDataBase()
	{
		dataBaseCleared = true;
	}

	static int[] HeroStatus()
	{
		return new int[] { _weaponSlot1_real, _weaponSlot2_real, _weaponSlot3_real, _weaponAmmo1, _weaponAmmo2, _weaponAmmo3,
			_weaponMod1, _weaponMod2, _weaponMod3, _ClothMask, _ClothPants, _ClothShirt, _ClothShoes, _helmet, _backpack, _bodyArmor,
			_playerVehicleId, _playerVehicleFuel };
	}

	// The profile read back: the same strings set the slots and the hero
	public static void SetDataBase(string slots, string counts, string status)
	{
		Parse(slots, PLAYER_SLOT_REAL);
		Parse(counts, PLAYER_SLOT_COUNT_REAL);
		int[] s = new int[HeroStatus().Length];
		Parse(status, s);
		_weaponSlot1_real = s[0];
		_weaponSlot2_real = s[1];
		_weaponSlot3_real = s[2];
		_weaponAmmo1 = s[3];
		_weaponAmmo2 = s[4];
		_weaponAmmo3 = s[5];
		_weaponMod1 = s[6];
		_weaponMod2 = s[7];
		_weaponMod3 = s[8];
		_ClothMask = s[9];
		_ClothPants = s[10];
		_ClothShirt = s[11];
		_ClothShoes = s[12];
		_helmet = s[13];
		_backpack = s[14];
		_bodyArmor = s[15];
		// the car he drove when saved (none: -1)
		_playerVehicleId = s[16] > 0 ? s[16] : -1;
		_playerVehicleFuel = s[17];
		PLAYER_ACTIVE_SLOT_REAL = -1;
		dataBaseCleared = false;
	}

	static void Parse(string text, int[] values)
	{
		string[] parts = (text ?? string.Empty).Split(',');
		for (int i = 0; i < values.Length; i++)
		{
			int v = 0;
			if (i < parts.Length)
				int.TryParse(parts[i], out v);
			values[i] = v;
		}
	}

	// Weapons

	public static void SetWeaponSlot1(int weapon)
	{
		if (weapon != _weaponSlot1_real)
			_weaponAmmo1 = 0;
		_weaponSlot1_real = weapon;
	}

	public static void SetWeaponSlot2(int weapon)
	{
		if (weapon != _weaponSlot2_real)
			_weaponAmmo2 = 0;
		_weaponSlot2_real = weapon;
	}

	public static void SetWeaponSlot3(int weapon)
	{
		if (weapon != _weaponSlot3_real)
			_weaponAmmo3 = 0;
		_weaponSlot3_real = weapon;
	}

	public static void SetWeaponSlotAmmo1(int ammo)
	{
		_weaponAmmo1 = ammo;
	}

	public static void SetWeaponSlotAmmo2(int ammo)
	{
		_weaponAmmo2 = ammo;
	}

	public static void SetWeaponSlotAmmo3(int ammo)
	{
		_weaponAmmo3 = ammo;
	}

	static WeaponBehavior SlotWeapon(PlayerWeapons weapons, int weapon)
	{
		if (weapon <= 0 || weapon >= weapons.weaponOrder.Length || !weapons.weaponOrder[weapon])
			return null;
		return weapons.weaponOrder[weapon].GetComponent<WeaponBehavior>();
	}

	// Bullets left in the weapons of the slots, kept for the next level
	public static void SaveBulletsLeft()
	{
		PlayerWeapons weapons = _playerWeapon ? _playerWeapon.GetComponent<PlayerWeapons>() : null;
		if (!weapons)
			return;
		WeaponBehavior w = SlotWeapon(weapons, _weaponSlot1_real);
		if (w)
			_weaponAmmo1 = w.bulletsLeftReal;
		w = SlotWeapon(weapons, _weaponSlot2_real);
		if (w)
			_weaponAmmo2 = w.bulletsLeftReal;
		w = SlotWeapon(weapons, _weaponSlot3_real);
		if (w)
			_weaponAmmo3 = w.bulletsLeftReal;
	}

	// Gives the player the weapons of the slots he does not have yet, with their bullets
	public static void CheckWeapons()
	{
		PlayerWeapons weapons = _playerWeapon ? _playerWeapon.GetComponent<PlayerWeapons>() : null;
		if (!weapons || weapons.weaponOrder == null)
			return;
		int[] slots = { _weaponSlot1_real, _weaponSlot2_real, _weaponSlot3_real };
		int[] ammo = { _weaponAmmo1, _weaponAmmo2, _weaponAmmo3 };
		bool changed = false;
		bool selectFirst = false;
		for (int i = 0; i < slots.Length; i++)
		{
			WeaponBehavior w = SlotWeapon(weapons, slots[i]);
			if (!w || w.haveWeapon == 1)
				continue;
			w.SetHaveWeapon(1);
			w.SetBulletsLeft(ammo[i]);
			changed = true;
			if (i == 0)
				selectFirst = true;
		}
		if (!changed)
			return;
		weapons.UpdateTotalWeapons();
		if (selectFirst)
			weapons.StartCoroutine(weapons.SelectWeapon(_weaponSlot1_real));
	}

	// Money and account

	public static void SetMoney(int money)
	{
		PLAYER_MONEY = money;
	}

	public static void SetGold(int gold)
	{
		PLAYER_GOLD2 = gold;
	}

	// The VIP pack on offer (shop) or to be given (respawn)
	public static void SetVIP(int vip)
	{
		tempPlayerVip = vip;
	}

	public static void SetPlayerVip(int vip)
	{
		PLAYER_VIP2 = vip;
	}

	// Pack: weapon number (0: none), then item id and count pairs
	static int[] VipPack(int vip)
	{
		switch (vip)
		{
		case 1: return new int[] { 0, 1, 100, 59, 100, 44, 100 };
		case 2: return new int[] { 12, 41, 8, 41, 8, 42, 50 };
		case 3: return new int[] { 8, 14, 15, 14, 15, 14, 15, 26, 45 };
		case 4: return new int[] { 23, 13, 30, 13, 30, 13, 30, 23, 90 };
		case 5: return new int[] { 5, 13, 30, 13, 30, 13, 30, 23, 90 };
		case 19: return new int[] { 24, 92, 15, 92, 15, 92, 15, 93, 90, 54, 100 };
		case 6: return new int[] { 4, 12, 30, 12, 30, 12, 30, 24, 90 };
		case 7: return new int[] { 6, 15, 20, 15, 20, 15, 20, 25, 80 };
		case 15: return new int[] { 19, 83, 10, 83, 10, 83, 10, 16, 50 };
		case 8: return new int[] { 10, 37, 50, 54, 100 };
		case 16: return new int[] { 18, 82, 30, 82, 30, 82, 30, 24, 90 };
		case 17: return new int[] { 11, 40, 10, 40, 10, 40, 10, 37, 50, 58, 100 };
		case 9: return new int[] { 17, 74, 10, 74, 10, 74, 10, 75, 50, 58, 100 };
		case 12: return new int[] { 25, 13, 30, 13, 30, 13, 30, 23, 90, 44, 100, 38, 100 };
		case 13: return new int[] { 6, 15, 20, 15, 20, 15, 20, 25, 80, 44, 100, 38, 100 };
		case 14: return new int[] { 25, 13, 30, 13, 30, 13, 30, 23, 90 };
		case 18: return new int[] { 11, 40, 10, 40, 10, 40, 10, 37, 50, 58, 100, 44, 100 };
		case 20: return new int[] { 4, 12, 30, 12, 30, 12, 30, 24, 90, 53, 100, 44, 100 };
		case 99: return new int[] { 0, 7, 100, 11, 100, 59, 100, 60, 100 };
		case 100: return new int[] { 0, 44, 100, 44, 100, 38, 100, 49, 100 };
		case 101: return new int[] { 0, 3, 100, 6, 100, 78, 100, 35, 100 };
		}
		return new int[] { 0 };
	}

	public static void AddVipLoot()
	{
		int[] pack = VipPack(tempPlayerVip);
		if (pack[0] != 0)
		{
			if (_weaponSlot1_real == 0)
				SetWeaponSlot1(pack[0]);
			else if (_weaponSlot2_real == 0 && _weaponSlot1_real != pack[0])
				SetWeaponSlot2(pack[0]);
		}
		for (int i = 1; i + 1 < pack.Length; i += 2)
			AddItem(pack[i], pack[i + 1]);
	}

	public static void SetBan(int ban)
	{
		BAN2 = ban;
	}

	public static void Banz()
	{
		if (_player)
			_player.SendMessage("SaveHero");
		if (PhotonNetwork.room != null)
			PhotonNetwork.LeaveRoom();
	}

	public static void SetSide(int side)
	{
		SideReal = side;
	}

	// Clothes

	public static void SetClothMask(int cloth)
	{
		_ClothMask = cloth;
	}

	public static void SetClothPants(int cloth)
	{
		_ClothPants = cloth;
	}

	public static void SetClothShirt(int cloth)
	{
		_ClothShirt = cloth;
	}

	public static void SetClothShoes(int cloth)
	{
		_ClothShoes = cloth;
	}

	public static string Md5Sum(string strToEncrypt)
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
