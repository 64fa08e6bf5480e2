/*
 * Handles clicks on main-menu buttons. Each instance carries an ID_BUTTON code, and ClickButton
 * branches on that code to start a match, switch language, list or join rooms, open shop and
 * purchase pages, or toggle settings. Most branches write static fields on BaseLogic and send
 * messages by name to TARGET, to TARGET2, or to the GUI object found in Start. The shop buttons
 * share state through TARGET2, whose MainMenuButton.roomName holds the offer key on show.
 * DonateNext and DonateBack move that key around a fixed cycle and update the price label and VIP
 * id to match.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {

	/// <summary>
	/// Selects the branch of ClickButton that runs; a code no branch matches makes the click do
	/// nothing once the early checks pass.
	/// </summary>
	public int ID_BUTTON;
	/// <summary>
	/// Receives most SendMessage calls; for the shop cycling buttons it must also carry the UILabel
	/// that SetPrice writes.
	/// </summary>
	public GameObject TARGET;
	/// <summary>
	/// Shop buttons read and write the offer key in this object's MainMenuButton.roomName, while
	/// the game-mode buttons use its UILabel to show the current mode.
	/// </summary>
	public GameObject TARGET2;
	public GameObject fpsGUI;
	/// <summary>
	/// Room to join for code 500 and the page function called for code 1001; on the TARGET2 shop
	/// button it is the current offer key, such as order2.
	/// </summary>
	public string roomName = string.Empty;
	
	/// <summary>
	/// Time of the last server-list refresh or mode switch, shared as the throttle for codes 502,
	/// 504 and 505.
	/// </summary>
	float _updateTimer = 0f;
	/// <summary>
	/// Set in Awake so that clicks in the first 0.2 seconds of the object's life are dropped.
	/// </summary>
	float _freezeTimer = 0;
	
	void Awake(){
		// Remember current time
		_freezeTimer = Time.time;
	}
	
	void Start(){
		// Found by exact scene name, so the menu GUI object must exist under that name before any
		// branch messages fpsGUI.
		fpsGUI = GameObject.Find("!!!FPS MainMenu GUI");
	}
	
	void LoadHeroStatus(){	
	}
	
	void Update () {
		
	}
	
	public void ClickButton(){	
	
		// Example: with Awake at 3.0 s, a click at 3.1 s returns here and a click at 3.25 s goes
		// on.
		if(Time.time < _freezeTimer+0.2f)return;
	
		// Any non-zero BAN2 blocks every button, quit and language included.
		if(BaseLogic.BAN2 != 0){
			Debug.Log("Banned!");
			return;	
		}
		
		if(ID_BUTTON == 1){
			// Integer Random.Range excludes its upper bound, so the side is 1 or 2.
			BaseLogic.SetSide(Random.Range(1,3));
			Debug.Log("SIDE: " + BaseLogic.SideReal);
			BaseLogic.GAME_MODE=1;
			TARGET.SendMessage("LoadLevelFunc",1);	
		}else if(ID_BUTTON == 400){
			Localization.instance.currentLanguage = "English";
			BaseLogic.LANGUAGE = 1;
			// The language code is stored under the key local so it persists across sessions;
			// codes 401 and 402 do the same with 2 and 3.
			PlayerPrefs.SetInt("local",BaseLogic.LANGUAGE);
		}else if(ID_BUTTON == 401){
			Localization.instance.currentLanguage = "German";	
			BaseLogic.LANGUAGE = 2;
			PlayerPrefs.SetInt("local",BaseLogic.LANGUAGE);
		}else if(ID_BUTTON == 402){
			Localization.instance.currentLanguage = "Russian";
			BaseLogic.LANGUAGE = 3;
			PlayerPrefs.SetInt("local",BaseLogic.LANGUAGE);
		}else if(ID_BUTTON==100){
			Application.Quit();	
		}else if(ID_BUTTON == 2){
			fpsGUI.SendMessage("ShowServerMenu");
			TARGET.SendMessage("UpdateServerList");
		}else if(ID_BUTTON == 76){
			fpsGUI.SendMessage("ShowHelpMenu");
		}else if(ID_BUTTON == 3 && BaseLogic.LOADING_COMPLETE){
			fpsGUI.SendMessage("ShowShopMenu");	
			// Sets the VIP id for the offer key TARGET2 holds. The step is uneven: order10 gives 9
			// but order11 gives 12. Keys not listed leave the VIP id unchanged.
			if(TARGET2.GetComponent<MainMenuButton>().roomName == "order2"){
				BaseLogic.SetVIP(1);	
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order3"){
				BaseLogic.SetVIP(2);	
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order4"){
				BaseLogic.SetVIP(3);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order5"){
				BaseLogic.SetVIP(4);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order6"){
				BaseLogic.SetVIP(5);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order7"){
				BaseLogic.SetVIP(6);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order8"){
				BaseLogic.SetVIP(7);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order9"){
				BaseLogic.SetVIP(8);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order10"){
				BaseLogic.SetVIP(9);	
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order11"){
				BaseLogic.SetVIP(12);	
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order12"){
				BaseLogic.SetVIP(13);	
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order13"){
				BaseLogic.SetVIP(14);	
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order14"){
				BaseLogic.SetVIP(15);	
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order15"){
				BaseLogic.SetVIP(16);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order16"){
				BaseLogic.SetVIP(17);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order17"){
				BaseLogic.SetVIP(18);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order18"){
				BaseLogic.SetVIP(19);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order19"){
				BaseLogic.SetVIP(20);		
			}
		}else if(ID_BUTTON==4){	
			// BT2 is checked first, then game_mode, and the last page is the fallback; the page
			// opens through Application.ExternalCall.
			if(BaseLogic.BT2){
				Application.ExternalCall("OpenVKURL","http://vk.com/club_example_two");
			}else{
				if(BaseLogic.game_mode == "vk.com"){
					Application.ExternalCall("OpenVKURL","http://vk.com/club_example");
				}else if(BaseLogic.game_mode == "ok.ru"){
					Application.ExternalCall("OpenVKURL","http://ok.ru/group_example");
				}else{
					Application.ExternalCall("OpenVKURL","https://www.facebook.com/ExampleGameCommunity");
				}
			}
		}else if(ID_BUTTON==5){
			// Picks a page by game_mode in the same way as code 4, but without the BT2 check.
			if(BaseLogic.game_mode == "vk.com"){
				Application.ExternalCall("OpenVKURL","http://vk.com/topic_example_help");
			}else if(BaseLogic.game_mode == "ok.ru"){
				Application.ExternalCall("OpenVKURL","http://ok.ru/group_example/topic/example_help");
			}else{
				Application.ExternalCall("OpenVKURL","https://www.facebook.com/notes/example/help/example_help");
			}
		}else if(ID_BUTTON == 6){
			fpsGUI.SendMessage("ShowClanMenu");
		}else if(ID_BUTTON == 500){
			// Skips joining a room with fewer than three free slots. Example: with maxPlayers 10,
			// a room of 8 gives 8 > 7, so the list is refreshed and the click ends. A room of 7
			// can still be joined.
			foreach (RoomInfo room in PhotonNetwork.GetRoomList())
			{
				if(room.name == roomName && room.playerCount >room.maxPlayers-3){
					GameObject.Find("!!!Network").SendMessage("UpdateServerList");	
					return;
				}
			}
			// In mode 1 the side is picked next in the fraction menu, with creatingRoom cleared so
			// that codes 1012 and 1013 join roomName; other modes load the level at once.
			if(BaseLogic.GAME_MODE==1){
				GameObject.Find("!!!Network").SendMessage("ClearServerList");
				BaseLogic.ROOM_NAME = roomName;	
				BaseLogic.creatingRoom = false;
				fpsGUI.SendMessage("ShowFractionMenu");
			}else{
				GameObject.Find("!!!Network").SendMessage("ClearServerList");
				BaseLogic.ROOM_NAME = roomName;
				fpsGUI.SendMessage("LoadLevelFunc",1);	
			}
		}else if(ID_BUTTON == 1012){
			// Side 1 here and side 2 in code 1013. If creatingRoom is set, a new name from
			// Server_0 to Server_9998 is generated; otherwise ROOM_NAME keeps the value set by
			// code 500.
			BaseLogic.SetSide(1);
			TARGET.SendMessage("ClearServerList");
			
			if(BaseLogic.creatingRoom){
				Debug.Log("TDM Create Room! Side A");
				BaseLogic.ROOM_NAME = "Server_" + Random.Range(0,9999);
			}else{
				Debug.Log("TDM Join Room: "+roomName+" / Side A");
			}
			fpsGUI.SendMessage("LoadLevelFunc",1);
		}else if(ID_BUTTON == 1013){
			BaseLogic.SetSide(2);
			TARGET.SendMessage("ClearServerList");	
			
			if(BaseLogic.creatingRoom){
				Debug.Log("TDM Create Room! Side B");
				BaseLogic.ROOM_NAME = "Server_" + Random.Range(0,9999);
			}else{
				Debug.Log("TDM Join Room: "+roomName+" / Side B");
			}
			fpsGUI.SendMessage("LoadLevelFunc",1);
		}else if(ID_BUTTON == 501){
			if(BaseLogic.GAME_MODE==1){
				TARGET.SendMessage("ClearServerList");	
				// Flags the next side choice as creating a room, so codes 1012 and 1013 generate
				// the room name.
				BaseLogic.creatingRoom = true;
				fpsGUI.SendMessage("ShowFractionMenu");
			}else{		
				TARGET.SendMessage("ClearServerList");				
				BaseLogic.ROOM_NAME = "Server_" + Random.Range(0,9999);
				fpsGUI.SendMessage("LoadLevelFunc",1);
			}
		}else if(ID_BUTTON == 502){
			// Refreshes at most once every 2 seconds; codes 504 and 505 use a 0.2-second gap on
			// the same timer.
			if(Time.time>(_updateTimer+2f)){
				TARGET.SendMessage("UpdateServerList");
				_updateTimer = Time.time;
			}
		}else if(ID_BUTTON == 505){
			if(Time.time>(_updateTimer+0.2f)){
				
				
				// GAME_MODE moves one step here, and SelectGameMode keeps stepping the same way,
				// wrapping within 0 to 6, until it reaches 0 or 1.
				BaseLogic.GAME_MODE--;

				SelectGameMode(true);
				
				TARGET.SendMessage("UpdateServerList");
				
				_updateTimer = Time.time;
			}
		}else if(ID_BUTTON == 504){
			if(Time.time>(_updateTimer+0.2f)){
				
				
				BaseLogic.GAME_MODE++;
				
				SelectGameMode(false);
				
				TARGET.SendMessage("UpdateServerList");
				
				_updateTimer = Time.time;
			}
		}else if(ID_BUTTON == 503){
			TARGET.SendMessage("ClearServerList");	
			fpsGUI.SendMessage("ShowMainMenu");
			LoadHeroStatus();
		}else if(ID_BUTTON == 508){
			TARGET.SendMessage("ClearServerList");	
			fpsGUI.SendMessage("ShowShopMenu");
			LoadHeroStatus();
		}else if(ID_BUTTON == 600){
			TARGET.SendMessage("SetShadows");
		}else if(ID_BUTTON == 601){
			TARGET.SendMessage("SetMusic");
		}else if(ID_BUTTON == 1000){
			// Purchase buttons set a fixed 760 by 665 windowed resolution, show the back menu on
			// TARGET, and call a named page function for the order.
			Screen.SetResolution(760,665,false);
			TARGET.SendMessage("ShowDonateBackMenu");
			Application.ExternalCall("order1");
		}else if(ID_BUTTON == 1001){
			// When ADMIN equals 25, the pending tempPlayerVip is applied and loot is added here,
			// and no page function is called.
			if(BaseLogic.ADMIN == 25){
				BaseLogic.SetPlayerVip(BaseLogic.tempPlayerVip);
				BaseLogic.AddVipLoot();
				fpsGUI.SendMessage("ShowMainMenu");	
			}else{
				Screen.SetResolution(760,665,false);
				TARGET.SendMessage("ShowDonateBackMenu");
				Application.ExternalCall(roomName);
			}
		}else if(ID_BUTTON == 8888){
			Screen.SetResolution(760,665,false);
			TARGET.SendMessage("ShowDonateBackMenu");
			Application.ExternalCall("order100");	
		}else if(ID_BUTTON == 8889){
			Screen.SetResolution(760,665,false);
			TARGET.SendMessage("ShowDonateBackMenu");
			Application.ExternalCall("order101");
		}else if(ID_BUTTON == 8890){
			Screen.SetResolution(760,665,false);
			TARGET.SendMessage("ShowDonateBackMenu");
			Application.ExternalCall("order102");	
		}else if(ID_BUTTON == 1600){
			Screen.SetResolution(760,665,false);
			TARGET.SendMessage("ShowDonateBackMenu");
			Application.ExternalCall("orderCamp");	
		}else if(ID_BUTTON == 1601){
			Screen.SetResolution(760,665,false);
			TARGET.SendMessage("ShowDonateBackMenu");
			Application.ExternalCall("orderArena");			
		}else if(ID_BUTTON == 1602){
			Screen.SetResolution(760,665,false);
			TARGET.SendMessage("ShowDonateBackMenu");
			Application.ExternalCall("orderSummer");
		}else if(ID_BUTTON == 1111){
			TARGET.SendMessage("ShowMarketMenu");
			// Each market page sets a fixed VIP id: 12, 99, 100 or 101.
			BaseLogic.SetVIP(12);	
		}else if(ID_BUTTON == 1112){
			TARGET.SendMessage("ShowMarketMenu2");	
			BaseLogic.SetVIP(99);	
		}else if(ID_BUTTON == 1113){
			TARGET.SendMessage("ShowMarketMenu3");
			BaseLogic.SetVIP(100);	
		}else if(ID_BUTTON == 1114){
			TARGET.SendMessage("ShowMarketMenu4");	
			BaseLogic.SetVIP(101);	
		}else if(ID_BUTTON == 1115){
			TARGET.SendMessage("ShowGameMode1Menu");
		}else if(ID_BUTTON == 1116){
			TARGET.SendMessage("ShowGameMode2Menu");	
		}else if(ID_BUTTON == 1117){
			TARGET.SendMessage("ShowGameMode3Menu");
		}else if(ID_BUTTON == 1002){
			DonateNext();
		}else if(ID_BUTTON == 1003){
			DonateBack();
		
		// CUSTOM SERVER CONNECT DIRECT	
		}else if(ID_BUTTON == 5000){
			// Hides every menu before TARGET loads data; this path sets no room or side.
			fpsGUI.SendMessage("HideAllMenus");
			TARGET.SendMessage("LoadDataBaseAllways");
		}
	}
	/// <summary>
	/// Moves TARGET2's offer key one place back in the cycle DonateNext walks forward, then sets
	/// the price and VIP id that belong to the new key. Example: order4 becomes order3 with price 1
	/// and VIP 2. Keys outside this cycle, such as order13, order17 and order19, stay unchanged.
	/// </summary>
	void DonateBack(){
			if(TARGET2.GetComponent<MainMenuButton>().roomName == "order3"){
				SetPrice(1);
				TARGET2.GetComponent<MainMenuButton>().roomName = "order2";
				BaseLogic.SetVIP(1);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order4"){
				SetPrice(1);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order3";
				BaseLogic.SetVIP(2);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order5"){
				SetPrice(1);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order4";
				BaseLogic.SetVIP(3);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order18"){
				SetPrice(2);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order5";
				BaseLogic.SetVIP(4);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order6"){
				SetPrice(2);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order18";
				BaseLogic.SetVIP(5);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order7"){
				SetPrice(2);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order6";
				BaseLogic.SetVIP(19);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order8"){
				SetPrice(3);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order7";
				BaseLogic.SetVIP(6);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order14"){
				SetPrice(3);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order8";
				BaseLogic.SetVIP(7);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order9"){
				SetPrice(3);		
				TARGET2.GetComponent<MainMenuButton>().roomName = "order14";
				BaseLogic.SetVIP(15);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order15"){
				SetPrice(4);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order9";
				BaseLogic.SetVIP(8);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order16"){
				SetPrice(4);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order15";
				BaseLogic.SetVIP(16);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order10"){
				SetPrice(5);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order16";
				BaseLogic.SetVIP(17);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order11"){
				SetPrice(5);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order10";
				BaseLogic.SetVIP(9);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order12"){
				SetPrice(10);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order11";
				BaseLogic.SetVIP(12);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order2"){
				SetPrice(10);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order12";
				BaseLogic.SetVIP(13);
			}
	}
	/// <summary>
	/// Moves TARGET2's offer key forward in the cycle order2, 3, 4, 5, 18, 6, 7, 8, 14, 9, 15, 16,
	/// 10, 11, 12, then back to order2, and sets the price label and VIP id for the new key. A
	/// separate chain, order13 to order17 to order19, leads into order2, but the main cycle never
	/// reaches it.
	/// </summary>
	void DonateNext(){
			if(TARGET2.GetComponent<MainMenuButton>().roomName == "order2"){
				SetPrice(1);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order3";
				BaseLogic.SetVIP(2);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order3"){
				SetPrice(1);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order4";
				BaseLogic.SetVIP(3);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order4"){
				SetPrice(2);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order5";
				BaseLogic.SetVIP(4);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order5"){
				SetPrice(2);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order18";
				BaseLogic.SetVIP(5);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order18"){
				SetPrice(2);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order6";
				BaseLogic.SetVIP(19);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order6"){
				SetPrice(3);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order7";
				BaseLogic.SetVIP(6);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order7"){
				SetPrice(3);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order8";
				BaseLogic.SetVIP(7);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order8"){
				SetPrice(3);		
				TARGET2.GetComponent<MainMenuButton>().roomName = "order14";
				BaseLogic.SetVIP(15);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order14"){
				SetPrice(4);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order9";
				BaseLogic.SetVIP(8);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order9"){
				SetPrice(4);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order15";
				BaseLogic.SetVIP(16);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order15"){
				SetPrice(5);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order16";
				BaseLogic.SetVIP(17);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order16"){
				SetPrice(5);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order10";
				BaseLogic.SetVIP(9);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order10"){
				SetPrice(10);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order11";
				BaseLogic.SetVIP(12);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order11"){
				SetPrice(10);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order12";
				BaseLogic.SetVIP(13);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order12"){
				SetPrice(1);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order2";
				BaseLogic.SetVIP(1);
			}
			
			/*
			RandomPopup3
				price 10
				vipID 18
				order17
			RandomPopup4
				price 10
				vipID 20
				order19
			*/
			else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order13"){
				SetPrice(10);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order17";
				BaseLogic.SetVIP(18);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order17"){
				SetPrice(10);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order19";
				BaseLogic.SetVIP(20);
			}else if(TARGET2.GetComponent<MainMenuButton>().roomName == "order19"){
				SetPrice(1);	
				TARGET2.GetComponent<MainMenuButton>().roomName = "order2";
				BaseLogic.SetVIP(1);
			}
	}
	
	/// <summary>
	/// Fills the localized Special_offer format with an amount and unit chosen by price tier and
	/// game_mode. Example: tier 3 shows 3, 21 or 0.6 depending on platform. Tiers other than 1 to 5
	/// and 10 leave the label untouched.
	/// </summary>
	void SetPrice(int price){
		if(price ==1){
			if(BaseLogic.game_mode == "vk.com"){
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"1","Голос");
			}else if(BaseLogic.game_mode == "ok.ru"){
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"7","ОК");
			}else{
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"0.2","USD");
			}
		}else if(price ==2){
			if(BaseLogic.game_mode == "vk.com"){
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"2","Голоса");
			}else if(BaseLogic.game_mode == "ok.ru"){
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"14","ОК");	
			}else{
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"0.4","USD");
			}
		}else if(price ==3){
			if(BaseLogic.game_mode == "vk.com"){
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"3","Голоса");
			}else if(BaseLogic.game_mode == "ok.ru"){
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"21","ОК");	
			}else{
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"0.6","USD");
			}
		}else if(price ==4){
			if(BaseLogic.game_mode == "vk.com"){
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"4","Голоса");
			}else if(BaseLogic.game_mode == "ok.ru"){
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"28","ОК");	
			}else{
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"0.8","USD");
			}
		}else if(price ==5){
			if(BaseLogic.game_mode == "vk.com"){
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"5","Голосов");
			}else if(BaseLogic.game_mode == "ok.ru"){
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"35","ОК");	
			}else{
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"1","USD");
			}
		}else if(price ==10){
			if(BaseLogic.game_mode == "vk.com"){
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"10","Голосов");
			}else if(BaseLogic.game_mode == "ok.ru"){
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"70","ОК");	
			}else{
			TARGET.GetComponent<UILabel>().text = string.Format(Localization.instance.Get("Special_offer"),"2","USD");
			}
		}
	}
	/// <summary>
	/// Writes the mode name after the colon in TARGET2's label for modes 0 and 1. Any other value
	/// is stepped again in the given direction and retried, wrapping above 6 to 0 and below 0 to 6.
	/// Example: pressing next from mode 1 runs through 2 to 6, wraps to 0, and shows DM Classic.
	/// </summary>
	void SelectGameMode(bool minus)
	{
		if(BaseLogic.GAME_MODE==0)
		{
		// Only the text before the first colon is kept, so the label's prefix survives every
		// rewrite; a label with no colon keeps all its text and gains the suffix.
		var parts = TARGET2.GetComponent<UILabel>().text.Split(':');
		TARGET2.GetComponent<UILabel>().text = parts[0] + ": DM Classic"; 
		}else if(BaseLogic.GAME_MODE == 1)
		{
		var parts = TARGET2.GetComponent<UILabel>().text.Split(':');
		TARGET2.GetComponent<UILabel>().text = parts[0] + ": TDM Classic"; 
		}
		else if(minus)
		{
			BaseLogic.GAME_MODE--;
			if(BaseLogic.GAME_MODE<0)BaseLogic.GAME_MODE = 6;
			SelectGameMode(true);
		}
		else
		{
			BaseLogic.GAME_MODE++;
			if(BaseLogic.GAME_MODE>6)BaseLogic.GAME_MODE = 0;
			SelectGameMode(false);
		}		
	}
}
