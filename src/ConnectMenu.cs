/*
 * Drives the multiplayer lobby menu. It connects to Photon and joins the lobby, and on every
 * refresh it rebuilds a list of rooms for the chosen map while counting the rooms on each map. The
 * create and join buttons both end in JoinCreateRoom, which packs map, mode, round time, password
 * and an optional kill limit into lobby-visible room properties, joins or creates the room, and
 * then shows an interstitial ad. OnJoinedRoom loads the scene named by the room's MapName, and
 * because Start marks this object DontDestroyOnLoad it survives into that scene, where
 * OnLevelWasLoaded spawns the room controller, wires ladders and spawn points, and then destroys
 * itself. Update runs two frame timers that the coroutines share: the loading bar (currentAmount,
 * myLoadingBool) and the message banner (emptyRoomcurrentAmount); money, kills, deaths, rank and
 * name come from PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;


/// <summary>
/// Photon's callbacks below (OnConnectedToMaster, OnJoinedRoom, the failure handlers) are found by
/// method name rather than by override, so renaming or changing their signatures silently stops
/// them from being called.
/// </summary>
public class ConnectMenu : Photon.MonoBehaviour
{


    #region Public Variables

    /// <summary>
    /// Start launches its Locate coroutine, and JoinCreateRoom reads its done flag and countryCode
    /// to fill the player's bayrak property; until done is true an empty code is sent.
    /// </summary>
    public CountryDetection countryDetection;
    public GameObject wepponpannel;
    public GameObject Tutorial;
    public GameObject imgadim2;
    public Animator animweppon1;
    public Animator animweppon2;
    public Image imgw1circle;
    public Image imgw2circle;
    public Sprite spryellowcircle;
    public Sprite sprgreycircle;
    public float minSwipeDistY;
    /// <summary>
    /// A horizontal swipe counts only when it covers more than minSwipeDistX + 10 pixels; with 50
    /// here, a finger must move more than 60 pixels.
    /// </summary>
    public float minSwipeDistX;
    /// <summary>
    /// Written when a touch begins and read when the same touch ends, so the swipe distance spans
    /// one whole gesture.
    /// </summary>
    Vector2 startPos;


    public GameObject RewardPannel;
    public Image imgrutbe;
    /// <summary>
    /// Holds the availableRooms index of the password-protected room the user clicked, so that
    /// ButtonPasswordEnter knows which room to check; it stays -1 until such a room is clicked.
    /// </summary>
    public int tempIdegeri = -1;
    /// <summary>
    /// Shared between creating and joining: createRoom sets it from the password field,
    /// ButtonPasswordEnter sets it from the join field, JoinCreateRoom writes it into the room
    /// properties, and JoinCreateRoom then clears it back to empty.
    /// </summary>
    private string passowrdforRoom = string.Empty;
    public Text onlinePlyaerCount;
    public Text mymoney;
    public Text txtkillcount;
    public Text txtdeathcount;
    public Text txtrank;

    public GameObject firstpanel;
    public Text txt_firspanelmessage;
    public Text txtmesaj;
    public Sprite CheckboxChecked;
    public Sprite CheckboxEmpty;


    public Sprite LeftNormal;
    public Sprite kirmizijoin;
    public Sprite RightNormal;
    public Sprite LeftNormalPause;
    public Sprite RightNormalPause;
    public Image ImgPrivateTick;

    public InputField impPrivateRoom;


    public Text txtChooseMap;

    public GameObject PasswordPannel;
    public InputField roomPassword;
    public InputField roomPasswordJoin;
    public Text txtWorining;
    /// <summary>
    /// True after createRoom and false after a join click; erorCodlariCevap uses it to choose which
    /// message explains a GameFull error.
    /// </summary>
    public bool CreateOrJoinGame = false;

    public GameObject MainPannel;
    /// <summary>
    /// Progress of the message banner from 0 to 100; showMessageToUser resets it to 0, and Update
    /// hides the banner once it reaches 100.
    /// </summary>
    public float emptyRoomcurrentAmount = 0;
    private bool emptyRoomNameControl = false;
    public GameObject roomNameEmptWorning;
    /// <summary>
    /// Banner units per second; at 80 a message stays on screen for 100 / 80 = 1.25 seconds
    /// whatever the frame rate, because Update scales by deltaTime.
    /// </summary>
    public float emptyRoomsspeddd = 80f;

    public GameObject myLoadingPannel;
    public Image LoadingBar;
    public Text TextIndicator;
    public Text TextLoading;
    /// <summary>
    /// Loading bar progress from 0 to 100 and its rate per second; with speddd at 50 the bar takes
    /// about two seconds to fill and hide itself, unless a coroutine hides it first.
    /// </summary>
    [SerializeField]
    public float currentAmount;
    [SerializeField]
    public float speddd;
    /// <summary>
    /// Starts true so the loading panel appears on the first frame; LoadingGameScene sets it back
    /// to true, and the room coroutines set it to false when they finish.
    /// </summary>
    private bool myLoadingBool = true;

    public Text txtPlayerNameMainScreen;
    public InputField iFieldPlayerName;
    public InputField iFieldPlayerNamefirst;
    public Text txt_totalRooms;

    public InputField roomNameCreate;
    public Text btn_mapsName;
    public GameObject content_transform;
    public GameObject myPrefab;
    /// <summary>
    /// Two sets of eleven checkmarks: ImageTickMap marks the map chosen for creating a room,
    /// ImgJoinTick marks the map whose rooms are listed, and within each set the numbers run in the
    /// same order as availableMaps.
    /// </summary>
    public Image ImageTickMap1, ImageTickMap2, ImageTickMap3, ImageTickMap4, ImageTickMap5, ImageTickMap6, ImageTickMap7, ImageTickMap8, ImageTickMap9, ImageTickMap10, ImageTickMap11, ImgJoinTick1, ImgJoinTick2, ImgJoinTick3, ImgJoinTick4, ImgJoinTick5, ImgJoinTick6, ImgJoinTick7, ImgJoinTick8, ImgJoinTick9, ImgJoinTick10, ImgJoinTick11;

    /// <summary>
    /// Only one ImgMax image is enabled at a time to show the chosen player limit; ImgTDMmode and
    /// ImgFFAMode show the game mode through checkbox sprites.
    /// </summary>
    public Image ImgMax16, ImgMax12, ImgMax8, ImgMax4, ImgTDMmode, ImgFFAMode;
    [HideInInspector]
    public CurrentWindow currentWindow = CurrentWindow.Main;

    public GameObject roomControllerPrefab;
    public GameObject buySpotPrefab;

    public Texture2D background;
    public Texture2D defaultMapPreview;
    /// <summary>
    /// Indexed by both selectedMap and selectedMapForCreating (0 to 10), so it needs at least
    /// eleven entries in the same order as the map buttons; each mapName is also the scene name
    /// that OnJoinedRoom loads.
    /// </summary>
    public AvailableMaps[] availableMaps;
    #endregion


    #region Private Variables

    /// <summary>
    /// PlayerPrefs key holding the last day the daily reward check ran, stored as year, month and
    /// day joined with no separators.
    /// </summary>
    private string playerLevelTime = "sistemTime";
    /// <summary>
    /// Start indexes this from 0 to 14 by rank band, so it must hold at least fifteen sprites.
    /// </summary>
    public Sprite[] rutbeler;
    /// <summary>
    /// One label per map, indexed 0 to 10 in the order used by odacount; each label's text is
    /// parsed back as a number when a room is counted.
    /// </summary>
    public Text[] odacountsss;

    /// <summary>
    /// Rank band chosen in Start and sent to other players as the rutbe player property in
    /// JoinCreateRoom.
    /// </summary>
    int rutbeindex = 0;
    private CloudRegionCode selectedRegion;

    /// <summary>
    /// Passed to ConnectUsingSettings as the game version; Photon only matches players who connect
    /// with the same version string.
    /// </summary>
    private string networkVersion = "v2.7.7";

    private string roomName = string.Empty;

    /// <summary>
    /// Indexed by selectedPlayerLimit: 0 gives 4 players, 1 gives 8, 2 gives 12, 3 gives 16.
    /// </summary>
    private int[] playerLimits = new int[] { 4, 8, 12, 16 };

    private string[] gameModes = new string[]
	{
		"TDM", "FFA"
	};

    /// <summary>
    /// Indexed by selectedGameMode, so TDM (0) and FFA (1) both get 240.
    /// </summary>
    private int[] roundDurations = new int[]
	{
		240, 240
	};

    /// <summary>
    /// Indexed by selectedKillLimit, which the setPlayLimit methods always move together with
    /// selectedPlayerLimit, so a 12-player room gets a 50 kill limit.
    /// </summary>
    private int[] killLimits = new int[]
	{
		30, 40, 50, 60
	};

    /// <summary>
    /// The default of 1 matches the 8-player image that Start enables, giving 8 players and a 40
    /// kill limit until the user picks another limit.
    /// </summary>
    private int selectedPlayerLimit = 1;

    private int selectedKillLimit = 1;

    /// <summary>
    /// Room list from the last refresh; the list buttons and ButtonClickListener index into this
    /// array, so it must not change between building the list and handling a click.
    /// </summary>
    private RoomInfo[] availableRooms = new RoomInfo[0];

    private string playerName = string.Empty;

    private string playerNamePrefsName = "PlayerName";

    private int totalPlayers;
    private int totalRooms;

    private int selectedGameMode = 0;
    /// <summary>
    /// selectedMap filters the join list and is set by the MapJoin listeners;
    /// selectedMapForCreating chooses the map for createRoom and is set by the Map listeners; the
    /// two are independent.
    /// </summary>
    private int selectedMap = 0;
    private int selectedMapForCreating = 0;
    bool isPrivateRoom;
    // Ayarlar sayfasina gidecek degiskenin atanmasi
    private OptionsSettings os;

    #endregion
    /// <summary>
    /// Only one interstitial is held at a time; reklamyukle replaces it with a freshly loading one.
    /// </summary>
    InterstitialAd reklamObjesi;










    /// <summary>
    /// Creates a new interstitial and starts loading it, so it can be shown later without waiting;
    /// Start calls this once and ReklamiGoster calls it again after each showing.
    /// </summary>
    void reklamyukle()
    {
        this.reklamObjesi = new InterstitialAd("<ADMOB_INTERSTITIAL_UNIT_ID>");
        AdRequest istek = new AdRequest.Builder().Build();

        this.reklamObjesi.LoadAd(istek);
    }

    /// <summary>
    /// Polls once per frame until the interstitial has loaded, shows it, and then queues the next
    /// load; because it runs on this MonoBehaviour, StopAllCoroutines here also cancels a pending
    /// showing.
    /// </summary>
    IEnumerator ReklamiGoster()
    {

        while (!reklamObjesi.IsLoaded())
        {
            yield return null;
        }

        reklamObjesi.Show();

        reklamyukle();
    }

    #region MonoBehaviour CallBacks
    /// <summary>
    /// Connects as early as possible, so that by the time RefreshRooms waits and asks for rooms the
    /// connection and lobby join may already be done.
    /// </summary>
    void Awake()
    {
        if (!PhotonNetwork.connected)
        {
            PhotonNetwork.ConnectUsingSettings(networkVersion);
        }
    }
    #endregion



    private static Dictionary<string, int> gd;

    /// <summary>
    /// Joining the lobby after reaching the master server is what fills the room list that
    /// RefreshRooms reads through GetRoomList.
    /// </summary>
    public void OnConnectedToMaster()
    {
        PhotonNetwork.JoinLobby();

    }
    /// <summary>
    /// Order matters: the object is made persistent and OptionsSettings is linked before any scene
    /// change, and the room refresh is started last.
    /// </summary>
    void Start()
    {

        reklamyukle();

        StartCoroutine(countryDetection.Locate());

        // The reward panel appears at most once per day: on the first launch the day is only
        // recorded, and afterwards any change in the stored day string shows the panel and records
        // the new day.
        if (PlayerPrefs.HasKey(playerLevelTime))
        {
            if (!PlayerPrefs.GetString(playerLevelTime).Equals(System.DateTime.Now.Year + "" + System.DateTime.Now.Month + "" + System.DateTime.Now.Day))
            {
                RewardPannel.SetActive(true);
                PlayerPrefs.SetString(playerLevelTime, System.DateTime.Now.Year + "" + System.DateTime.Now.Month + "" + System.DateTime.Now.Day);
            }
        }
        else
        {
            PlayerPrefs.SetString(playerLevelTime, System.DateTime.Now.Year + "" + System.DateTime.Now.Month + "" + System.DateTime.Now.Day);
        }

        // firstpanel stays up until changePlayerNamefirst sets firstpaneluser to 1.
        if (PlayerPrefs.GetInt("firstpaneluser", 0) == 0)
        {
            firstpanel.SetActive(true);
        }
        mymoney.text = PlayerPrefs.GetInt("my_money", 5000) + "$";

        txtkillcount.text = PlayerPrefs.GetInt("mykill", 0) + "";
        txtdeathcount.text = PlayerPrefs.GetInt("mydeath", 0) + "";

        // Maps the stored rank to one of fifteen bands, each with its upper bound as the shown
        // target; for example, 3000 falls in 2500 to 4000, shows 3000/4000, and uses rutbeler[2]
        // and rutbeindex 2, while 65000 and above shows "/ ~" with band 14.
        if (PlayerPrefs.GetInt("myrank", 0) >= 0 && PlayerPrefs.GetInt("myrank", 0) < 1000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 1000;
            imgrutbe.sprite = rutbeler[0];
            rutbeindex = 0;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 1000 && PlayerPrefs.GetInt("myrank", 0) < 2500)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 2500;

            imgrutbe.sprite = rutbeler[1];
            rutbeindex = 1;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 2500 && PlayerPrefs.GetInt("myrank", 0) < 4000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 4000;

            imgrutbe.sprite = rutbeler[2];
            rutbeindex = 2;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 4000 && PlayerPrefs.GetInt("myrank", 0) < 6000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 6000;

            imgrutbe.sprite = rutbeler[3];
            rutbeindex = 3;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 6000 && PlayerPrefs.GetInt("myrank", 0) < 9000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 9000;

            imgrutbe.sprite = rutbeler[4];
            rutbeindex = 4;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 9000 && PlayerPrefs.GetInt("myrank", 0) < 12000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 12000;

            imgrutbe.sprite = rutbeler[5];
            rutbeindex = 5;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 12000 && PlayerPrefs.GetInt("myrank", 0) < 16000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 16000;

            imgrutbe.sprite = rutbeler[6];
            rutbeindex = 6;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 16000 && PlayerPrefs.GetInt("myrank", 0) < 21000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 21000;

            imgrutbe.sprite = rutbeler[7];
            rutbeindex = 7;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 21000 && PlayerPrefs.GetInt("myrank", 0) < 26000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 26000;

            imgrutbe.sprite = rutbeler[8];
            rutbeindex = 8;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 26000 && PlayerPrefs.GetInt("myrank", 0) < 31000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 31000;

            imgrutbe.sprite = rutbeler[9];
            rutbeindex = 9;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 31000 && PlayerPrefs.GetInt("myrank", 0) < 38000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 38000;

            imgrutbe.sprite = rutbeler[10];
            rutbeindex = 10;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 38000 && PlayerPrefs.GetInt("myrank", 0) < 46000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 46000;

            imgrutbe.sprite = rutbeler[11];
            rutbeindex = 11;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 46000 && PlayerPrefs.GetInt("myrank", 0) < 55000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 55000;

            imgrutbe.sprite = rutbeler[12];
            rutbeindex = 12;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 55000 && PlayerPrefs.GetInt("myrank", 0) < 65000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 65000;

            imgrutbe.sprite = rutbeler[13];
            rutbeindex = 13;

        }
        else if (PlayerPrefs.GetInt("myrank", 0) >= 65000)
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/ ~";

            imgrutbe.sprite = rutbeler[14];
            rutbeindex = 14;

        }
        else
        {
            txtrank.text = PlayerPrefs.GetInt("myrank", 0) + "/" + 1000;
            imgrutbe.sprite = rutbeler[0];
            rutbeindex = 0;

        }

        // Matches the default selectedPlayerLimit of 1 (8 players).
        ImgMax16.enabled = false;
        ImgMax12.enabled = false;
        ImgMax8.enabled = true;
        ImgMax4.enabled = false;

        // Keeps this menu alive through the scene load that OnJoinedRoom starts, so
        // OnLevelWasLoaded can run in the new scene before this object removes itself.
        DontDestroyOnLoad(this.gameObject);


        currentWindow = CurrentWindow.Main;


        // OptionsSettings must be on the same GameObject, because its cm reference is set right
        // after.
        os = GetComponent<OptionsSettings>();

        // O obje icindeki scripte erisim , this classinda bulunan variableslari objedeki yansitmak anlaminda

        os.cm = this;

        // Applies selectedRegion as the preferred Photon region for later connections.
        PhotonNetwork.PhotonServerSettings.PreferredRegion = selectedRegion;

        // Lets the Photon connection stay alive for up to 45 seconds while the app is in the
        // background.
        PhotonNetwork.BackgroundTimeout = 45.0f;

        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;


        // A saved name is shown and kept in playerName for JoinCreateRoom; without one, the window
        // state switches to Profile.
        if (PlayerPrefs.HasKey(this.playerNamePrefsName))
        {

            txtPlayerNameMainScreen.text = PlayerPrefs.GetString(playerNamePrefsName);
            playerName = PlayerPrefs.GetString(playerNamePrefsName);
        }
        else
        {
            currentWindow = CurrentWindow.Profile;

        }

        // FPS
        Application.targetFrameRate = 24;

        // Clears any coroutine still running on this object before the first room refresh starts.
        StopAllCoroutines();

        StartCoroutine(RefreshRooms());

    }

    void Update()
    {
        // Shows the loading panel on every frame while the flag is set and advances the bar; at
        // 100 the panel and its label hide themselves and the flag clears, and a coroutine can end
        // it early by clearing the flag.
        if (myLoadingBool)
        {
            myLoadingPannel.SetActive(true);
            if (currentAmount < 100)
            {
                currentAmount += speddd * Time.deltaTime;
                TextIndicator.text = ((int)currentAmount) + "%";
                TextLoading.gameObject.SetActive(true);
            }
            else
            {
                myLoadingPannel.SetActive(false); myLoadingBool = false;
                TextLoading.gameObject.SetActive(false);
            }

            LoadingBar.fillAmount = currentAmount / 100f;

        }

        // Keeps the message banner visible until its timer passes 100, then hides it; a new
        // showMessageToUser call restarts the timer even if a banner is already showing.
        if (emptyRoomNameControl)
        {
            roomNameEmptWorning.SetActive(true);
            if (emptyRoomcurrentAmount < 100)
            {
                emptyRoomcurrentAmount += emptyRoomsspeddd * Time.deltaTime;

            }
            else
            {
                roomNameEmptWorning.SetActive(false); emptyRoomNameControl = false;
            }


        }

        // Only the first touch is tracked; its position when it begins and when it ends give the
        // horizontal swipe distance, and any vertical movement is ignored.
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            switch (touch.phase)
            {
                case TouchPhase.Began:
                    startPos = touch.position;
                    break;
                case TouchPhase.Ended:
                    // abs distance (magnitude) in X-axis
                    float distX = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;

                    // not consider swipes with minimum below minSwipeDistX
                    if (distX > (minSwipeDistX + 10))
                    {
                        // A rightward swipe (positive sign) sets both weapon animator flags to
                        // false and highlights circle 1; a leftward swipe sets them to true and
                        // highlights circle 2.
                        float dir = Mathf.Sign(touch.position.x - startPos.x);


                        if (dir > 0)
                        {
                            AnimatorWepponPnalle1(animweppon1, false);
                            AnimatorWepponPnalle2(animweppon2, false);
                            imgw1circle.sprite = spryellowcircle;
                            imgw2circle.sprite = sprgreycircle;

                        }
                        else if (dir < 0)
                        {
                            AnimatorWepponPnalle1(animweppon1, true);
                            AnimatorWepponPnalle2(animweppon2, true);
                            imgw1circle.sprite = sprgreycircle;
                            imgw2circle.sprite = spryellowcircle;


                        }
                    }

                    break;
            }
        }

    }

    // WEPPON PANNEL;
    public void showWeponPannel()
    {
        wepponpannel.SetActive(true);
        MainPannel.SetActive(false);
    }

    public void hideWeponPannel()
    {
        wepponpannel.SetActive(false);
        MainPannel.SetActive(true);

    }

    // CHANGE PLAYER NAME 
    public void changePlayerName()
    {

        // An empty field leaves the stored name unchanged; otherwise the name is saved and read
        // back into both the label and playerName, which JoinCreateRoom copies to the Photon
        // player name.
        if (!iFieldPlayerName.text.Equals(string.Empty) && !iFieldPlayerName.text.Equals(null))
        {
            PlayerPrefs.SetString(playerNamePrefsName, iFieldPlayerName.text);
            if (PlayerPrefs.HasKey(this.playerNamePrefsName))
            {
                txtPlayerNameMainScreen.text = PlayerPrefs.GetString(playerNamePrefsName);
                playerName = PlayerPrefs.GetString(playerNamePrefsName);

            }
        }

    }

    /// <summary>
    /// First-run version of changePlayerName: it also sets firstpaneluser to 1 so Start stops
    /// showing the first panel, and shows the tutorial unless mytuti is nonzero.
    /// </summary>
    public void changePlayerNamefirst()
    {

        if (!iFieldPlayerNamefirst.text.Equals(string.Empty) && !iFieldPlayerNamefirst.text.Equals(null))
        {
            PlayerPrefs.SetString(playerNamePrefsName, iFieldPlayerNamefirst.text);
            PlayerPrefs.SetInt("firstpaneluser", 1);
            firstpanel.SetActive(false);

            if (PlayerPrefs.GetInt("mytuti", 0) == 0)
            {
                Tutorial.SetActive(true);
            }
            else
            {
                imgadim2.SetActive(false);
                Tutorial.SetActive(false);

            }

            if (PlayerPrefs.HasKey(this.playerNamePrefsName))
            {
                txtPlayerNameMainScreen.text = PlayerPrefs.GetString(playerNamePrefsName);
                playerName = PlayerPrefs.GetString(playerNamePrefsName);
            }

        }
        else
        {
            // With an empty name the first panel stays open with this message.
            txt_firspanelmessage.text = "Username cannot be null !!";

        }
    }

    // EVENT LISTENER KISMINDA BUTTONCLICK EVENTI TETIKLENINCE KATILACAGI ODAYI BULUYORUX BURADA
    public void ButtonClickListener(int i)
    {
        Debug.Log("tttttttt " + i);

        string passwordstr = (string)availableRooms[i].customProperties["passowrdforRoom"];

        if (passwordstr != string.Empty)
        {
            PasswordPannel.SetActive(true);
            tempIdegeri = i;

        }
        else
        {

            // Marks this as a join, so that a GameFull error is reported as a full room.
            CreateOrJoinGame = false;
            StartCoroutine(JoinCreateRoom(availableRooms[i].name,
            (string)availableRooms[i].customProperties["MapName"],
           availableRooms[i].maxPlayers,
           (string)availableRooms[i].customProperties["GameMode"],
           (float)availableRooms[i].customProperties["RoundDuration"],
           availableRooms[i].customProperties["KillLimit"] != null ? (int)availableRooms[i].customProperties["KillLimit"] : -1));


        }

    }

    /// <summary>
    /// Checks the typed password against the property of the room saved in tempIdegeri; on a match
    /// it joins with that room's settings and closes the panel, and on a mismatch it only shows the
    /// banner and keeps the panel open.
    /// </summary>
    public void ButtonPasswordEnter()
    {
        string passwordstr = (string)availableRooms[tempIdegeri].customProperties["passowrdforRoom"];

        PasswordPannel.SetActive(true);
        passowrdforRoom = roomPasswordJoin.text;
        if (passwordstr == passowrdforRoom)
        {
            Debug.Log("Room password accepted");
            CreateOrJoinGame = false;
            StartCoroutine(JoinCreateRoom(availableRooms[tempIdegeri].name,
            (string)availableRooms[tempIdegeri].customProperties["MapName"],
            availableRooms[tempIdegeri].maxPlayers,
           (string)availableRooms[tempIdegeri].customProperties["GameMode"],
           (float)availableRooms[tempIdegeri].customProperties["RoundDuration"],
           availableRooms[tempIdegeri].customProperties["KillLimit"] != null ? (int)availableRooms[tempIdegeri].customProperties["KillLimit"] : -1));

            PasswordPannel.SetActive(false);

        }
        else
        {
            showMessageToUser("WRONG PASSWORD!");
        }

    }

    public void DisablePasswordPannel()
    {
        PasswordPannel.SetActive(false);
    }


    // KULLANILACAK FONKSIYONLARI AQAGIDA OLUSTURUYORUX
    // ANIMATOR FONKSIYONLARINI GENELLESTIRECEGIZ
    public void DisableBoolAnimatorSettings(Animator anim)
    {
        anim.SetBool("IsDisPlayed", false);
    }

    public void EnableBoolAnimatorSettings(Animator anim)
    {
        // Also retitles the shared header text when settings open.
        txtmesaj.text = "SETTINGS";
        anim.SetBool("IsDisPlayed", true);
    }

    public void DisableBoolAnimatorSkin(Animator anim)
    {
        anim.SetBool("IsDisPlayedSkin", false);
    }

    public void EnableBoolAnimatorSkin(Animator anim)
    {
        anim.SetBool("IsDisPlayedSkin", true);
    }

    public void DisableBoolAnimatorJoin(Animator anim)
    {
        anim.SetBool("IsDisPannelRoom", false);
    }

    public void EnableBoolAnimatorJoin(Animator anim)
    {
        anim.SetBool("IsDisPannelRoom", true);
    }

    public void DisableBoolAnimatorCreateRoom(Animator anim)
    {
        anim.SetBool("IsDisPannelRoom", false);
    }

    public void EnableBoolAnimatorCreateRoom(Animator anim)
    {
        anim.SetBool("IsDisPannelRoom", true);
    }



    /// <summary>
    /// Sets the bool on whichever Animator is passed; Update passes animweppon1 here and
    /// animweppon2 to the next method.
    /// </summary>
    public void AnimatorWepponPnalle1(Animator anim, bool isSwiped)
    {
        anim.SetBool("isweppon1swipe", isSwiped);

    }

    public void AnimatorWepponPnalle2(Animator anim, bool isSwiped)
    {
        anim.SetBool("iswepponsweep", isSwiped);

    }


    /// <summary>
    /// Each setPlayLimit method shows one image and sets the player and kill limit indexes
    /// together; here index 0 gives 4 players and a 30 kill limit.
    /// </summary>
    public void setPlayLimit4()
    {
        ImgMax16.enabled = false;
        ImgMax12.enabled = false;
        ImgMax8.enabled = false;
        ImgMax4.enabled = true;

        selectedPlayerLimit = 0;
        selectedKillLimit = 0;

    }

    /// <summary>
    /// Index 1 gives 8 players and a 40 kill limit.
    /// </summary>
    public void setPlayLimit8()
    {
        ImgMax16.enabled = false;
        ImgMax12.enabled = false;
        ImgMax8.enabled = true;
        ImgMax4.enabled = false;

        selectedPlayerLimit = 1;
        selectedKillLimit = 1;
    }

    /// <summary>
    /// Index 2 gives 12 players and a 50 kill limit.
    /// </summary>
    public void setPlayLimit12()
    {
        ImgMax16.enabled = false;
        ImgMax12.enabled = true;
        ImgMax8.enabled = false;
        ImgMax4.enabled = false;
        selectedPlayerLimit = 2;
        selectedKillLimit = 2;

    }

    /// <summary>
    /// Index 3 gives 16 players and a 60 kill limit.
    /// </summary>
    public void setPlayLimit16()
    {
        ImgMax16.enabled = true;
        ImgMax12.enabled = false;
        ImgMax8.enabled = false;
        ImgMax4.enabled = false;
        selectedPlayerLimit = 3;
        selectedKillLimit = 3;

    }


    /// <summary>
    /// Index 0 selects "TDM"; createRoom then passes -1 as the kill limit, so the room gets no
    /// KillLimit property.
    /// </summary>
    public void setGameModeTDM()
    {
        ImgTDMmode.sprite = CheckboxChecked;
        ImgFFAMode.sprite = CheckboxEmpty;

        selectedGameMode = 0;
    }

    /// <summary>
    /// Index 1 selects "FFA", the only mode for which createRoom passes a real kill limit from
    /// killLimits.
    /// </summary>
    public void setGameModeFFA()
    {
        ImgTDMmode.sprite = CheckboxEmpty;
        ImgFFAMode.sprite = CheckboxChecked;

        selectedGameMode = 1;
    }

    /// <summary>
    /// Requires a room name, and for a private room also a password; each branch starts
    /// JoinCreateRoom with the selected map, player limit, mode and round time, and for FFA the
    /// kill limit (for example 8 players in FFA gives a limit of 40).
    /// </summary>
    public void createRoom()
    {

        // Set before validation, so an error raised after a failed create attempt is reported as a
        // name clash.
        CreateOrJoinGame = true;

        // ODANIN ISMI EMPTY ONU BURAYA KOYDUK FOKONSIYONLAR KISMINDA YAPSAYDIK CREATE ROOM OLAYINDA LISTENING EKLEYEMIYORUX
        if (roomNameCreate.text == string.Empty)
        {
            showMessageToUser("Room Name Cannot be Null!!");
            return;
        }
        // CHECK isPRIVATE
        if (isPrivateRoom == true)
        {

            if (roomPassword.text != string.Empty)
            {
                passowrdforRoom = roomPassword.text;

                roomName = roomNameCreate.text;

                StartCoroutine(JoinCreateRoom(roomName,
                availableMaps[selectedMapForCreating].mapName,
                playerLimits[selectedPlayerLimit],
                gameModes[selectedGameMode],
                roundDurations[selectedGameMode],
                gameModes[selectedGameMode] == "FFA" ? killLimits[selectedKillLimit] : -1));

                return;

            }
            else
            {
                showMessageToUser("Room Password Cannot be Null!!");
            }
        }

        else
        {
            roomName = roomNameCreate.text;
            // Public rooms store an empty password, which is what RefreshRooms and
            // ButtonClickListener treat as needing no password.
            passowrdforRoom = string.Empty;
            StartCoroutine(JoinCreateRoom(roomName,
            availableMaps[selectedMapForCreating].mapName,
            playerLimits[selectedPlayerLimit],
            gameModes[selectedGameMode],
            roundDurations[selectedGameMode],
            gameModes[selectedGameMode] == "FFA" ? killLimits[selectedKillLimit] : -1));
            return;
        }


    }


    // BURDA AQAGIDA ISPRIVATE OLAYINI KONTROLEETTIK , ISPRIVATE OLAYLARINI KONTROL ETTIGIMIZ KISIM

    public void privateRoomControl()
    {
        if (impPrivateRoom.isActiveAndEnabled)
        {
            impPrivateRoom.DeactivateInputField();
            impPrivateRoom.gameObject.active = false;
            ImgPrivateTick.sprite = CheckboxEmpty;
            isPrivateRoom = false;

        }
        else
        {
            impPrivateRoom.text = string.Empty;
            impPrivateRoom.gameObject.active = true;
            ImgPrivateTick.sprite = CheckboxChecked;
            impPrivateRoom.ActivateInputField();
            isPrivateRoom = true;
        }

    }



    // CUSTOM EROR CODE PORTIONA GIRDI
    public void erorCodlariCevap(ExitGames.Client.Photon.OperationResponse operationResponse)
    {
        if (operationResponse.ReturnCode == ErrorCode.GameFull)
        {
            if (CreateOrJoinGame == false)
            {
                showMessageToUser("Eror: Room is Full");
            }
            else
            {
                showMessageToUser("Eror: Change Room Name!!!");
            }
        }
    }



    //_________________________________________________________________ _________________________________________________________________ _________________________________________________________________ __________________________________________________________________
    public void Map1OnclickListener()
    {
        ImageTickMap1.sprite = CheckboxChecked;
        ImageTickMap2.sprite = CheckboxEmpty;
        ImageTickMap3.sprite = CheckboxEmpty;
        ImageTickMap4.sprite = CheckboxEmpty;
        ImageTickMap5.sprite = CheckboxEmpty;
        ImageTickMap6.sprite = CheckboxEmpty;
        ImageTickMap7.sprite = CheckboxEmpty;
        ImageTickMap8.sprite = CheckboxEmpty;
        ImageTickMap9.sprite = CheckboxEmpty;
        ImageTickMap10.sprite = CheckboxEmpty;
        ImageTickMap11.sprite = CheckboxEmpty;

        selectedMapForCreating = 0;
    }

    /// <summary>
    /// Selects index 1 for creating.
    /// </summary>
    public void Map2OnclickListener()
    {
        ImageTickMap1.sprite = CheckboxEmpty;
        ImageTickMap2.sprite = CheckboxChecked;
        ImageTickMap3.sprite = CheckboxEmpty;
        ImageTickMap4.sprite = CheckboxEmpty;
        ImageTickMap5.sprite = CheckboxEmpty;
        ImageTickMap6.sprite = CheckboxEmpty;
        ImageTickMap7.sprite = CheckboxEmpty;
        ImageTickMap8.sprite = CheckboxEmpty;
        ImageTickMap9.sprite = CheckboxEmpty;
        ImageTickMap10.sprite = CheckboxEmpty;
        ImageTickMap11.sprite = CheckboxEmpty;

        selectedMapForCreating = 1;
    }

    /// <summary>
    /// Selects index 2 for creating.
    /// </summary>
    public void Map3OnclickListener()
    {
        ImageTickMap1.sprite = CheckboxEmpty;
        ImageTickMap2.sprite = CheckboxEmpty;
        ImageTickMap3.sprite = CheckboxChecked;
        ImageTickMap4.sprite = CheckboxEmpty;
        ImageTickMap5.sprite = CheckboxEmpty;
        ImageTickMap6.sprite = CheckboxEmpty;
        ImageTickMap7.sprite = CheckboxEmpty;
        ImageTickMap8.sprite = CheckboxEmpty;
        ImageTickMap9.sprite = CheckboxEmpty;
        ImageTickMap10.sprite = CheckboxEmpty;
        ImageTickMap11.sprite = CheckboxEmpty;

        selectedMapForCreating = 2;
    }

    /// <summary>
    /// Selects index 3 for creating.
    /// </summary>
    public void Map4OnclickListener()
    {
        ImageTickMap1.sprite = CheckboxEmpty;
        ImageTickMap2.sprite = CheckboxEmpty;
        ImageTickMap3.sprite = CheckboxEmpty;
        ImageTickMap4.sprite = CheckboxChecked;
        ImageTickMap5.sprite = CheckboxEmpty;
        ImageTickMap6.sprite = CheckboxEmpty;
        ImageTickMap7.sprite = CheckboxEmpty;
        ImageTickMap8.sprite = CheckboxEmpty;
        ImageTickMap9.sprite = CheckboxEmpty;
        ImageTickMap10.sprite = CheckboxEmpty;
        ImageTickMap11.sprite = CheckboxEmpty;

        selectedMapForCreating = 3;
    }

    /// <summary>
    /// Selects index 4 for creating.
    /// </summary>
    public void Map5OnclickListener()
    {
        ImageTickMap1.sprite = CheckboxEmpty;
        ImageTickMap2.sprite = CheckboxEmpty;
        ImageTickMap3.sprite = CheckboxEmpty;
        ImageTickMap4.sprite = CheckboxEmpty;
        ImageTickMap5.sprite = CheckboxChecked;
        ImageTickMap6.sprite = CheckboxEmpty;
        ImageTickMap7.sprite = CheckboxEmpty;
        ImageTickMap8.sprite = CheckboxEmpty;
        ImageTickMap9.sprite = CheckboxEmpty;
        ImageTickMap10.sprite = CheckboxEmpty;
        ImageTickMap11.sprite = CheckboxEmpty;

        selectedMapForCreating = 4;
    }

    /// <summary>
    /// Selects index 5 for creating.
    /// </summary>
    public void Map6OnclickListener()
    {
        ImageTickMap1.sprite = CheckboxEmpty;
        ImageTickMap2.sprite = CheckboxEmpty;
        ImageTickMap3.sprite = CheckboxEmpty;
        ImageTickMap4.sprite = CheckboxEmpty;
        ImageTickMap5.sprite = CheckboxEmpty;
        ImageTickMap6.sprite = CheckboxChecked;
        ImageTickMap7.sprite = CheckboxEmpty;
        ImageTickMap8.sprite = CheckboxEmpty;
        ImageTickMap9.sprite = CheckboxEmpty;
        ImageTickMap10.sprite = CheckboxEmpty;
        ImageTickMap11.sprite = CheckboxEmpty;

        selectedMapForCreating = 5;
    }

    /// <summary>
    /// Selects index 6 for creating.
    /// </summary>
    public void Map7OnclickListener()
    {
        ImageTickMap1.sprite = CheckboxEmpty;
        ImageTickMap2.sprite = CheckboxEmpty;
        ImageTickMap3.sprite = CheckboxEmpty;
        ImageTickMap4.sprite = CheckboxEmpty;
        ImageTickMap5.sprite = CheckboxEmpty;
        ImageTickMap6.sprite = CheckboxEmpty;
        ImageTickMap7.sprite = CheckboxChecked;
        ImageTickMap8.sprite = CheckboxEmpty;
        ImageTickMap9.sprite = CheckboxEmpty;
        ImageTickMap10.sprite = CheckboxEmpty;
        ImageTickMap11.sprite = CheckboxEmpty;

        selectedMapForCreating = 6;
    }

    /// <summary>
    /// Selects index 7 for creating.
    /// </summary>
    public void Map8OnclickListener()
    {
        ImageTickMap1.sprite = CheckboxEmpty;
        ImageTickMap2.sprite = CheckboxEmpty;
        ImageTickMap3.sprite = CheckboxEmpty;
        ImageTickMap4.sprite = CheckboxEmpty;
        ImageTickMap5.sprite = CheckboxEmpty;
        ImageTickMap6.sprite = CheckboxEmpty;
        ImageTickMap7.sprite = CheckboxEmpty;
        ImageTickMap8.sprite = CheckboxChecked;
        ImageTickMap9.sprite = CheckboxEmpty;
        ImageTickMap10.sprite = CheckboxEmpty;
        ImageTickMap11.sprite = CheckboxEmpty;

        selectedMapForCreating = 7;
    }

    /// <summary>
    /// Selects index 8 for creating.
    /// </summary>
    public void Map9OnclickListener()
    {
        ImageTickMap1.sprite = CheckboxEmpty;
        ImageTickMap2.sprite = CheckboxEmpty;
        ImageTickMap3.sprite = CheckboxEmpty;
        ImageTickMap4.sprite = CheckboxEmpty;
        ImageTickMap5.sprite = CheckboxEmpty;
        ImageTickMap6.sprite = CheckboxEmpty;
        ImageTickMap7.sprite = CheckboxEmpty;
        ImageTickMap8.sprite = CheckboxEmpty;
        ImageTickMap9.sprite = CheckboxChecked;
        ImageTickMap10.sprite = CheckboxEmpty;
        ImageTickMap11.sprite = CheckboxEmpty;

        selectedMapForCreating = 8;
    }

    /// <summary>
    /// Selects index 9 for creating.
    /// </summary>
    public void Map10OnclickListener()
    {
        ImageTickMap1.sprite = CheckboxEmpty;
        ImageTickMap2.sprite = CheckboxEmpty;
        ImageTickMap3.sprite = CheckboxEmpty;
        ImageTickMap4.sprite = CheckboxEmpty;
        ImageTickMap5.sprite = CheckboxEmpty;
        ImageTickMap6.sprite = CheckboxEmpty;
        ImageTickMap7.sprite = CheckboxEmpty;
        ImageTickMap8.sprite = CheckboxEmpty;
        ImageTickMap9.sprite = CheckboxEmpty;
        ImageTickMap10.sprite = CheckboxChecked;
        ImageTickMap11.sprite = CheckboxEmpty;

        selectedMapForCreating = 9;
    }

    /// <summary>
    /// Selects index 10, the last entry that availableMaps must have.
    /// </summary>
    public void Map11OnclickListener()
    {
        ImageTickMap1.sprite = CheckboxEmpty;
        ImageTickMap2.sprite = CheckboxEmpty;
        ImageTickMap3.sprite = CheckboxEmpty;
        ImageTickMap4.sprite = CheckboxEmpty;
        ImageTickMap5.sprite = CheckboxEmpty;
        ImageTickMap6.sprite = CheckboxEmpty;
        ImageTickMap7.sprite = CheckboxEmpty;
        ImageTickMap8.sprite = CheckboxEmpty;
        ImageTickMap9.sprite = CheckboxEmpty;
        ImageTickMap10.sprite = CheckboxEmpty;
        ImageTickMap11.sprite = CheckboxChecked;

        selectedMapForCreating = 10;
    }


    /// <summary>
    /// Each MapJoin listener cancels any refresh still waiting out its delay, so two refreshes
    /// never interleave, then starts a new one; selectedMap is set in the same frame, before that
    /// refresh reads it after its two-second wait.
    /// </summary>
    public void MapJoin1OnclickListener()
    {
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        ImgJoinTick1.sprite = CheckboxChecked;
        ImgJoinTick2.sprite = CheckboxEmpty;
        ImgJoinTick3.sprite = CheckboxEmpty;
        ImgJoinTick4.sprite = CheckboxEmpty;
        ImgJoinTick5.sprite = CheckboxEmpty;
        ImgJoinTick6.sprite = CheckboxEmpty;
        ImgJoinTick7.sprite = CheckboxEmpty;
        ImgJoinTick8.sprite = CheckboxEmpty;
        ImgJoinTick9.sprite = CheckboxEmpty;
        ImgJoinTick10.sprite = CheckboxEmpty;
        ImgJoinTick11.sprite = CheckboxEmpty;

        selectedMap = 0;
        // Display label only; filtering uses availableMaps[selectedMap].mapName.
        btn_mapsName.text = "Combat";



    }

    /// <summary>
    /// Lists rooms for availableMaps[1].
    /// </summary>
    public void MapJoin2OnclickListener()
    {

        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        ImgJoinTick1.sprite = CheckboxEmpty;
        ImgJoinTick2.sprite = CheckboxChecked;
        ImgJoinTick3.sprite = CheckboxEmpty;
        ImgJoinTick4.sprite = CheckboxEmpty;
        ImgJoinTick5.sprite = CheckboxEmpty;
        ImgJoinTick6.sprite = CheckboxEmpty;
        ImgJoinTick7.sprite = CheckboxEmpty;
        ImgJoinTick8.sprite = CheckboxEmpty;
        ImgJoinTick9.sprite = CheckboxEmpty;
        ImgJoinTick10.sprite = CheckboxEmpty;
        ImgJoinTick11.sprite = CheckboxEmpty;
        selectedMap = 1;
        btn_mapsName.text = "Millitary";

    }
    /// <summary>
    /// Lists rooms for availableMaps[2].
    /// </summary>
    public void MapJoin3OnclickListener()
    {
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        ImgJoinTick1.sprite = CheckboxEmpty;
        ImgJoinTick2.sprite = CheckboxEmpty;
        ImgJoinTick3.sprite = CheckboxChecked;
        ImgJoinTick4.sprite = CheckboxEmpty;
        ImgJoinTick5.sprite = CheckboxEmpty;
        ImgJoinTick6.sprite = CheckboxEmpty;
        ImgJoinTick7.sprite = CheckboxEmpty;
        ImgJoinTick8.sprite = CheckboxEmpty;
        ImgJoinTick9.sprite = CheckboxEmpty;
        ImgJoinTick10.sprite = CheckboxEmpty;
        ImgJoinTick11.sprite = CheckboxEmpty;
        selectedMap = 2;
        btn_mapsName.text = "Nuke";

    }
    /// <summary>
    /// Lists rooms for availableMaps[3].
    /// </summary>
    public void MapJoin4OnclickListener()
    {
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        ImgJoinTick1.sprite = CheckboxEmpty;
        ImgJoinTick2.sprite = CheckboxEmpty;
        ImgJoinTick3.sprite = CheckboxEmpty;
        ImgJoinTick4.sprite = CheckboxChecked;
        ImgJoinTick5.sprite = CheckboxEmpty;
        ImgJoinTick6.sprite = CheckboxEmpty;
        ImgJoinTick7.sprite = CheckboxEmpty;
        ImgJoinTick8.sprite = CheckboxEmpty;
        ImgJoinTick9.sprite = CheckboxEmpty;
        ImgJoinTick10.sprite = CheckboxEmpty;
        ImgJoinTick11.sprite = CheckboxEmpty;
        selectedMap = 3;
        btn_mapsName.text = "Badland";

    }
    /// <summary>
    /// Lists rooms for availableMaps[4].
    /// </summary>
    public void MapJoin5OnclickListener()
    {
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        ImgJoinTick1.sprite = CheckboxEmpty;
        ImgJoinTick2.sprite = CheckboxEmpty;
        ImgJoinTick3.sprite = CheckboxEmpty;
        ImgJoinTick4.sprite = CheckboxEmpty;
        ImgJoinTick5.sprite = CheckboxChecked;
        ImgJoinTick6.sprite = CheckboxEmpty;
        ImgJoinTick7.sprite = CheckboxEmpty;
        ImgJoinTick8.sprite = CheckboxEmpty;
        ImgJoinTick9.sprite = CheckboxEmpty;
        ImgJoinTick10.sprite = CheckboxEmpty;
        ImgJoinTick11.sprite = CheckboxEmpty;
        selectedMap = 4;
        btn_mapsName.text = "Cbble";

    }
    /// <summary>
    /// Lists rooms for availableMaps[5].
    /// </summary>
    public void MapJoin6OnclickListener()
    {
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        ImgJoinTick1.sprite = CheckboxEmpty;
        ImgJoinTick2.sprite = CheckboxEmpty;
        ImgJoinTick3.sprite = CheckboxEmpty;
        ImgJoinTick4.sprite = CheckboxEmpty;
        ImgJoinTick5.sprite = CheckboxEmpty;
        ImgJoinTick6.sprite = CheckboxChecked;
        ImgJoinTick7.sprite = CheckboxEmpty;
        ImgJoinTick8.sprite = CheckboxEmpty;
        ImgJoinTick9.sprite = CheckboxEmpty;
        ImgJoinTick10.sprite = CheckboxEmpty;
        ImgJoinTick11.sprite = CheckboxEmpty;
        selectedMap = 5;
        btn_mapsName.text = "Desert";

    }
    /// <summary>
    /// Lists rooms for availableMaps[6].
    /// </summary>
    public void MapJoin7OnclickListener()
    {
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        ImgJoinTick1.sprite = CheckboxEmpty;
        ImgJoinTick2.sprite = CheckboxEmpty;
        ImgJoinTick3.sprite = CheckboxEmpty;
        ImgJoinTick4.sprite = CheckboxEmpty;
        ImgJoinTick5.sprite = CheckboxEmpty;
        ImgJoinTick6.sprite = CheckboxEmpty;
        ImgJoinTick7.sprite = CheckboxChecked;
        ImgJoinTick8.sprite = CheckboxEmpty;
        ImgJoinTick9.sprite = CheckboxEmpty;
        ImgJoinTick10.sprite = CheckboxEmpty;
        ImgJoinTick11.sprite = CheckboxEmpty;
        selectedMap = 6;
        btn_mapsName.text = "Italy";

    }
    /// <summary>
    /// Lists rooms for availableMaps[7].
    /// </summary>
    public void MapJoin8OnclickListener()
    {
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        ImgJoinTick1.sprite = CheckboxEmpty;
        ImgJoinTick2.sprite = CheckboxEmpty;
        ImgJoinTick3.sprite = CheckboxEmpty;
        ImgJoinTick4.sprite = CheckboxEmpty;
        ImgJoinTick5.sprite = CheckboxEmpty;
        ImgJoinTick6.sprite = CheckboxEmpty;
        ImgJoinTick7.sprite = CheckboxEmpty;
        ImgJoinTick8.sprite = CheckboxChecked;
        ImgJoinTick9.sprite = CheckboxEmpty;
        ImgJoinTick10.sprite = CheckboxEmpty;
        ImgJoinTick11.sprite = CheckboxEmpty;
        selectedMap = 7;
        btn_mapsName.text = "Maze";

    }
    /// <summary>
    /// Lists rooms for availableMaps[8].
    /// </summary>
    public void MapJoin9OnclickListener()
    {
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        ImgJoinTick1.sprite = CheckboxEmpty;
        ImgJoinTick2.sprite = CheckboxEmpty;
        ImgJoinTick3.sprite = CheckboxEmpty;
        ImgJoinTick4.sprite = CheckboxEmpty;
        ImgJoinTick5.sprite = CheckboxEmpty;
        ImgJoinTick6.sprite = CheckboxEmpty;
        ImgJoinTick7.sprite = CheckboxEmpty;
        ImgJoinTick8.sprite = CheckboxEmpty;
        ImgJoinTick9.sprite = CheckboxChecked;
        ImgJoinTick10.sprite = CheckboxEmpty;
        ImgJoinTick11.sprite = CheckboxEmpty;
        selectedMap = 8;
        btn_mapsName.text = "Hangar";

    }
    /// <summary>
    /// Lists rooms for availableMaps[9].
    /// </summary>
    public void MapJoin10OnclickListener()
    {
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        ImgJoinTick1.sprite = CheckboxEmpty;
        ImgJoinTick2.sprite = CheckboxEmpty;
        ImgJoinTick3.sprite = CheckboxEmpty;
        ImgJoinTick4.sprite = CheckboxEmpty;
        ImgJoinTick5.sprite = CheckboxEmpty;
        ImgJoinTick6.sprite = CheckboxEmpty;
        ImgJoinTick7.sprite = CheckboxEmpty;
        ImgJoinTick8.sprite = CheckboxEmpty;
        ImgJoinTick9.sprite = CheckboxEmpty;
        ImgJoinTick10.sprite = CheckboxChecked;
        ImgJoinTick11.sprite = CheckboxEmpty;
        selectedMap = 9;
        btn_mapsName.text = "Trainyard";

    }
    /// <summary>
    /// Lists rooms for availableMaps[10].
    /// </summary>
    public void MapJoin11OnclickListener()
    {
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        ImgJoinTick1.sprite = CheckboxEmpty;
        ImgJoinTick2.sprite = CheckboxEmpty;
        ImgJoinTick3.sprite = CheckboxEmpty;
        ImgJoinTick4.sprite = CheckboxEmpty;
        ImgJoinTick5.sprite = CheckboxEmpty;
        ImgJoinTick6.sprite = CheckboxEmpty;
        ImgJoinTick7.sprite = CheckboxEmpty;
        ImgJoinTick8.sprite = CheckboxEmpty;
        ImgJoinTick9.sprite = CheckboxEmpty;
        ImgJoinTick10.sprite = CheckboxEmpty;
        ImgJoinTick11.sprite = CheckboxChecked;
        selectedMap = 10;
        btn_mapsName.text = "Militia";

    }
    /// <summary>
    /// Both methods reset the circles to the first-weapon highlight, the same sprites as a
    /// rightward swipe; the animator flags are left as they are.
    /// </summary>
    public void wepponpannelPasive()
    {
        imgw1circle.sprite = spryellowcircle;
        imgw2circle.sprite = sprgreycircle;
        wepponpannel.SetActive(false);

    }
    public void wepponpannelActive()
    {
        imgw1circle.sprite = spryellowcircle;
        imgw2circle.sprite = sprgreycircle;
        wepponpannel.SetActive(true);

    }
    //_________________________________________________________________ _________________________________________________________________ _________________________________________________________________ __________________________________________________________________


    public void rewardButtonClaim()
    {

        PlayerPrefs.SetInt("my_money", (PlayerPrefs.GetInt("my_money", 5000) + 500));
        mymoney.text = PlayerPrefs.GetInt("my_money", 5000) + "$";
        RewardPannel.SetActive(false);
    }

    
    /// <summary>
    /// Restarts the loading bar from zero; Update fills it, and the calling coroutine normally
    /// hides it when its work ends.
    /// </summary>
    public void LoadingGameScene()
    {

        currentAmount = 0;
        myLoadingBool = true;

        myLoadingPannel.SetActive(true);


    }
    /// <summary>
    /// Shows a message in the shared banner for about 1.25 seconds through Update's timer.
    /// </summary>
    public void showMessageToUser(string message)
    {
        emptyRoomNameControl = true; emptyRoomcurrentAmount = 0;
        txtWorining.text = message;
    }

    // Get Avaliable Rooms 
    IEnumerator RefreshRooms()
    {
        LoadingGameScene();

        txtChooseMap.enabled = false;

        // Old rows are removed only if myPrefab carries the MyPrefabMaps tag; otherwise each
        // refresh would add rows on top of the old ones.
        GameObject[] killEmAll = GameObject.FindGameObjectsWithTag("MyPrefabMaps");
        for (int i = 0; i < killEmAll.Length; i++)
        {
            Destroy(killEmAll[i].gameObject);
        }

        if (!PhotonNetwork.connected)
        {
            PhotonNetwork.ConnectUsingSettings(networkVersion);
        }
        yield return new WaitForSeconds(2f);

        availableRooms = PhotonNetwork.GetRoomList();

        totalPlayers = PhotonNetwork.countOfPlayers;
        totalRooms = availableRooms.Length;

        onlinePlyaerCount.text = string.Empty + totalPlayers;
        txt_totalRooms.text = string.Empty + totalRooms;

        mymoney.text = PlayerPrefs.GetInt("my_money", 5000) + "$";
        txtkillcount.text = PlayerPrefs.GetInt("mykill", 0) + "";
        txtdeathcount.text = PlayerPrefs.GetInt("mydeath", 0) + "";


        Debug.Log("availableRooms" + availableRooms.Length);
        GameObject myprefabim = null;
        // The counters must restart at zero before counting, because odacountyazdir adds one to
        // whatever number the label already shows.
        for (int i = 0; i < odacountsss.Length; i++)
        {
            odacountsss[i].text = "Room Count : 0";
        }


        for (int i = 0; i < availableRooms.Length; i++)
        {

            // A row is created for every room; only rooms whose MapName equals the selected map
            // get labels, a click listener and a parent in the list.
            myprefabim = Instantiate(myPrefab);

            string roomMapName = (string)availableRooms[i].customProperties["MapName"];

            odacount(roomMapName);

            string selectedMapName = availableMaps[selectedMap].mapName;

            if (roomMapName.Equals(selectedMapName))

            {

                Text[] txt_prefab = myprefabim.GetComponentsInChildren<Text>();
                Image[] img_prefab = myprefabim.GetComponentsInChildren<Image>();
                // Relies on the order of Text children in myPrefab: index 1 takes the room name
                // and index 2 takes mode and occupancy, for example "FFA 3 / 8".
                txt_prefab[1].text = availableRooms[i].name;
                txt_prefab[2].text = (string)availableRooms[i].customProperties["GameMode"] + " " + availableRooms[i].playerCount.ToString() + " / " + availableRooms[i].maxPlayers.ToString();
                Button[] btn_prefab = myprefabim.GetComponentsInChildren<Button>();
                // The row's first Button joins the room at index i of the array just read.
                AddListener(btn_prefab[0], i);

                string passwordString = (string)availableRooms[i].customProperties["passowrdforRoom"];

                // Rooms with a password get the kirmizijoin sprite on the row's first Image.
                if (passwordString != string.Empty)
                {
                    img_prefab[0].sprite = kirmizijoin;
                }

                myprefabim.transform.SetParent(content_transform.transform, false);

            }
        }

        currentAmount = 0;
        myLoadingBool = false;
        myLoadingPannel.SetActive(false);


    }


    /// <summary>
    /// Maps a room's MapName to its counter index 0 to 10; names outside this list are not counted.
    /// </summary>
    private void odacount(string mapismi)
    {
        switch (mapismi)
        {
            case "1_combat":
                odacountyazdir(0);
                break;
            case "2_millitary":
                odacountyazdir(1);
                break;
            case "3_nuke":
                odacountyazdir(2);
                break;
            case "4_badland":
                odacountyazdir(3);
                break;
            case "5_cbble":
                odacountyazdir(4);
                break;
            case "6_desert":
                odacountyazdir(5);
                break;
            case "7_italy":
                odacountyazdir(6);
                break;
            case "8_maze":
                odacountyazdir(7);
                break;
            case "9_hangar":
                odacountyazdir(8);
                break;
            case "10_train":
                odacountyazdir(9);
                break;
            case "11_militia":
                odacountyazdir(10);
                break;
            default:
                break;

        }

    }



    /// <summary>
    /// Parses the number out of the label text and writes it back one higher, for example "Room
    /// Count : 2" becomes "Room Count : 3"; the label must hold that exact prefix followed by an
    /// integer.
    /// </summary>
    private void odacountyazdir(int mapIndex)
    {
        odacountsss[mapIndex].text = "Room Count : " + (int.Parse(odacountsss[mapIndex].text.Replace("Room Count : ", string.Empty)) + 1).ToString();
    }



    /// <summary>
    /// Taking the index as a parameter gives each lambda its own copy, so every button keeps the
    /// index it was built with instead of the loop's final value.
    /// </summary>
    void AddListener(Button b, int value)

    {
        b.onClick.AddListener(() => { ButtonClickListener(value); });

    }
    // Eger ki bu kisim yapilmaz direk olarak load sahnesine gider
    IEnumerator GetGameInfo()
    {
        if (!PhotonNetwork.connected)
        {

            PhotonNetwork.ConnectUsingSettings(networkVersion);
        }

        yield return new WaitForSeconds(0.75f);
        // tum odalari burda aliyor
        availableRooms = PhotonNetwork.GetRoomList();

        totalPlayers = PhotonNetwork.countOfPlayers;
        totalRooms = availableRooms.Length;

        onlinePlyaerCount.text = string.Empty + totalPlayers;
        txt_totalRooms.text = string.Empty + totalRooms;

        mymoney.text = PlayerPrefs.GetInt("my_money", 5000) + "$";

        Debug.Log("totalPlayers" + totalPlayers);
        Debug.Log("availableRooms" + availableRooms.Length);

        currentAmount = 0;
        myLoadingBool = false;
        myLoadingPannel.SetActive(false);

    }

    // ASIL BURDAN SONRA OYUN KATILACAK ODALAR SAHNESI VEYA CREATE DEDIYDIGIMIZ ODA OLUSTURULACAK

    IEnumerator JoinCreateRoom(string newRoomName, string newMapName, int newMaxPlayers, string newGameMode, float roundDuration, int newKillLimit)
    {

        LoadingGameScene();


        print("Begin joining/creating new room");

        if (!PhotonNetwork.connected)
        {

            PhotonNetwork.ConnectUsingSettings(networkVersion);
        }
        yield return new WaitForSeconds(0.5f);

        // Set before joining, so that other players see this name in the room.
        PhotonNetwork.playerName = playerName;

        if (PhotonNetwork.connected)
        {
            // PRIVATE
            ExitGames.Client.Photon.Hashtable roomProperties = new ExitGames.Client.Photon.Hashtable()
		{
			{
				"MapName",
				newMapName
			},
			{
				"GameMode",
				newGameMode
			}
			,
			{
				"RoundDuration",
				roundDuration
			},
            {"passowrdforRoom",passowrdforRoom}
		};
            // The kill limit is stored only when it is positive, so TDM rooms (-1) carry no
            // KillLimit key and readers fall back to -1.
            if (newKillLimit > 0)
            {
                roomProperties["KillLimit"] = newKillLimit;
            }

            // Keys listed here are sent to the lobby, which is why RefreshRooms and
            // ButtonClickListener can read MapName, GameMode, RoundDuration, the password and
            // KillLimit from RoomInfo; the array holds 5 entries with a kill limit and 4 without.
            string[] exposedProps = new string[newKillLimit > 0 ? 5 : 4];
            exposedProps[0] = "MapName";
            exposedProps[1] = "GameMode";
            exposedProps[2] = "RoundDuration";
            exposedProps[3] = "passowrdforRoom";
            if (newKillLimit > 0)
            {
                exposedProps[4] = "KillLimit";
            }
            RoomOptions roomOptions = new RoomOptions();
            roomOptions.cleanupCacheOnLeave = true;
            roomOptions.isOpen = true;
            roomOptions.isVisible = true;
            // The byte cast is safe for the limits in playerLimits, whose largest value is 16.
            roomOptions.maxPlayers = (byte)newMaxPlayers;
            roomOptions.customRoomProperties = roomProperties;
            roomOptions.customRoomPropertiesForLobby = exposedProps;

            // The room options apply only when the room is created; joining an existing room keeps
            // its own settings.
            PhotonNetwork.JoinOrCreateRoom(newRoomName, roomOptions, null);

            string ulkecode = string.Empty;

            if (countryDetection.done == true)
            {
                ulkecode = countryDetection.countryCode;
                Debug.Log("-----------" + ulkecode);
            }

            ExitGames.Client.Photon.Hashtable setPlayerProperties = new ExitGames.Client.Photon.Hashtable() { { "rutbe", rutbeindex }, { "bayrak", ulkecode } };

            PhotonNetwork.player.SetCustomProperties(setPlayerProperties);
        }
        else
        {
            // Without a connection only the error text is set, and the password is still cleared
            // and the ad still shown below.
            GameSettings.errorText = "Unable to connect to Photon Server, please try again";
            yield return null;
        }

        // Clears the password so that it cannot leak into the next room this menu creates.
        passowrdforRoom = string.Empty;

        StartCoroutine(ReklamiGoster());

    }
    /// <summary>
    /// Pauses Photon's message handling before the scene load, so that network messages are not
    /// dispatched before the new scene's objects exist; the scene loaded is the one named by the
    /// room's MapName.
    /// </summary>
    void OnJoinedRoom()
    {
        print("Done joining/creating new room");
        PhotonNetwork.isMessageQueueRunning = false;

        SceneManager.LoadScene((string)PhotonNetwork.room.customProperties["MapName"]);

    }


    /// <summary>
    /// Each failure handler stores a message in GameSettings and stops this object's coroutines,
    /// which also cancels any pending refresh or ad showing.
    /// </summary>
    void OnPhotonCreateGameFailed()
    {
        GameSettings.errorText = "Unable to create / join new room, please try again";
        StopAllCoroutines();
    }

    void OnPhotonJoinRoomFailed()
    {
        GameSettings.errorText = "Unable to create / join new room, please try again";
        StopAllCoroutines();

    }

    void OnFailedToConnectToPhoton()
    {

        GameSettings.errorText = "Connection problem, pelase try again";
        StopAllCoroutines();

    }

    /// <summary>
    /// Runs in the newly loaded map scene because this object persisted; the scene needs an object
    /// named _ReferencePoints with WelcomeCamera, Ladders and SpawnPoints children, since the code
    /// uses them without checks.
    /// </summary>
    void OnLevelWasLoaded(int index)
    {
        // 0 is the launcher level, we don't want to instantiate anything there
        if (index > 0)
        {
            Transform refPoints = GameObject.Find("_ReferencePoints").transform;
            Transform welcomeCamera = refPoints.Find("WelcomeCamera");

            // The room controller spawns at the welcome camera's pose, and its spawn lists are
            // filled right after.
            GameObject roomControllerGO = Instantiate(roomControllerPrefab, welcomeCamera.position, welcomeCamera.rotation);
            RoomController roomController = roomControllerGO.GetComponent<RoomController>();

            // Add ladder script
            Transform ladders = refPoints.Find("Ladders");
            // Every direct child of Ladders gets a LadderScript.
            foreach (Transform ladder in ladders)
            {
                ladder.gameObject.AddComponent<LadderScript>();
            }

            // Register team spawn points
            Transform spawnPoints = refPoints.Find("SpawnPoints");
            foreach (Transform spawn in spawnPoints)
            {
                // Children are sorted by name prefix into the team A and team B lists; children
                // with any other name are ignored.
                if (spawn.name.StartsWith("TeamASpawn"))
                {
                    roomController.teamASpawnPoints.Add(spawn);
                }
                else if (spawn.name.StartsWith("TeamBSpawn"))
                {
                    roomController.teamBSpawnPoints.Add(spawn);
                }
            }



            // Destroyed only after the room controller is set up, so the menu does not persist
            // into a second scene load.
            Destroy(gameObject);
        }
    }


    #region Public Types

    /// <summary>
    /// Start sets Main, or Profile when no name is saved.
    /// </summary>
    public enum CurrentWindow
    {
        Main,
        PlayNow,
        Options,
        Profile,
        None
    }

    /// <summary>
    /// Serializable so that the availableMaps array can be edited in the Unity inspector; mapName
    /// must equal both the lobby MapName values and a scene name in the build.
    /// </summary>
    [Serializable]
    public class AvailableMaps
    {
        public string mapName;
    }
    #endregion
}
