using UnityEngine;

public class MainMenuGUI : MonoBehaviour {

	public GameObject MainMenu;
	public GameObject ServerMenu;
	public GameObject HelpMenu;
	public GameObject ShopMenu;
	public GameObject ClanMenu;
	public GameObject FractionMenu;
	public GameObject[] MarketMenus;
	public GameObject[] GameModeMenus;
	public GameObject DonateBackMenu;
	public AudioSource MUSIC;

	void Start(){
		ShowMainMenu();
	}

	void HideAllMenus(){
		foreach(GameObject menu in new GameObject[]{MainMenu, ServerMenu, HelpMenu, ShopMenu, ClanMenu, FractionMenu, DonateBackMenu})
			if(menu)menu.SetActive(false);
		foreach(GameObject menu in MarketMenus)menu.SetActive(false);
		foreach(GameObject menu in GameModeMenus)menu.SetActive(false);
	}

	void Show(GameObject menu){
		HideAllMenus();
		menu.SetActive(true);
	}

	void ShowMainMenu(){Show(MainMenu);}
	void ShowServerMenu(){Show(ServerMenu);}
	void ShowHelpMenu(){Show(HelpMenu);}
	void ShowShopMenu(){Show(ShopMenu);}
	void ShowFractionMenu(){Show(FractionMenu);}
	void ShowDonateBackMenu(){Show(DonateBackMenu);}
	void ShowMarketMenu(){Show(MarketMenus[0]);}
	void ShowMarketMenu2(){Show(MarketMenus[1]);}
	void ShowMarketMenu3(){Show(MarketMenus[2]);}
	void ShowMarketMenu4(){Show(MarketMenus[3]);}
	void ShowGameMode1Menu(){Show(GameModeMenus[0]);}
	void ShowGameMode2Menu(){Show(GameModeMenus[1]);}
	void ShowGameMode3Menu(){Show(GameModeMenus[2]);}

	void ShowClanMenu(){Show(ClanMenu);}

	void SetShadows(){
		QualitySettings.SetQualityLevel(QualitySettings.GetQualityLevel() == 0 ? 3 : 0);
		Debug.Log("Quality: " + QualitySettings.GetQualityLevel());
	}

	void SetMusic(){
		MUSIC.enabled = !MUSIC.enabled;
		PlayerPrefs.SetInt("music", MUSIC.enabled ? 1 : 0);
	}

	void LoadLevelFunc(int level){
		HideAllMenus();
		Debug.Log("Loading level " + level + ", room " + BaseLogic.ROOM_NAME);
		Application.LoadLevel(level);
	}
}
