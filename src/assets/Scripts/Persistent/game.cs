/*
 * A partial MonoBehaviour that acts as a central hub: the static SharedInstance and the component
 * properties each look up their target on first access and cache it. OnEnable caches a Chartboost
 * interstitial and rewarded video and initializes the Facebook SDK. Start keeps the screen awake
 * and schedules LoadGame. Update keeps the screen in the device's portrait orientation and counts
 * down to the next ad. A save is one '|'-separated text, stored as base64 of its UTF-8 bytes under
 * the chosen slot; LoadGame hands the split fields to Inventory.LoadStats, or null when there is
 * no usable save. The Facebook login callbacks post a feed or send an app request, and the result
 * callbacks unlock achievements 6 and 14.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ChartboostSDK;
using Facebook.MiniJSON;
using Facebook;

public partial class game : MonoBehaviour {

    private static game _instance;

    public Settings game_settings;

    public int savedFromServer;
    public GameObject gameCamera;
    public GameObject guiCamera;

    /// <summary>
    /// Searched for once and then cached, so buttons created after the first access are not in the
    /// array.
    /// </summary>
    private buttons[] AllButtonsInGame
    {
        get {
            if (_allButtonsInGame == null)
                _allButtonsInGame = GameObject.FindObjectsOfType<buttons>();

            return _allButtonsInGame;
        }
    }

    public static game SharedInstance
    {
        get {
            // Unity's overloaded bool test treats a destroyed object as false, so the scene search
            // runs again if the cached instance was destroyed.
            if (!_instance)
                _instance = GameObject.FindObjectOfType(typeof(game)) as game;
            return _instance;
        }
    }

    public Menu gameMenu
    {
        get {
            if (!_gameMenu)
                _gameMenu = GameObject.FindObjectOfType(typeof(Menu)) as Menu;
            return _gameMenu;
        }
    }

    public InputHandler SharedInputHandler
    {
        get {
            if (!_inputHandler)
                _inputHandler = GetComponent<InputHandler>();
            return _inputHandler;
        }
    }

    public Inventory SharedInventory
    {
        get {
            if (!inventory)
                inventory = GetComponent<Inventory>();
            return inventory;
        }
    }

    public GameGUI SharedGameGUI
    {
        get {
            if (!_gui)
                _gui = GetComponent<GameGUI>();
            return _gui;
        }
    }

    public DrMeth.Tutorial tutorial
    {
        get {
            if (!_tutorial)
            {
                // The prefab is loaded and instantiated only when no tutorial is cached; every
                // later access reuses this instance.
                GameObject _go = Instantiate(Resources.Load<GameObject>("Prefabs/PFB_Tutorial")) as GameObject;
                _go.name = "PFB_Tutorial";
                _tutorial = _go.GetComponent<DrMeth.Tutorial>();
            }
            return _tutorial;
        }
    }

    /// <summary>
    /// Both slots default to "/sav0.ion"; the leading slash matters because the value is appended
    /// directly to Application.persistentDataPath.
    /// </summary>
    public string slotToLoad { get { if(_slotToLoad == null) _slotToLoad = "/sav0.ion"; return _slotToLoad; } set { _slotToLoad = value; } }
    public string slotToSave { get { if(_slotToSave == null) _slotToSave = "/sav0.ion"; return _slotToSave; } set { _slotToSave = value; } }

    public BackGroundMusic bkgMusic
    {
        get {
            if (!_bkgMusic)
                _bkgMusic = GetComponent<BackGroundMusic>();
            return _bkgMusic;
        }
    }

    private string gameSave = string.Empty;
    private Menu _gameMenu;
    private InputHandler _inputHandler;
    private Inventory inventory;
    private GameGUI _gui;
    private BackGroundMusic _bkgMusic;
    private DrMeth.Tutorial _tutorial;
    /// <summary>
    /// Seconds until the first ads are shown; Update resets it to 600 after each showing.
    /// </summary>
    private float _time_interst = 400f;
    private string _slotToLoad;
    private string _slotToSave;
    private buttons[] _allButtonsInGame;

    void Awake()
    {
    }

    void didClickInterstitialEvent(string location)
    {
    }

    void OnEnable()
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.cacheRewardedVideo(CBLocation.Default);
        FB.Init(SetInit);
    }

    void OnDisable()
    {
    }

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Invoke looks the method up by name, so renaming LoadGame silently stops the load.
        Invoke("LoadGame", 1f);
    }

    void Update()
    {
        // Only swaps between the two portrait orientations, and only when the device and the
        // screen disagree; landscape or face-up device readings leave the screen as it is.
        if(Input.deviceOrientation == DeviceOrientation.Portrait && Screen.orientation == ScreenOrientation.PortraitUpsideDown)
            Screen.orientation = ScreenOrientation.Portrait;
        else if(Input.deviceOrientation == DeviceOrientation.PortraitUpsideDown && Screen.orientation == ScreenOrientation.Portrait)
            Screen.orientation = ScreenOrientation.PortraitUpsideDown;

        // With a start value of 400, the first interstitial and rewarded video are requested about
        // 400 seconds in, then about every 600 seconds.
        _time_interst -= Time.deltaTime;
        if(_time_interst <= 0)
        {
            Chartboost.showInterstitial(CBLocation.Default);
            Chartboost.showRewardedVideo(CBLocation.Default);
            _time_interst = 600f;
        }
    }

    public void SaveGame(ref string gameStats)
    {
        gameSave = gameStats;

        // Creating the writer truncates any existing file in the slot, so the whole save is
        // replaced.
        StreamWriter sw = new StreamWriter(Application.persistentDataPath + slotToSave);
        sw.WriteLine(Convert.ToBase64String(Encoding.UTF8.GetBytes(gameSave)));
        sw.Close();
    }

    public void LoadGame()
    {
        string[] res = null;
        StreamReader sr = null;

        try
        {
            sr = new StreamReader(Application.persistentDataPath + slotToLoad);
            // The trailing newline from WriteLine is whitespace, which Convert.FromBase64String
            // ignores.
            gameSave = Encoding.UTF8.GetString(Convert.FromBase64String(sr.ReadToEnd()));
        }
        catch
        {
            // Any failure here, such as a missing file or bad base64, is handled as a new game:
            // the tutorial is shown and LoadStats gets null.
            if (sr != null) sr.Close();
            tutorial.ShowTutorial();
            SharedInventory.LoadStats(ref res);
            return;
        }

        // A save whose entire text is "deleted" returns without loading stats or showing the
        // tutorial.
        if (gameSave == "deleted") {
            sr.Close();
            return;
        }

        res = gameSave.Split('|');
        sr.Close();

        // Fewer than 80 fields is handled like no save, which also guards the reads of indices 78
        // and 79 below.
        if (res.Length < 80) {
            res = null;
            tutorial.ShowTutorial();
            SharedInventory.LoadStats(ref res);
            return;
        }

        // Convert.ToBoolean accepts "True" or "False" in any case; any other text throws, and
        // nothing here catches it.
        game_settings.isMusic = Convert.ToBoolean(res[78]);
        bkgMusic.audio.mute = !game_settings.isMusic;

        game_settings.isSound = Convert.ToBoolean(res[79]);

        SharedInventory.LoadStats(ref res);

		if(DrMeth.Tutorial.ShouldAppear())
		{
			tutorial.ShowTutorial();
		}
    }

    public void ChangeMainCamera(int mainCamIndex)
    {
        // Exactly one camera carries the "MainCamera" tag, which is what Camera.main searches for;
        // the menu value selects the game camera, and every other value selects the GUI camera.
        if (mainCamIndex == (int)DrMeth.EObjValue.menu)
        {
            gameCamera.tag = "MainCamera";
            guiCamera.tag = string.Empty;
        }
        else
        {
            gameCamera.tag = string.Empty;
            guiCamera.tag = "MainCamera";
        }
    }

    private void SetInit()
    {
        // Passed to FB.Init as its completion callback.
        enabled = true;
    }

    public void LoginCallBackFeed(FBResult result)
    {
        if (FB.IsLoggedIn)
        {
            // Posts only when the user is logged in; the post's result goes to FeedCallBack.
            FB.Feed(toId:"",
                    link:"https://play.google.com/store/apps/details?id=com.altaLio.DoctorMeth",
                    linkName:"i am playing Doctor Meth",
                    linkCaption:"",
                    linkDescription:"",
                    picture:"",
                    mediaSource:"",
                    actionName:"", 
                    actionLink:"",
                    reference:"",
                    properties:null,
                    callback:SharedInstance.FeedCallBack);
        }
        else
        {
        }
    }

    public void LoginCallBackInvite(FBResult result)
    {
        if (FB.IsLoggedIn)
        {
            // The request's result goes to InviteCallBack.
            FB.AppRequest("Doctor Meth on Android and IOS, check it now.", null, "", null, null, "", "This game is great!", SharedInstance.InviteCallBack);
        }
        else
        {
        }
    }

    public void FeedCallBack(FBResult result)
    {
        var dict = Json.Deserialize(result.Text) as Dictionary<string, object>;

        // A "post_id" or "id" key counts as a successful post; the value check means the
        // achievement unlocks only once.
        if (dict != null && (dict.ContainsKey("post_id") || dict.ContainsKey("id")))
        {
            if (SharedInventory.achivments[6].value == 0)
                gameMenu.UnlockAchivment(6);
        }
        //cand posteaza cu succes pe wall
    }

    public void InviteCallBack(FBResult result)
    {
        var dict = Json.Deserialize(result.Text) as Dictionary<string, object>;
        // "to" holds the recipient list, and at least 3 recipients are needed for the achievement.
        var friends = (dict != null && dict.ContainsKey("to")) ? dict["to"] as List<object> : null;

        if (friends != null && friends.Count >= 3)
        {
            if (SharedInventory.achivments[14].value == 0)
                gameMenu.UnlockAchivment(14);
        }
        //cand invita cel putin 3 prieteni
    }
}
