/*
 * Lists open Photon rooms as clickable NGUI buttons under _parent. Awake pauses Photon message
 * dispatch and starts with an empty button array, and Start connects using the project settings.
 * UpdateServerList destroys the previous buttons and rebuilds one row per eligible room, sorted by
 * player count. Each row carries a MainMenuButton holding the room name, whose ClickButton runs
 * when the UIButton is clicked.
 */
using UnityEngine;
public class MainMenuNetwork : MonoBehaviour
{
	float               connectTimer=0.0f;
	public string           roomName; //The room we want to Join.
	public UIAtlas          _atlas;
	public Font             _font;
	public GameObject       _parent;
	private GameObject[]    _goButton;
	private int roomID=0;
	
	bool _scroll=false;
	
	private int _rooms=0;
	
	private int _roomScroll;
	
	public int timer=0;
	
	private int listedRooms = 0;
	
		
		//Selections
	
	public GameObject _selectMapElement;
	public GameObject _selectModeElement;
	void Awake()
	{
		// Incoming Photon messages stay queued while this is false.
		PhotonNetwork.isMessageQueueRunning = false;
		// An empty array lets ClearServerList and UpdateServerList loop over it before any list
		// has been built.
		_goButton = new GameObject[0];
	}
		void Start()
		{	PhotonNetwork.ConnectUsingSettings(BaseLogic.PhotonVersion);}

        
        void ClearServerList()
        {
			for(int i=0;i<_goButton.Length; i++)
			{DestroyObject(_goButton[i]);}
	
  		}
  		void UpdateServerList()
        {
			listedRooms=0;
			roomID=0;
			_scroll=true;
			GameObject _parentGO = _parent;
        	// With no rooms, the old buttons are destroyed but the array keeps its old length and
        	// references.
        	if(PhotonNetwork.GetRoomList().Length == 0){ClearServerList(); return;}
				for(int i=0;i<_goButton.Length; i++)
				{DestroyObject(_goButton[i]);}
				_goButton = new GameObject[PhotonNetwork.GetRoomList().Length];
			
				int depth = NGUITools.CalculateNextDepth(_parentGO);
				
				RoomInfo[] rooms = PhotonNetwork.GetRoomList();
				// Negating CompareTo sorts in descending order, so rooms with 2, 7 and 4 players
				// are listed as 7, 4, 2.
				System.Array.Sort(rooms, (RoomInfo r1, RoomInfo r2) => {return -r1.playerCount.CompareTo(r2.playerCount);});
				
				
				foreach(RoomInfo element in rooms)
				{
					
					int game_mode = System.Convert.ToInt32(element.customProperties["mode"]);
					
					// The check runs before the increment, so at most 18 rooms are listed. A room
					// with maxPlayers 10 and 8 players is skipped, as is any room whose "mode"
					// property differs from BaseLogic.GAME_MODE.
					if(listedRooms > 17 || element.playerCount >= element.maxPlayers-2 || game_mode != BaseLogic.GAME_MODE)continue;
					listedRooms++;
					_parentGO = NGUITools.AddChild(_parentGO);
					_parentGO.name = "MyButton";
					// roomID counts only listed rooms, while the array is sized for all rooms, so
					// slots after the last listed room stay null.
					_goButton[roomID] = _parentGO;
					
					
					UISprite _background = NGUITools.AddWidget<UISprite>(_parentGO);
					_background.name = "Background";
					_background.depth = depth;
					_background.atlas = _atlas;
					_background.spriteName = "box2";
					_background.transform.localScale = new Vector3(1,1,0);
					#region size
					_background.width = 250;
					_background.height = 20;
					#endregion
					_goButton[roomID].AddComponent<UIButton>();
					_goButton[roomID].GetComponent<UIButton>().tweenTarget = _background.gameObject;
					_goButton[roomID].GetComponent<UIButton>().enabled = true;
					_goButton[roomID].GetComponent<UIButton>().hover = new Color(150f/255f,160f/255f,140f/255f,0.5f);
					NGUITools.AddWidgetCollider(_parentGO);
					_goButton[roomID].AddComponent<MainMenuButton>();
					_goButton[roomID].GetComponent<MainMenuButton>().ID_BUTTON = 500;
					_goButton[roomID].GetComponent<MainMenuButton>().roomName = string.Empty+element.name;
					// ClickButton reads ID_BUTTON and roomName from the same component, so both
					// are set before the handler is attached.
					EventDelegate.Add(_goButton[roomID].GetComponent<UIButton>().onClick,_goButton[roomID].GetComponent<MainMenuButton>().ClickButton);
					
					_goButton[roomID].GetComponent<BoxCollider>().center = new Vector3(0,0,0);

					// Rows step down 15 units each, so the third listed room (roomID 2) sits at y
					// = 101 - 30 = 71.
					_goButton[roomID].transform.localPosition = new Vector3(-67,101-roomID*15,0);
					_goButton[roomID].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
					
					UILabel _label = NGUITools.AddWidget<UILabel>(_parentGO);
					
						_label.trueTypeFont = _font;
					
					_label.text = string.Format(Localization.instance.Get("Games_name"), roomID+1, element.name, element.playerCount, element.maxPlayers)+", Time: "+System.Convert.ToInt32(element.customProperties["gametime"])+"h";
					
					_label.MakePixelPerfect();
					_label.transform.localScale = new Vector3(1,1,0);
					_label.transform.localPosition = new Vector3(0,0,0);
					_label.lineWidth = 30;
					_label.width = 250;
					_label.height = 14;
					// Resetting to _parent makes the next button a sibling rather than a child of
					// this one.
					_parentGO = _parent;
					_background.color = new Color(0,0,0,0f);
					roomID++;
				}
        }
}
