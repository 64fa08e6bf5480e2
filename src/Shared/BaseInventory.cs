/*
 * Drives an NGUI inventory and weapon-shop panel for the local player, reading shared static state
 * from BaseLogic, FPSPlayer and PhotonNetwork. Awake sets the starting money, fills a weapon price
 * table, sets slot capacity and draws the panel once. After that, Update refreshes the status
 * labels every five seconds through UpdateHero, which also recomputes capacity through SetBackPack
 * and CheckCountSlots. CheckInventory shows the shop grid while BaseLogic.inBuyZone is set and the
 * player's item grid otherwise, mapping numeric ids to sprite names and localized hover text.
 * FixedUpdate keeps each price paired with a scaled shadow copy and reports any mismatch to
 * BaseLogic.
 */
using System;
using UnityEngine;

/// <summary>
/// The UI references below are used without null checks from Awake onward, so every inspector field
/// and array must be assigned before this component wakes.
/// </summary>
public class BaseInventory : MonoBehaviour
{
  /// <summary>
  /// Receives the held weapon's name and condition grade, or empty text when no weapon qualifies.
  /// </summary>
  public UILabel weaponInfo;
  public GameObject _heroMale;
  public GameObject _gameMap;
  /// <summary>
  /// UpdateHero shows or hides this button on every refresh, based on backpack id 15 or a
  /// mortar-carrying vehicle.
  /// </summary>
  public GameObject _BUTTON_MORTAR;
  /// <summary>
  /// CheckInventory keeps exactly one of this and _INVENTORY_SLOTS active, switching on
  /// BaseLogic.inBuyZone.
  /// </summary>
  public GameObject _WEAPONS_SHOP;
  public GameObject _INVENTORY_SLOTS;
  /// <summary>
  /// Chooses which of three fixed eight-weapon lists CheckInventory puts in the shop. Only 0, 1 and
  /// 2 are recognized; any other value leaves WEAPON_SLOT as it was.
  /// </summary>
  public int WEAPONS_PACK;
  /// <summary>
  /// Weapon ids shown by the shop grid, one per SLOT_WEAPON entry, with 0 meaning an empty
  /// position. Awake sizes it to 8 and the shop loop indexes it by SLOT_WEAPON's length, so
  /// SLOT_WEAPON must not be longer than 8.
  /// </summary>
  public int[] WEAPON_SLOT;
  /// <summary>
  /// Price per weapon id, indexed directly by the values held in WEAPON_SLOT. Awake sizes it to
  /// 100, so ids must stay below 100, and entries that Awake does not set stay at 0.
  /// </summary>
  public int[] WEAPON_PRICE;
  /// <summary>
  /// Shadow of WEAPON_PRICE that holds each price multiplied by 683. FixedUpdate divides it back
  /// and compares the result, so the two arrays may only change together through SetWeaponPrice.
  /// </summary>
  private int[] oldWEAPON_PRICE;
  /// <summary>
  /// Item sprites for the inventory grid. Its length bounds the loops in CheckCountSlots and
  /// CheckInventory, so SLOT_BUTTON, SLOT_LABEL and BaseLogic's PLAYER_SLOT_REAL and
  /// PLAYER_SLOT_COUNT_REAL arrays must be at least as long.
  /// </summary>
  public UISprite[] SLOT;
  public UIButton[] SLOT_BUTTON;
  public UILabel[] SLOT_LABEL;
  /// <summary>
  /// Shop sprites, indexed in step with SLOT_WEAPON_BUTTON and WEAPON_SLOT.
  /// </summary>
  public UISprite[] SLOT_WEAPON;
  public UIButton[] SLOT_WEAPON_BUTTON;
  /// <summary>
  /// Hover text for the slot index named by BaseLogic.PLAYER_ACTIVE_HINT; each CheckInventory call
  /// clears it first.
  /// </summary>
  public UILabel NAME;
  public UILabel SERVER_NAME;
  public UILabel MONEY_LABEL;
  /// <summary>
  /// Status labels that UpdateHero rewrites with localized text, tinted from white toward red as
  /// the matching value worsens.
  /// </summary>
  public UILabel HEALTH;
  public UILabel HUNGRY;
  public UILabel THRISTY;
  public UILabel TEMPERATURE;
  public AudioClip CANOPEN;
  public AudioClip EAT;
  public AudioClip DRINK;
  public AudioClip RELOAD_MAG;
  public AudioClip GAS;
  public AudioClip BENZIN;
  public AudioClip ZAJIGALKA;
  public AudioClip BINT;
  public AudioClip ENGINE_START;
  public AudioClip ENGINE_START_NoFuel;
  public AudioClip BEEP;
  public AudioClip USE_KEY;
  public AudioClip CLOSE_DOOR;
  /// <summary>
  /// Time.time of the last timed UpdateHero call. Because it starts at 0, the first timed refresh
  /// happens once the game clock passes five seconds.
  /// </summary>
  private float updateTimer;

  /// <summary>
  /// Steps run in an order the later ones depend on. The arrays are allocated before prices are
  /// written, prices are written before anything reads them, and SetBackPack fixes capacity and
  /// button states before CheckInventory draws items and labels.
  /// </summary>
  private void Awake()
  {
    // Only game mode 6 sets money here, chosen from BaseLogic.LICENSE: 0 gives 0, 1 gives 500, 2
    // gives 1000, 3 gives 2000 and 4 gives 5000. Any other license value, or any other mode,
    // leaves the money untouched.
    if (BaseLogic.GAME_MODE == 6)
    {
      if (BaseLogic.LICENSE == 0)
        BaseLogic.SetMoney(0);
      else if (BaseLogic.LICENSE == 1)
        BaseLogic.SetMoney(500);
      else if (BaseLogic.LICENSE == 2)
        BaseLogic.SetMoney(1000);
      else if (BaseLogic.LICENSE == 3)
        BaseLogic.SetMoney(2000);
      else if (BaseLogic.LICENSE == 4)
        BaseLogic.SetMoney(5000);
    }
    // The eight shop positions all start at 0, so every shop sprite stays hidden unless
    // WEAPONS_PACK matches one of the packs.
    this.WEAPON_SLOT = new int[8];
    // Capacity of 100 price entries; the highest id priced below is 28.
    this.WEAPON_PRICE = new int[100];
    // Allocated with the same length as WEAPON_PRICE, because FixedUpdate walks both arrays with
    // one index.
    this.oldWEAPON_PRICE = new int[100];
    // Every price goes through SetWeaponPrice so that its shadow stays in step. For example, id 2
    // stores 250 and 250 × 683 = 170750. Ids not listed here, such as 9 or 22, keep a price of 0.
    this.SetWeaponPrice(2, 250);
    this.SetWeaponPrice(3, 500);
    this.SetWeaponPrice(4, 700);
    this.SetWeaponPrice(5, 600);
    this.SetWeaponPrice(6, 800);
    this.SetWeaponPrice(7, 200);
    this.SetWeaponPrice(8, 300);
    this.SetWeaponPrice(10, 650);
    this.SetWeaponPrice(11, 1400);
    this.SetWeaponPrice(12, 150);
    this.SetWeaponPrice(13, 100);
    this.SetWeaponPrice(14, 400);
    this.SetWeaponPrice(15, 500);
    this.SetWeaponPrice(16, 2500);
    this.SetWeaponPrice(17, 2000);
    this.SetWeaponPrice(18, 900);
    this.SetWeaponPrice(19, 400);
    this.SetWeaponPrice(20, 2200);
    this.SetWeaponPrice(21, 1800);
    this.SetWeaponPrice(23, 500);
    this.SetWeaponPrice(24, 800);
    this.SetWeaponPrice(25, 900);
    this.SetWeaponPrice(26, 1100);
    this.SetWeaponPrice(27, 500);
    this.SetWeaponPrice(28, 2900);
    // Computes PLAYER_ALLSLOTS and enables or disables slot buttons before the grid is drawn.
    this.SetBackPack();
    // CheckInventory calls UpdateHero, so the status labels are filled right away instead of
    // waiting for Update's five-second timer.
    this.CheckInventory();
  }

  /// <summary>
  /// Turns on the map object. HideMap turns it off again, and no other state is touched by either
  /// method.
  /// </summary>
  private void ShowMap()
  {
    this._gameMap.SetActive(true);
  }

  private void HideMap()
  {
    this._gameMap.SetActive(false);
  }

  /// <summary>
  /// Writes a price and its shadow together, with the shadow equal to price × 683. An id priced
  /// 1400 therefore gets 956200. An int holds this product for prices up to about 3.14 million, and
  /// the largest value written here, 99999, gives 68299317.
  /// </summary>
  private void SetWeaponPrice(int weapon, int price)
  {
    this.WEAPON_PRICE[weapon] = price;
    this.oldWEAPON_PRICE[weapon] = price * 683;
  }

  /// <summary>
  /// Runs on every physics step and checks all 100 price entries against their shadows, using
  /// integer division by 683. Unset entries pass because 0 / 683 is 0. If WEAPON_PRICE[16] were
  /// written directly from 2500 to 100, the shadow 1707500 / 683 would still give 2500, which
  /// differs from 100, so the branch would fire. Any price change must therefore use
  /// SetWeaponPrice.
  /// </summary>
  private void FixedUpdate()
  {
    for (int index = 0; index < this.WEAPON_PRICE.Length; ++index)
    {
      if (this.WEAPON_PRICE[index] != this.oldWEAPON_PRICE[index] / 683)
      {
        // Rewriting the entry through SetWeaponPrice makes the pair agree again at 99999 and
        // 68299317, so a mismatch is handled once and not on every later step.
        this.SetWeaponPrice(index, 99999);
        // BaseLogic.SetBan receives the fixed value 10001, and BaseLogic.Banz is called after it;
        // both act on BaseLogic's own state.
        BaseLogic.SetBan(10001);
        BaseLogic.Banz();
      }
    }
  }

  /// <summary>
  /// Sets BaseLogic's total slot count from the equipped backpack id, or from the vehicle when no
  /// listed backpack applies. A shirt id in 1–9, 20–29 or 50–69 adds four slots in every branch.
  /// Branches are tested top to bottom, so a listed backpack takes precedence over the mortar
  /// vehicle check. For example, backpack 5 gives 16 slots with shirt 25 and 12 slots with shirt
  /// 10.
  /// </summary>
  private void SetBackPack()
  {
    // Backpack ids 3–7, 15 and 22 give 12 slots, or 16 with a qualifying shirt.
    if (BaseLogic._backpack == 22 || BaseLogic._backpack == 15 || (BaseLogic._backpack >= 3 && BaseLogic._backpack <= 7))
    {
      // The shirt test is the same expression in each branch, so a change to the qualifying shirt
      // ranges must be repeated in all five places.
      if (BaseLogic._ClothShirt >= 50 && BaseLogic._ClothShirt <= 69 || (BaseLogic._ClothShirt >= 1 && BaseLogic._ClothShirt <= 9 || (BaseLogic._ClothShirt >= 20 && BaseLogic._ClothShirt <= 29)))
        BaseLogic.SetAllSlots(16);
      else
        BaseLogic.SetAllSlots(12);
    }
    else if (BaseLogic._backpack == 1 || BaseLogic._backpack == 2 || BaseLogic._backpack == 10)
    {
      // Backpack ids 1, 2 and 10 give the largest capacity: 20 slots, or 24 with a qualifying
      // shirt.
      if (BaseLogic._ClothShirt >= 50 && BaseLogic._ClothShirt <= 69 || (BaseLogic._ClothShirt >= 1 && BaseLogic._ClothShirt <= 9 || (BaseLogic._ClothShirt >= 20 && BaseLogic._ClothShirt <= 29)))
        BaseLogic.SetAllSlots(24);
      else
        BaseLogic.SetAllSlots(20);
    }
    else if (Network.PLAYER != null && Network.PLAYER.GetComponent<HeroBase>().VEHICLE != null && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>() != null)
    {
      // Reached only when the backpack id is none of the listed ones, including 0, and the
      // player's vehicle carries a MortarSystem; this gives 16 slots, or 20. Network.PLAYER must
      // have a HeroBase component here, because the result of GetComponent is dereferenced
      // directly.
      if (BaseLogic._ClothShirt >= 50 && BaseLogic._ClothShirt <= 69 || (BaseLogic._ClothShirt >= 1 && BaseLogic._ClothShirt <= 9 || (BaseLogic._ClothShirt >= 20 && BaseLogic._ClothShirt <= 29)))
        BaseLogic.SetAllSlots(20);
      else
        BaseLogic.SetAllSlots(16);
    }
    else if (BaseLogic._backpack > 0)
    {
      // Any other positive backpack id also gives 16 slots, or 20 with a qualifying shirt.
      if (BaseLogic._ClothShirt >= 50 && BaseLogic._ClothShirt <= 69 || (BaseLogic._ClothShirt >= 1 && BaseLogic._ClothShirt <= 9 || (BaseLogic._ClothShirt >= 20 && BaseLogic._ClothShirt <= 29)))
        BaseLogic.SetAllSlots(20);
      else
        BaseLogic.SetAllSlots(16);
    }
    else if (BaseLogic._ClothShirt >= 50 && BaseLogic._ClothShirt <= 69 || (BaseLogic._ClothShirt >= 1 && BaseLogic._ClothShirt <= 9 || (BaseLogic._ClothShirt >= 20 && BaseLogic._ClothShirt <= 29)))
      BaseLogic.SetAllSlots(12);
    else
      BaseLogic.SetAllSlots(8);
    // Runs after the count changes so that buttons beyond the new PLAYER_ALLSLOTS are disabled.
    // With no backpack, no mortar vehicle and a non-qualifying shirt the count is 8, so indices 8
    // and up are greyed out.
    this.CheckCountSlots();
  }

  /// <summary>
  /// Restyles each inventory slot button by index: first the active slot, then slots at or beyond
  /// capacity, then the rest. The active check comes first, so the active slot keeps its highlight
  /// and its enabled flag is left alone even if it lies past capacity.
  /// </summary>
  private void CheckCountSlots()
  {
    for (int index = 0; index < this.SLOT.Length; ++index)
    {
      if (BaseLogic.PLAYER_ACTIVE_SLOT_REAL == index)
      {
        // White at 40% alpha marks the selected slot. UpdateColor is called after each
        // defaultColor change so that the button picks up the new color.
        this.SLOT_BUTTON[index].defaultColor = new Color(1f, 1f, 1f, 0.4f);
        this.SLOT_BUTTON[index].UpdateColor(true, true);
      }
      else if (index >= BaseLogic.PLAYER_ALLSLOTS)
      {
        // A slot beyond capacity becomes fully transparent and disabled, so it shows nothing and
        // takes no clicks. With PLAYER_ALLSLOTS at 12 and 24 slots, indices 12 to 23 land here.
        this.SLOT_BUTTON[index].defaultColor = new Color(Color.black.r, Color.black.g, Color.black.b, 0.0f);
        this.SLOT_BUTTON[index].UpdateColor(true, true);
        this.SLOT_BUTTON[index].enabled = false;
      }
      else if (index < BaseLogic.PLAYER_ALLSLOTS || BaseLogic.PLAYER_ACTIVE_SLOT_REAL == -1)
      {
        // Usable slots get a dark background at 40% alpha and are re-enabled, which reverses an
        // earlier disable when capacity grows.
        this.SLOT_BUTTON[index].defaultColor = new Color(0.0f, 0.0f, 0.0f, 0.4f);
        this.SLOT_BUTTON[index].UpdateColor(true, true);
        this.SLOT_BUTTON[index].enabled = true;
      }
    }
  }

  /// <summary>
  /// Limits UpdateHero to one call per five seconds of Time.time. For example, if the last run was
  /// at 12.0, nothing happens until Time.time passes 17.0.
  /// </summary>
  private void Update()
  {
    if (Time.time <= this.updateTimer + 5.0)
      return;
    this.UpdateHero();
    // The stamp is taken after the refresh, so the next interval is measured from this frame.
    this.updateTimer = Time.time;
  }

  /// <summary>
  /// Rebuilds every status label from static values in BaseLogic, FPSPlayer and PhotonNetwork;
  /// nothing is cached between calls. Update's timer calls it, and so does CheckInventory each time
  /// the panel is redrawn. Each call also re-runs SetBackPack, so slot capacity and button states
  /// are refreshed too.
  /// </summary>
  private void UpdateHero()
  {
    if (PhotonNetwork.room != null)
    {
      // Updates only while inside a Photon room; outside one, the label keeps its last text. The
      // localized Server_Online template is filled with the room name, player count and maximum
      // players, then the current ping is appended.
      this.SERVER_NAME.text = "Survival: Postapocalypse Now, " + string.Format(Localization.instance.Get("Server_Online"), PhotonNetwork.room.name, PhotonNetwork.room.playerCount, PhotonNetwork.room.maxPlayers) + ", Ping: " + PhotonNetwork.GetPing();
    }
    // The mortar button shows with backpack id 15 or while the player's vehicle has a
    // MortarSystem; otherwise it is hidden.
    this._BUTTON_MORTAR.SetActive(BaseLogic._backpack == 15 || Network.PLAYER != null && Network.PLAYER.GetComponent<HeroBase>().VEHICLE != null && Network.PLAYER.GetComponent<HeroBase>().VEHICLE.GetComponent<MortarSystem>() != null);
    // Capacity is recomputed on every refresh, so a change of backpack, shirt or vehicle appears
    // within five seconds.
    this.SetBackPack();
    // Weapon info needs a held weapon whose meleeSwingDelay is exactly 0 and a positive first-slot
    // weapon id; otherwise the label is cleared. The component chain assumes weaponInHands carries
    // a WeaponBehavior.
    if (BaseLogic._playerWeapon != null && BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().meleeSwingDelay == 0.0 && BaseLogic._weaponSlot1_real > 0)
    {
      // This repair value selects the condition grade appended after the weapon name.
      int weaponRepair = BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>()._weaponRepair;
      // Localization templates passed to string.Format without arguments must contain no format
      // placeholders, because string.Format throws on a placeholder that has no matching argument.
      this.weaponInfo.text = string.Format(Localization.instance.Get("weaponInfo")) + " ";
      // Maps the first-slot weapon id to a localized name key. An id with no branch adds no name,
      // leaving just the prefix followed by the repair label.
      if (BaseLogic._weaponSlot1_real == 2)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_COLT"));
      else if (BaseLogic._weaponSlot1_real == 3)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_SHOTGUN"));
      else if (BaseLogic._weaponSlot1_real == 4)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_M4A1"));
      else if (BaseLogic._weaponSlot1_real == 5)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_AK74"));
      else if (BaseLogic._weaponSlot1_real == 6)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_HK"));
      else if (BaseLogic._weaponSlot1_real == 8)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_GLOCK"));
      else if (BaseLogic._weaponSlot1_real == 10)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_MOSINA"));
      else if (BaseLogic._weaponSlot1_real == 11)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_SVD"));
      else if (BaseLogic._weaponSlot1_real == 12)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_APS"));
      else if (BaseLogic._weaponSlot1_real == 13)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_DOUBLE"));
      else if (BaseLogic._weaponSlot1_real == 14)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_NAGAN"));
      else if (BaseLogic._weaponSlot1_real == 15)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_M1911"));
      else if (BaseLogic._weaponSlot1_real == 16)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_PECHENEG"));
      else if (BaseLogic._weaponSlot1_real == 18)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_HKSL8"));
      else if (BaseLogic._weaponSlot1_real == 19)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_SAYGA"));
      else if (BaseLogic._weaponSlot1_real == 20)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_TRG"));
      else if (BaseLogic._weaponSlot1_real == 21)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_RPK74"));
      else if (BaseLogic._weaponSlot1_real == 24)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_SKS"));
      else if (BaseLogic._weaponSlot1_real == 27)
        this.weaponInfo.text += string.Format(Localization.instance.Get("weapon_MAS56"));
      // The repair label always follows the name, even when no grade is added after it.
      this.weaponInfo.text += string.Format(Localization.instance.Get("weaponRepair"));
      // Grades by repair value: under 600 gives weapon50, 600–699 weapon60, 700–799 weapon70,
      // 800–1199 weapon80, 1200–1500 weapon90 (1500 included), and 1501–1999 weapon100. For
      // example, 750 fails the first two tests and gets weapon70. From 2000 upward no grade is
      // appended.
      if (weaponRepair < 600)
      {
        this.weaponInfo.text += " " + string.Format(Localization.instance.Get("weapon50"));
      }
      else if (weaponRepair < 700)
      {
        this.weaponInfo.text += " " + string.Format(Localization.instance.Get("weapon60"));
      }
      else if (weaponRepair < 800)
      {
        this.weaponInfo.text += " " + string.Format(Localization.instance.Get("weapon70"));
      }
      else if (weaponRepair < 1200)
      {
        this.weaponInfo.text += " " + string.Format(Localization.instance.Get("weapon80"));
      }
      else if (weaponRepair <= 1500)
      {
        this.weaponInfo.text += " " + string.Format(Localization.instance.Get("weapon90"));
      }
      else if (weaponRepair < 2000)
      {
        this.weaponInfo.text += " " + string.Format(Localization.instance.Get("weapon100"));
      }
    }
    else
      this.weaponInfo.text = string.Empty;
    // Hunger uses bands of ten points from 20 to 70, then one band for 70–109. The tint keeps red
    // at 1 and lowers green and blue together, moving from white toward red. Neighbouring bands
    // can share one text key and differ only in tint. For example, hungerPoints 45 reaches the
    // below-50 branch and shows Hungry at 0.608.
    if (FPSPlayer.hungerPoints < 20)
    {
      this.HUNGRY.color = new Color(1f, 1f, 1f);
      this.HUNGRY.text = string.Format(Localization.instance.Get("None"));
    }
    else if (FPSPlayer.hungerPoints < 30)
    {
      this.HUNGRY.color = new Color(1f, 0.88235295f, 0.88235295f);
      this.HUNGRY.text = string.Format(Localization.instance.Get("Low_Hungry"));
    }
    else if (FPSPlayer.hungerPoints < 40)
    {
      this.HUNGRY.color = new Color(1f, 0.7254902f, 0.7254902f);
      this.HUNGRY.text = string.Format(Localization.instance.Get("Low_Hungry"));
    }
    else if (FPSPlayer.hungerPoints < 50)
    {
      this.HUNGRY.color = new Color(1f, 0.60784316f, 0.60784316f);
      this.HUNGRY.text = string.Format(Localization.instance.Get("Hungry"));
    }
    else if (FPSPlayer.hungerPoints < 60)
    {
      this.HUNGRY.color = new Color(1f, 0.45098039f, 0.45098039f);
      this.HUNGRY.text = string.Format(Localization.instance.Get("Hungry"));
    }
    else if (FPSPlayer.hungerPoints < 70)
    {
      this.HUNGRY.color = new Color(1f, 0.33333334f, 0.33333334f);
      this.HUNGRY.text = string.Format(Localization.instance.Get("High_Hungry"));
    }
    else if (FPSPlayer.hungerPoints < 110)
    {
      this.HUNGRY.color = new Color(1f, 0.1764706f, 0.1764706f);
      this.HUNGRY.text = string.Format(Localization.instance.Get("Critical_Hungred"));
    }
    // Thirst uses the same bands and tints as hunger with its own keys. For example, thirstPoints
    // 55 shows Low_Dehydration at 0.451.
    if (FPSPlayer.thirstPoints < 20)
    {
      this.THRISTY.color = new Color(1f, 1f, 1f);
      this.THRISTY.text = string.Format(Localization.instance.Get("None"));
    }
    else if (FPSPlayer.thirstPoints < 30)
    {
      this.THRISTY.color = new Color(1f, 0.88235295f, 0.88235295f);
      this.THRISTY.text = string.Format(Localization.instance.Get("Low_Thristy"));
    }
    else if (FPSPlayer.thirstPoints < 40)
    {
      this.THRISTY.color = new Color(1f, 0.7254902f, 0.7254902f);
      this.THRISTY.text = string.Format(Localization.instance.Get("Thristy"));
    }
    else if (FPSPlayer.thirstPoints < 50)
    {
      this.THRISTY.color = new Color(1f, 0.60784316f, 0.60784316f);
      this.THRISTY.text = string.Format(Localization.instance.Get("Thristy"));
    }
    else if (FPSPlayer.thirstPoints < 60)
    {
      this.THRISTY.color = new Color(1f, 0.45098039f, 0.45098039f);
      this.THRISTY.text = string.Format(Localization.instance.Get("Low_Dehydration"));
    }
    else if (FPSPlayer.thirstPoints < 70)
    {
      this.THRISTY.color = new Color(1f, 0.33333334f, 0.33333334f);
      this.THRISTY.text = string.Format(Localization.instance.Get("Dehydration"));
    }
    else if (FPSPlayer.thirstPoints < 110)
    {
      this.THRISTY.color = new Color(1f, 0.1764706f, 0.1764706f);
      this.THRISTY.text = string.Format(Localization.instance.Get("Critical_Dehydration"));
    }
    // Game mode 5 disables the temperature label and skips the color bands. The body temperature
    // is still appended at the end, into the disabled label.
    if (BaseLogic.GAME_MODE == 5)
    {
      this.TEMPERATURE.enabled = false;
    }
    else
    {
      // The same seven tint bands as hunger, keyed on temperaturePoints.
      if (FPSPlayer.temperaturePoints < 20)
      {
        this.TEMPERATURE.color = new Color(1f, 1f, 1f);
        this.TEMPERATURE.text = "Heat / ";
      }
      else if (FPSPlayer.temperaturePoints < 30)
      {
        this.TEMPERATURE.color = new Color(1f, 0.88235295f, 0.88235295f);
        this.TEMPERATURE.text = "Heat / ";
      }
      else if (FPSPlayer.temperaturePoints < 40)
      {
        this.TEMPERATURE.color = new Color(1f, 0.7254902f, 0.7254902f);
        this.TEMPERATURE.text = "Low Cold / ";
      }
      else if (FPSPlayer.temperaturePoints < 50)
      {
        this.TEMPERATURE.color = new Color(1f, 0.60784316f, 0.60784316f);
        this.TEMPERATURE.text = "Cold / ";
      }
      else if (FPSPlayer.temperaturePoints < 60)
      {
        this.TEMPERATURE.color = new Color(1f, 0.45098039f, 0.45098039f);
        this.TEMPERATURE.text = "Cold / ";
      }
      else if (FPSPlayer.temperaturePoints < 70)
      {
        this.TEMPERATURE.color = new Color(1f, 0.33333334f, 0.33333334f);
        this.TEMPERATURE.text = "Frostbite / ";
      }
      else if (FPSPlayer.temperaturePoints < 110)
      {
        this.TEMPERATURE.color = new Color(1f, 0.1764706f, 0.1764706f);
        this.TEMPERATURE.text = "Critical Frostbite / ";
      }
      this.TEMPERATURE.text = string.Empty;
    }
    // Health is tested from high to low, so the first threshold at or below hitPointsReal wins: 90
    // and up Healthy, 75–89 Light_Wounded, 40–74 Wounded in three tints, 30–39 Severe_Wounded,
    // 0–29 Critical_Wounded. For example, 65 matches the 60-or-more branch. Negative values match
    // no branch and leave the label as it was.
    if (FPSPlayer.hitPointsReal >= 90)
    {
      this.HEALTH.color = new Color(1f, 1f, 1f);
      this.HEALTH.text = string.Format(Localization.instance.Get("Healthy"));
    }
    else if (FPSPlayer.hitPointsReal >= 75)
    {
      this.HEALTH.color = new Color(1f, 0.88235295f, 0.88235295f);
      this.HEALTH.text = string.Format(Localization.instance.Get("Light_Wounded"));
    }
    else if (FPSPlayer.hitPointsReal >= 60)
    {
      this.HEALTH.color = new Color(1f, 0.7254902f, 0.7254902f);
      this.HEALTH.text = string.Format(Localization.instance.Get("Wounded"));
    }
    else if (FPSPlayer.hitPointsReal >= 50)
    {
      this.HEALTH.color = new Color(1f, 0.60784316f, 0.60784316f);
      this.HEALTH.text = string.Format(Localization.instance.Get("Wounded"));
    }
    else if (FPSPlayer.hitPointsReal >= 40)
    {
      this.HEALTH.color = new Color(1f, 0.45098039f, 0.45098039f);
      this.HEALTH.text = string.Format(Localization.instance.Get("Wounded"));
    }
    else if (FPSPlayer.hitPointsReal >= 30)
    {
      this.HEALTH.color = new Color(1f, 0.33333334f, 0.33333334f);
      this.HEALTH.text = string.Format(Localization.instance.Get("Severe_Wounded"));
    }
    else if (FPSPlayer.hitPointsReal >= 0)
    {
      this.HEALTH.color = new Color(1f, 0.1764706f, 0.1764706f);
      this.HEALTH.text = string.Format(Localization.instance.Get("Critical_Wounded"));
    }
    // Body temperature falls linearly from 36.6 as temperaturePoints rise, by one degree per 8.83
    // points: 0 gives 36.6, 44.15 gives 31.6 and 88.3 gives 26.6.
    double bodyTemperature = 36.6f - FPSPlayer.temperaturePoints / 8.83f;
    // The value is rounded to one decimal place and appended with " C", for example "31.6 C".
    this.TEMPERATURE.text += (float) Math.Round(bodyTemperature, 1) + " C";
    // Money is shown after a "$ " prefix, for example "$ 1000".
    this.MONEY_LABEL.text = "$ " + BaseLogic.PLAYER_MONEY;
  }

  /// <summary>
  /// Public entry point that redraws the panel. It clears the hover text, refreshes status through
  /// UpdateHero, then draws either the shop or the inventory grid depending on BaseLogic.inBuyZone.
  /// Update never redraws the grids, so callers must invoke this after changing slots, the hint
  /// index, the weapon pack or the buy-zone flag.
  /// </summary>
  public void CheckInventory()
  {
    this.NAME.text = string.Empty;
    this.UpdateHero();
    // Inside a buy zone the shop replaces the inventory grid; outside one, the reverse happens in
    // the else branch.
    if (BaseLogic.inBuyZone)
    {
      this._WEAPONS_SHOP.SetActive(true);
      this._INVENTORY_SLOTS.SetActive(false);
      // Each recognized pack overwrites all eight shop positions. The three checks are independent
      // ifs, but the values 0, 1 and 2 cannot match more than one of them.
      if (this.WEAPONS_PACK == 0)
      {
        this.WEAPON_SLOT[0] = 12;
        this.WEAPON_SLOT[1] = 7;
        this.WEAPON_SLOT[2] = 2;
        this.WEAPON_SLOT[3] = 8;
        this.WEAPON_SLOT[4] = 14;
        this.WEAPON_SLOT[5] = 15;
        this.WEAPON_SLOT[6] = 23;
        this.WEAPON_SLOT[7] = 4;
      }
      if (this.WEAPONS_PACK == 1)
      {
        this.WEAPON_SLOT[0] = 5;
        this.WEAPON_SLOT[1] = 6;
        this.WEAPON_SLOT[2] = 27;
        this.WEAPON_SLOT[3] = 25;
        this.WEAPON_SLOT[4] = 26;
        this.WEAPON_SLOT[5] = 18;
        this.WEAPON_SLOT[6] = 24;
        this.WEAPON_SLOT[7] = 19;
      }
      // Id 27 appears in both pack 1 and pack 2, so either pack offers it.
      if (this.WEAPONS_PACK == 2)
      {
        this.WEAPON_SLOT[0] = 10;
        this.WEAPON_SLOT[1] = 11;
        this.WEAPON_SLOT[2] = 16;
        this.WEAPON_SLOT[3] = 17;
        this.WEAPON_SLOT[4] = 20;
        this.WEAPON_SLOT[5] = 21;
        this.WEAPON_SLOT[6] = 28;
        this.WEAPON_SLOT[7] = 27;
      }
      // For each shop position, the loop colors the button, sets the hover text if the hint points
      // here, then shows or hides the weapon sprite.
      for (int index = 0; index < this.SLOT_WEAPON.Length; ++index)
      {
        if (BaseLogic.PLAYER_ACTIVE_SLOT_REAL == index)
        {
          // The active shop slot turns red, where the inventory grid marks its active slot with
          // translucent white instead.
          this.SLOT_WEAPON_BUTTON[index].defaultColor = Color.red;
          this.SLOT_WEAPON_BUTTON[index].UpdateColor(true, true);
        }
        else
        {
          this.SLOT_WEAPON_BUTTON[index].defaultColor = new Color(0.0f, 0.0f, 0.0f, 0.4f);
          this.SLOT_WEAPON_BUTTON[index].UpdateColor(true, true);
        }
        // The hover text is the weapon's display name, a newline, and its price wrapped in NGUI's
        // [800000] color markup, read from WEAPON_PRICE by id. For example, pack 0 position 0
        // holds id 12, which gives "Makarov" and "Price: $150". An id with no branch leaves NAME
        // empty.
        if (BaseLogic.PLAYER_ACTIVE_HINT == index)
        {
          if (this.WEAPON_SLOT[index] == 2)
            this.NAME.text = "Colt Phytoon\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 4)
            this.NAME.text = "M4A1\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 5)
            this.NAME.text = "AK74\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 6)
            this.NAME.text = "HK G3\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 7)
            this.NAME.text = "Mauser C96\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 8)
            this.NAME.text = "Glock\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 10)
            this.NAME.text = "Mosina Rifle\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 11)
            this.NAME.text = "SVD Rifle\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 12)
            this.NAME.text = "Makarov\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 14)
            this.NAME.text = "PP-91\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 15)
            this.NAME.text = "PP-2000\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 16)
            this.NAME.text = "Pecheneg\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 17)
            this.NAME.text = "VSS\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 18)
            this.NAME.text = "HKSL8\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 19)
            this.NAME.text = "Sayga 12 mod. 340\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 20)
            this.NAME.text = "Sako TRG Sniper Rifle\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 21)
            this.NAME.text = "RPK-74\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 23)
            this.NAME.text = "AKS-74U\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 24)
            this.NAME.text = "SKS-45 Rifle\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 25)
            this.NAME.text = "AK-107\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 26)
            this.NAME.text = "AK-12\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 27)
            this.NAME.text = "AKMS\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
          else if (this.WEAPON_SLOT[index] == 28)
            this.NAME.text = "MK14 Rifle\n[800000]Price: $" + this.WEAPON_PRICE[this.WEAPON_SLOT[index]];
        }
        // Id 0 hides the sprite with alpha 0; any other id shows it, and ids without their own
        // artwork use the "box" sprite. An id with no branch keeps whatever sprite the slot showed
        // before.
        if (this.WEAPON_SLOT[index] != 0)
        {
          this.SLOT_WEAPON[index].alpha = 1f;
          if (this.WEAPON_SLOT[index] == 2)
            this.SLOT_WEAPON[index].spriteName = "weapon_Colt";
          else if (this.WEAPON_SLOT[index] == 4)
            this.SLOT_WEAPON[index].spriteName = "weapon_M4A1";
          else if (this.WEAPON_SLOT[index] == 5)
            this.SLOT_WEAPON[index].spriteName = "weapon_AK47";
          else if (this.WEAPON_SLOT[index] == 6)
            this.SLOT_WEAPON[index].spriteName = "weapon_HK";
          else if (this.WEAPON_SLOT[index] == 7)
            this.SLOT_WEAPON[index].spriteName = "box";
          else if (this.WEAPON_SLOT[index] == 8)
            this.SLOT_WEAPON[index].spriteName = "weapon_Glock";
          else if (this.WEAPON_SLOT[index] == 10)
            this.SLOT_WEAPON[index].spriteName = "weapon_Mosina";
          else if (this.WEAPON_SLOT[index] == 11)
            this.SLOT_WEAPON[index].spriteName = "weapon_SVD";
          else if (this.WEAPON_SLOT[index] == 12)
            this.SLOT_WEAPON[index].spriteName = "box";
          else if (this.WEAPON_SLOT[index] == 14)
            this.SLOT_WEAPON[index].spriteName = "box";
          else if (this.WEAPON_SLOT[index] == 15)
            this.SLOT_WEAPON[index].spriteName = "box";
          else if (this.WEAPON_SLOT[index] == 16)
            this.SLOT_WEAPON[index].spriteName = "weapon_Pecheneg";
          else if (this.WEAPON_SLOT[index] == 17)
            this.SLOT_WEAPON[index].spriteName = "weapon_VSS";
          else if (this.WEAPON_SLOT[index] == 18)
            this.SLOT_WEAPON[index].spriteName = "weapon_HKSL8";
          else if (this.WEAPON_SLOT[index] == 19)
            this.SLOT_WEAPON[index].spriteName = "weapon_Sayga";
          else if (this.WEAPON_SLOT[index] == 20)
            this.SLOT_WEAPON[index].spriteName = "weapon_Sako";
          else if (this.WEAPON_SLOT[index] == 21)
            this.SLOT_WEAPON[index].spriteName = "weapon_RPK";
          else if (this.WEAPON_SLOT[index] == 23)
            this.SLOT_WEAPON[index].spriteName = "box";
          else if (this.WEAPON_SLOT[index] == 24)
            this.SLOT_WEAPON[index].spriteName = "weapon_SKS";
          else if (this.WEAPON_SLOT[index] == 25)
            this.SLOT_WEAPON[index].spriteName = "box";
          else if (this.WEAPON_SLOT[index] == 26)
            this.SLOT_WEAPON[index].spriteName = "box";
          else if (this.WEAPON_SLOT[index] == 27)
            this.SLOT_WEAPON[index].spriteName = "box";
          else if (this.WEAPON_SLOT[index] == 28)
            this.SLOT_WEAPON[index].spriteName = "weapon_MK14";
        }
        else
          this.SLOT_WEAPON[index].alpha = 0.0f;
      }
    }
    else
    {
      // Outside the buy zone, each inventory slot is redrawn from BaseLogic.PLAYER_SLOT_REAL,
      // which holds the item id, and PLAYER_SLOT_COUNT_REAL, which holds the amount, both indexed
      // by slot.
      this._WEAPONS_SHOP.SetActive(false);
      this._INVENTORY_SLOTS.SetActive(true);
      for (int index = 0; index < this.SLOT.Length; ++index)
      {
        // The count label is cleared first, so a slot that has been emptied or lost its count
        // shows no stale number.
        this.SLOT_LABEL[index].text = string.Empty;
        if (BaseLogic.PLAYER_ACTIVE_HINT == index)
        {
          // Hover text is a localized template, mostly filled with the slot's count as argument 0.
          // Keys for single tools, scopes and keys are passed without an argument. A few items,
          // such as mines and grenades, use literal text instead of a key.
          this.NAME.text = string.Empty;
          if (BaseLogic.PLAYER_SLOT_REAL[index] == 1)
            this.NAME.text += string.Format(Localization.instance.Get("Cans_Soup"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 2)
            this.NAME.text += string.Format(Localization.instance.Get("Cans_Porridge"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 3)
            this.NAME.text += string.Format(Localization.instance.Get("Opener_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 4)
            this.NAME.text += string.Format(Localization.instance.Get("Raw_fish"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 5)
            this.NAME.text += string.Format(Localization.instance.Get("Cans_sprat"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 6)
            this.NAME.text += string.Format(Localization.instance.Get("Lighter"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 7)
            this.NAME.text += string.Format(Localization.instance.Get("Cans_Tinned_meat"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 8)
            this.NAME.text += string.Format(Localization.instance.Get("Beer"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 9)
            this.NAME.text += string.Format(Localization.instance.Get("Whiskey"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 10)
            this.NAME.text += string.Format(Localization.instance.Get("Cola"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 11)
            this.NAME.text += string.Format(Localization.instance.Get("Dry_breakfast"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 12)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_M4"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 13)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_AK"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 14)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_GLOCK"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 15)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_HK"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 16)
            this.NAME.text += string.Format(Localization.instance.Get("12_caliber_cartridges"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 17)
            this.NAME.text += string.Format(Localization.instance.Get("Cans_Soup"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 18)
            this.NAME.text += string.Format(Localization.instance.Get("Cans_Porridge"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 19)
            this.NAME.text += string.Format(Localization.instance.Get("Cans_Tinned_meat"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 20)
            this.NAME.text += string.Format(Localization.instance.Get("Cans_sprat"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 21)
            this.NAME.text += string.Format(Localization.instance.Get("Charge_from_Mauser_C96"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 22)
            this.NAME.text += string.Format(Localization.instance.Get("357_Magnum_cartridges"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 23)
            this.NAME.text += string.Format(Localization.instance.Get("Cartridges_5.45x39"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 24)
            this.NAME.text += string.Format(Localization.instance.Get("Cartridges_5.56x45_Nato"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 25)
            this.NAME.text += string.Format(Localization.instance.Get("Cartridges_7.62x51"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 26)
            this.NAME.text += string.Format(Localization.instance.Get("Cartridges_9x19"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 27)
            this.NAME.text += string.Format(Localization.instance.Get("Scissors_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 28)
            this.NAME.text += string.Format(Localization.instance.Get("Pepsi"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 29)
            this.NAME.text += string.Format(Localization.instance.Get("Lemonade"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 30)
            this.NAME.text += string.Format(Localization.instance.Get("Syringe_antibiotic_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 31)
            this.NAME.text += string.Format(Localization.instance.Get("Syringe_anabolic_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 32)
            this.NAME.text += string.Format(Localization.instance.Get("Syringe_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 33)
            this.NAME.text += string.Format(Localization.instance.Get("Firewood_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 34)
            this.NAME.text += string.Format(Localization.instance.Get("Firewood_gasoline_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 35)
            this.NAME.text += string.Format(Localization.instance.Get("Gasoline"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 36)
            this.NAME.text += string.Format(Localization.instance.Get("Gas"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 37)
            this.NAME.text += string.Format(Localization.instance.Get("Cartridges_7.62x54"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 38)
            this.NAME.text += string.Format(Localization.instance.Get("Penicillin"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 39)
            this.NAME.text += string.Format(Localization.instance.Get("Lighter"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 40)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_SVD"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 41)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_Makarov_gun"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 42)
            this.NAME.text += string.Format(Localization.instance.Get("Cartridges_9x18"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 43)
            this.NAME.text += string.Format(Localization.instance.Get("Fuze_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 44)
            this.NAME.text += string.Format(Localization.instance.Get("Bandage"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 45)
            this.NAME.text += string.Format(Localization.instance.Get("Ammonal_1"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 46)
            this.NAME.text += string.Format(Localization.instance.Get("Ammonal_2"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 47)
            this.NAME.text += string.Format(Localization.instance.Get("Ammonal_3"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 48)
            this.NAME.text += string.Format(Localization.instance.Get("Ignition_cartridge_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 49)
            this.NAME.text += string.Format(Localization.instance.Get("Vitamins"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 50)
            this.NAME.text += string.Format(Localization.instance.Get("Anabolic"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 51)
            this.NAME.text += string.Format(Localization.instance.Get("Potato_Fresh"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 52)
            this.NAME.text += string.Format(Localization.instance.Get("Potato_Baked"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 53)
            this.NAME.text += string.Format(Localization.instance.Get("Scope_ACOG_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 54)
            this.NAME.text += string.Format(Localization.instance.Get("Scope_PU-3.5_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 55)
            this.NAME.text += string.Format(Localization.instance.Get("Fried_fish"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 56)
            this.NAME.text += string.Format(Localization.instance.Get("Raw_meat"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 57)
            this.NAME.text += string.Format(Localization.instance.Get("Fried_meat"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 58)
            this.NAME.text += string.Format(Localization.instance.Get("Scope_PSO_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 59)
            this.NAME.text += string.Format(Localization.instance.Get("Mineral_water"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 60)
            this.NAME.text += string.Format(Localization.instance.Get("Juice"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 61)
            this.NAME.text += string.Format(Localization.instance.Get("Raw_poultry"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 62)
            this.NAME.text += string.Format(Localization.instance.Get("Fried_poultry"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 63)
            this.NAME.text += string.Format(Localization.instance.Get("Charge_battery_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 64)
            this.NAME.text += string.Format(Localization.instance.Get("Portable_radio_set_out"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 65)
          {
            // The radio's text key depends on BaseLogic.RADIO: 1 selects Portable_radio_set_101,
            // and any other value selects Portable_radio_set_100.
            if (BaseLogic.RADIO == 1)
              this.NAME.text += string.Format(Localization.instance.Get("Portable_radio_set_101"));
            else
              this.NAME.text += string.Format(Localization.instance.Get("Portable_radio_set_100"));
          }
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 66)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_PP-91"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 67)
            this.NAME.text += string.Format(Localization.instance.Get("Tactical_flashlight_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 68)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_PP-2000"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 69)
            this.NAME.text += string.Format(Localization.instance.Get("Cartridge_box_for_PKM"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 70)
            this.NAME.text += string.Format(Localization.instance.Get("item_70_key_hospital"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 71)
            this.NAME.text += string.Format(Localization.instance.Get("item_71_key_shool"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 72)
            this.NAME.text += string.Format(Localization.instance.Get("item_72_key_army"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 73)
            this.NAME.text += string.Format(Localization.instance.Get("item_73_flask"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 74)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_VSS"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 75)
            this.NAME.text += string.Format(Localization.instance.Get("Cartridges_9х39"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 76)
            this.NAME.text += string.Format(Localization.instance.Get("Accumulator_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 77)
            this.NAME.text += string.Format(Localization.instance.Get("Gasoline"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 78)
            this.NAME.text += string.Format(Localization.instance.Get("Turn-screw_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 79)
            this.NAME.text += string.Format(Localization.instance.Get("item_79_map"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 80)
            this.NAME.text += "Противтанковая мина";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 81)
            this.NAME.text += "Противопехотная мина";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 82)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_HK_SL8"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 83)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_Saiga_12"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 84)
            this.NAME.text += string.Format(Localization.instance.Get("Collimator_scope_New"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 85)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_TRG"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 86)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_RPK74"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 87)
            this.NAME.text += string.Format(Localization.instance.Get("Rotten_carrot"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 88)
            this.NAME.text += string.Format(Localization.instance.Get("Rotten_tomato"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 89)
            this.NAME.text += string.Format(Localization.instance.Get("Rotten_radish"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 90)
            this.NAME.text += string.Format(Localization.instance.Get("Rotten_banana"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 91)
            this.NAME.text += string.Format(Localization.instance.Get("Rotten_apple"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 92)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_SKS"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 93)
            this.NAME.text += string.Format(Localization.instance.Get("Cartridges_7.62x39"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 94)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_AK12"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 95)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_AKM"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 96)
            this.NAME.text += string.Format(Localization.instance.Get("Magazine_for_MK14"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 97)
            this.NAME.text += string.Format(Localization.instance.Get("Scope_TBO"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 98)
            this.NAME.text += "Grenade RGD";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 99)
            this.NAME.text += "Grenade F1";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 100)
            this.NAME.text += "Grenade RGD Mine";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 101)
            this.NAME.text += "Grenade F1 Mine";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 102)
            this.NAME.text += "50mm Fugas";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 103)
            this.NAME.text += "100mm Fugas";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 104)
            this.NAME.text += string.Format(Localization.instance.Get("item_104_sil"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 105)
            this.NAME.text += string.Format(Localization.instance.Get("item_105_oil"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 106)
            this.NAME.text += string.Format(Localization.instance.Get("item_106"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 107)
            this.NAME.text += string.Format(Localization.instance.Get("item_107"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 108)
            this.NAME.text += string.Format(Localization.instance.Get("item_108"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 109)
            this.NAME.text += string.Format(Localization.instance.Get("item_109"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 110)
            this.NAME.text += string.Format(Localization.instance.Get("item_110"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 111)
            this.NAME.text += string.Format(Localization.instance.Get("item_111"));
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 112)
            this.NAME.text += string.Format(Localization.instance.Get("item_112"), BaseLogic.PLAYER_SLOT_COUNT_REAL[index]);
        }
        // Item id 0 marks an empty slot and hides the sprite. Any other id shows the sprite and
        // selects it by id.
        if (BaseLogic.PLAYER_SLOT_REAL[index] != 0)
        {
          this.SLOT[index].alpha = 1f;
          // The count label is shown only for counts above 0 other than exactly 100. For example,
          // 30 prints "30", while 0 and 100 print nothing.
          if (BaseLogic.PLAYER_SLOT_COUNT_REAL[index] > 0 && BaseLogic.PLAYER_SLOT_COUNT_REAL[index] != 100)
            this.SLOT_LABEL[index].text = string.Empty + BaseLogic.PLAYER_SLOT_COUNT_REAL[index];
          // Most sprite names begin with the item id, so this chain reads as a direct id-to-name
          // table. An id above 112 keeps the slot's previous sprite.
          if (BaseLogic.PLAYER_SLOT_REAL[index] == 1)
            this.SLOT[index].spriteName = "01_canned";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 2)
            this.SLOT[index].spriteName = "02_canned";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 3)
            this.SLOT[index].spriteName = "03_canopener";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 4)
            this.SLOT[index].spriteName = "04_fish";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 5)
            this.SLOT[index].spriteName = "05_canned";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 6)
            this.SLOT[index].spriteName = "06_lighter";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 7)
            this.SLOT[index].spriteName = "07_canned";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 8)
            this.SLOT[index].spriteName = "08_beer";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 9)
            this.SLOT[index].spriteName = "09_whiskey";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 10)
            this.SLOT[index].spriteName = "10_cola";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 11)
            this.SLOT[index].spriteName = "11_flakes";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 12)
            this.SLOT[index].spriteName = "12_mag_m4a1";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 13)
            this.SLOT[index].spriteName = "13_mag_ak74";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 14)
            this.SLOT[index].spriteName = "14_mag_glock";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 15)
            this.SLOT[index].spriteName = "15_mag_hk";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 16)
            this.SLOT[index].spriteName = "16_mag_shotgun";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 17)
            this.SLOT[index].spriteName = "17_canned_open01";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 18)
            this.SLOT[index].spriteName = "18_canned_open02";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 19)
            this.SLOT[index].spriteName = "19_canned_open07";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 20)
            this.SLOT[index].spriteName = "20_canned_open05";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 21)
            this.SLOT[index].spriteName = "21_mag_mauser";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 22)
            this.SLOT[index].spriteName = "22_ammo_colt";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 23)
            this.SLOT[index].spriteName = "23_ammo_ak74";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 24)
            this.SLOT[index].spriteName = "24_ammo_m4a1";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 25)
            this.SLOT[index].spriteName = "25_ammo_hk";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 26)
            this.SLOT[index].spriteName = "26_ammo_glock";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 27)
            this.SLOT[index].spriteName = "27_scissors";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 28)
            this.SLOT[index].spriteName = "28_pepsi";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 29)
            this.SLOT[index].spriteName = "29_limonad";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 30)
            this.SLOT[index].spriteName = "30_nark_blue";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 31)
            this.SLOT[index].spriteName = "31_nark_red";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 32)
            this.SLOT[index].spriteName = "32_nark_new";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 33)
            this.SLOT[index].spriteName = "33_drova";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 34)
            this.SLOT[index].spriteName = "34_drova_benz";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 35)
            this.SLOT[index].spriteName = "35_benz";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 36)
            this.SLOT[index].spriteName = "36_gas";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 37)
            this.SLOT[index].spriteName = "37_ammo_mosina";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 38)
            this.SLOT[index].spriteName = "38_penicillin";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 39)
            this.SLOT[index].spriteName = "39_zippa";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 40)
            this.SLOT[index].spriteName = "40_mag_svd";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 41)
            this.SLOT[index].spriteName = "41_mag_pm";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 42)
            this.SLOT[index].spriteName = "42_ammo_pm";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 43)
            this.SLOT[index].spriteName = "43_fitil";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 44)
            this.SLOT[index].spriteName = "44_bint";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 45)
            this.SLOT[index].spriteName = "45_ammonal";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 46)
            this.SLOT[index].spriteName = "46_ammonal2";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 47)
            this.SLOT[index].spriteName = "47_ammonal3";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 48)
            this.SLOT[index].spriteName = "48_zapal";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 49)
            this.SLOT[index].spriteName = "49_vitamins";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 50)
            this.SLOT[index].spriteName = "50_pervitin";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 51)
            this.SLOT[index].spriteName = "51_pateto";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 52)
            this.SLOT[index].spriteName = "52_pateto_cooked";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 53)
            this.SLOT[index].spriteName = "53_mod_acog";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 54)
            this.SLOT[index].spriteName = "54_mod_pu35";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 55)
            this.SLOT[index].spriteName = "55_fish_cooked";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 56)
            this.SLOT[index].spriteName = "56_meat";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 57)
            this.SLOT[index].spriteName = "57_meat_cooked";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 58)
            this.SLOT[index].spriteName = "58_mod_pso";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 59)
            this.SLOT[index].spriteName = "59_water";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 60)
            this.SLOT[index].spriteName = "60_juice";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 61)
            this.SLOT[index].spriteName = "61_bird";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 62)
            this.SLOT[index].spriteName = "62_bird_cooked";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 63)
            this.SLOT[index].spriteName = "63_battery";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 64)
            this.SLOT[index].spriteName = "64_radio_empty";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 65)
            this.SLOT[index].spriteName = "65_radio_full";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 66)
            this.SLOT[index].spriteName = "66_mag_pp91";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 67)
            this.SLOT[index].spriteName = "66_mag_pp91";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 68)
            this.SLOT[index].spriteName = "68_mag_pp2000";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 69)
            this.SLOT[index].spriteName = "69_mag_pecheneg";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 70)
            this.SLOT[index].spriteName = "70_mag_pps43";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 71)
            this.SLOT[index].spriteName = "71_mag_thompson";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 72)
            this.SLOT[index].spriteName = "72_mag_tt";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 73)
            this.SLOT[index].spriteName = "73_ammo_nagan";
          // Second part of the id-to-sprite table, covering ids 74 to 112. These ids never match
          // the earlier chain, so the result is the same as continuing it.
          if (BaseLogic.PLAYER_SLOT_REAL[index] == 74)
            this.SLOT[index].spriteName = "74_mag_vss";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 75)
            this.SLOT[index].spriteName = "75_ammo_vss";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 76)
            this.SLOT[index].spriteName = "76_akb";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 77)
            this.SLOT[index].spriteName = "77_benz2";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 78)
            this.SLOT[index].spriteName = "78_otvertka";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 79)
            this.SLOT[index].spriteName = "79_bomb";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 80)
            this.SLOT[index].spriteName = "80_at_mine";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 81)
            this.SLOT[index].spriteName = "81_ap_mine";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 82)
            this.SLOT[index].spriteName = "82_mag_hksl8";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 83)
            this.SLOT[index].spriteName = "83_mag_saiga";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 84)
            this.SLOT[index].spriteName = "84_mod_collimator";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 85)
            this.SLOT[index].spriteName = "85_mag_trg";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 86)
            this.SLOT[index].spriteName = "86_mag_rpk74";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 87)
            this.SLOT[index].spriteName = "87_carrot";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 88)
            this.SLOT[index].spriteName = "88_tomato";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 89)
            this.SLOT[index].spriteName = "89_radish";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 90)
            this.SLOT[index].spriteName = "90_banana";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 91)
            this.SLOT[index].spriteName = "91_apple";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 92)
            this.SLOT[index].spriteName = "92_mag_sks";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 93)
            this.SLOT[index].spriteName = "93_ammo_sks";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 94)
            this.SLOT[index].spriteName = "94_mag_ak12";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 95)
            this.SLOT[index].spriteName = "95_mag_akms";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 96)
            this.SLOT[index].spriteName = "96_mag_mk14";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 97)
            this.SLOT[index].spriteName = "97_mod_tbo";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 98)
            this.SLOT[index].spriteName = "98_grenade_rgd";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 99)
            this.SLOT[index].spriteName = "99_grenade_f1";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 100)
            this.SLOT[index].spriteName = "100_grenade_rgdm";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 101)
            this.SLOT[index].spriteName = "101_grenade_f1m";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 102)
            this.SLOT[index].spriteName = "102_fugas_50mm";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 103)
            this.SLOT[index].spriteName = "103_fugas_100mm";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 104)
            this.SLOT[index].spriteName = "104_ammo_30mm";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 105)
            this.SLOT[index].spriteName = "105_rifle_oil";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 106)
            this.SLOT[index].spriteName = "106_shompol";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 107)
            this.SLOT[index].spriteName = "107_mod_planka";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 108)
            this.SLOT[index].spriteName = "108_map";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 109)
            this.SLOT[index].spriteName = "109_mag_mas56";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 110)
            this.SLOT[index].spriteName = "110_mag_bizon";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 111)
            this.SLOT[index].spriteName = "111_mod_mas56";
          else if (BaseLogic.PLAYER_SLOT_REAL[index] == 112)
            this.SLOT[index].spriteName = "112_mag_fnfal";
        }
        else
          this.SLOT[index].alpha = 0.0f;
      }
    }
  }
}
