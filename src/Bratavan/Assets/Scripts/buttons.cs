/*
 * Drives one clickable button whose behaviour is chosen by bType and code. Each frame, Update
 * compares the player's funds with the price for purchase buttons and calls ActivateMe or
 * DeactivateMe when affordability changes. Locked buttons instead wait for a lifetime total to
 * unlock them, and _locked_lv2 freezes a button after a one-time purchase. OnPressedMe gives press
 * feedback, and OnReleaseMe restores it and performs the action through the shared game instance.
 * The active flag is mirrored into Visibility so scroll fading respects it.
 */
using UnityEngine;

using Facebook;

public class buttons : MonoBehaviour {
    
    //old & new sprites
	public Sprite spr1_normal;
	/// <summary>
	/// Shown while pressed and as the disabled look in DeactivateMe; ChangeSprite swaps it with
	/// spr3_pressed2 on each toggle.
	/// </summary>
	public Sprite spr2_pressed;
    public Sprite spr3_pressed2;
    public Sprite spr4_normal2;
	
    //actual type of button
	public ButtonType bType;
	
    //index of sprite in vector (for example houses, manag ..)
	public int	code;
	
	/// <summary>
	/// A locked button skips the affordability checks; Update watches its unlock condition, and
	/// UnlockMe clears the flag.
	/// </summary>
	public bool locked;     

    public bool isMultiLang = true;
	

    //true if button is activated
    private bool _isActive = false;
    //enable/disable visibility
    private bool IsActive
    {
        get { return _isActive;}
        set
        {
            _isActive = value;
            // GetComponent returns null when there is no Visibility, and the resulting exception
            // is swallowed, so buttons without one still work.
            try { GetComponent<Visibility>().isactive = value; }
            catch {}
        }
    }	
	

    //this remember if i have already
    //did all levels 2 upgrades
    private bool _locked_lv2 = false;   
    //sprite nr is useful when some buttons changes sprites
    private byte _spriteNr;

    /// <summary>
    /// Starts true so the first ActivateMe or release resets the tint to white.
    /// </summary>
    private bool _colorChanged = true;
	

	void Start ()
	{
		// Music and sound toggles start on their alternate sprite when the saved setting is off,
		// keeping the icon in step with the flag that the release handler flips.
		if(bType.Equals(ButtonType.settings))
		{
			if(code == (int)EButtonCodes.music)
				if(!game.SharedInstance.game_settings.isMusic)
					ChangeSprite();
			if(code == (int)EButtonCodes.sound)
				if(!game.SharedInstance.game_settings.isSound)
					ChangeSprite();
		}
		else if(bType.Equals(ButtonType.infoUpgrade) ||
            bType.Equals(ButtonType.infoHouse))
        {
            IsActive = true;
        }
		else if(bType.Equals(ButtonType.infoHire) && code < 5)
		{
			// Only hire info buttons with a code below 5 start active.
			IsActive = true;
		}
		else if(bType.Equals(ButtonType.sellHouse) ||
		        bType.Equals(ButtonType.stop_dealers))
		{
			IsActive = true;
		}
	}
	
	void Update()
	{
		// Three states: unlocked buttons track affordability, locked ones wait to unlock, and
		// _locked_lv2 buttons are left alone.
		if(!locked && !_locked_lv2)
		{
			if(bType.Equals(ButtonType.buyWorker) ||
                bType.Equals(ButtonType.buySeller))
			{
				// Activate or deactivate only when affordability changes, so the sprite and
				// collider work runs once per transition. With a price of 100, cash going from 99
				// to 100 calls ActivateMe once, and dropping back to 99 calls DeactivateMe once.
				if(!_isActive)
				{
	                if(game.SharedInstance.SharedInventory.CanBuyWorker(code))
	                {
	                    ActivateMe();
	                }
				}
				else
				{
	                if (!game.SharedInstance.SharedInventory.CanBuyWorker(code))
	                {
	                    DeactivateMe();
	                }
				}
			}
			else if(bType.Equals(ButtonType.buyWorkerAll))
			{
				if(!_isActive)
				{
	                if(game.SharedInstance.SharedInventory.CanBuyWorkerAll(code))
	                {
	                    ActivateMe();
	                }
				}
				else
				{
	                if (!game.SharedInstance.SharedInventory.CanBuyWorkerAll(code))
	                {
	                    DeactivateMe();
	                }
				}
			}
			else if(bType.Equals(ButtonType.buyHouse))
			{
				if(!_isActive)
				{
                    if (game.SharedInstance.SharedInventory.Capusta >= game.SharedInstance.SharedInventory.GetCasaPret(code))
                    {
                        ActivateMe();
                    }
				}
				else
				{
                    if (game.SharedInstance.SharedInventory.Capusta < game.SharedInstance.SharedInventory.GetCasaPret(code))
                    {
                        DeactivateMe();
                    }
				}
			}
			else if(bType.Equals(ButtonType.buyUpgrade))
			{
                if (!_isActive)
                {
                    // Upgrades are priced in Marfa, while houses and hires are compared against
                    // Capusta.
                    if (game.SharedInstance.SharedInventory.Marfa >= game.SharedInstance.SharedInventory.upgrades[code].price)
                    {
                        ActivateMe();
                    }
                }
                else
                {
                    if (game.SharedInstance.SharedInventory.Marfa < game.SharedInstance.SharedInventory.upgrades[code].price)
                    {
                        DeactivateMe();
                    }
                }
			}
            else if (bType.Equals(ButtonType.buyHire))
            {
                if (!_isActive)
                {
                    if (game.SharedInstance.SharedInventory.Capusta >= game.SharedInstance.SharedInventory.hires[code].price)
                    {
                        ActivateMe();
                    }
                }
                else
                {
                    if (game.SharedInstance.SharedInventory.Capusta < game.SharedInstance.SharedInventory.hires[code].price)
                    {
                        DeactivateMe();
                    }
                }
            }
		}
        else if (locked && !_locked_lv2)
        {
            // Clears only the flag; the sprite and collider are left as they are.
            if (_isActive) { IsActive = false; }
            if (bType.Equals(ButtonType.buyHouse))
            {
                // Unlock tests use lifetime totals, so spending does not delay an unlock; the
                // house test reads pretul_1casa rather than GetCasaPret.
                if(game.SharedInstance.SharedInventory.CapustaTotal >= game.SharedInstance.SharedInventory.houses[code].pretul_1casa)
                {
                    // Once locked is cleared, the next frame falls into the affordability branch
                    // above.
                    UnlockMe();
                    game.SharedInstance.SharedGameGUI.ShowMessage(1, "New house unlocked", 1f, 0);
                }
            }
            else if (bType.Equals(ButtonType.buyUpgrade))
            {
                if (game.SharedInstance.SharedInventory.MarfaTotal >= game.SharedInstance.SharedInventory.upgrades[code].price)
                {
                    UnlockMe();
                    game.SharedInstance.SharedGameGUI.ShowMessage(1, "New upgrade unlocked", 1f, 0);
                }
            }
            else if (bType.Equals(ButtonType.buyHire))
            {
                // Hire unlocks depend on the menu's achievement count rather than on money.
                if (game.SharedInstance.gameMenu.totalAchivments >= game.SharedInstance.SharedInventory.hires[code].required_achivements)
                {
                    UnlockMe();
                    game.SharedInstance.SharedGameGUI.ShowMessage(1, "New manager unlocked", 1f, 0);
                }
            }
        }	
    }//END UPDATE
	
	/// <summary>
	/// Prefers the pressed sprite; without one it tints grey and sets _colorChanged so OnReleaseMe
	/// restores white.
	/// </summary>
	public void OnPressedMe()
	{
		if(spr2_pressed != null)
			gameObject.GetComponent<SpriteRenderer>().sprite = spr2_pressed;
		else
		{
			gameObject.GetComponent<SpriteRenderer>().color = Color.grey;
            _colorChanged = true;
		}
	}
	
	public void OnReleaseMe()
	{
		// Visuals are restored before any action runs, whatever the button type.
		if(spr1_normal != null)
			gameObject.GetComponent<SpriteRenderer>().sprite = spr1_normal;

        if (_colorChanged)
        {
			gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            _colorChanged = false;
        }
		// Each branch matches one ButtonType, and only the first match runs.
		if(bType.Equals(ButtonType.doStock))
		{			
			game.SharedInstance.SharedInventory.MarfaPlus();

            if (game.SharedInstance.game_settings.isSound)
            {
                // The legacy audio property refers to the attached AudioSource; it plays only when
                // sound is on.
                audio.Play();
            }
		}
		else if(bType.Equals(ButtonType.sellStock))
		{
			game.SharedInstance.SharedInventory.MarfaVinde();
			
            if (game.SharedInstance.game_settings.isSound)
            {
                audio.Play();
            }
		}
        else if (bType.Equals(ButtonType.facebook))
        {
            // Code 0 posts a feed story and code 1 sends an app request. When the player is not
            // logged in, the matching login callback on the game instance receives the result
            // instead.
            if (code == 0)
            {
                if (FB.IsLoggedIn)
                {
                    FB.Feed(
                        string.Empty,
                        "https://play.google.com/store/apps/details?id=com.example.idlegame",
                        "i am playing Doctor Meth",
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        callback: game.SharedInstance.FeedCallBack);
                }
                else
                {
                    FB.Login(string.Empty, game.SharedInstance.LoginCallBackFeed);
                }
            }
            else if (code == 1)
            {
                if (FB.IsLoggedIn)
                {
                    FB.AppRequest(
                        "Doctor Meth on Android and IOS, check it now.",
                        null,
                        string.Empty,
                        null,
                        null,
                        string.Empty,
                        "This game is great!",
                        game.SharedInstance.InviteCallBack);
                }
                else
                {
                    FB.Login(string.Empty, game.SharedInstance.LoginCallBackInvite);
                }
            }
        }
		else if(bType.Equals(ButtonType.buyHouse))
		{
			// After the purchase, every CasaInfo panel is told which house slot changed.
			game.SharedInstance.SharedInventory.BuyHouse(code);
			foreach(CasaInfo cinfo in game.SharedInstance.gameMenu.vect_casaInfo)
			{
				cinfo.UpdateInfo(code);
			}
		}
		else if(bType.Equals(ButtonType.buySeller))
		{

            if (game.SharedInstance.game_settings.isSound)
            {
                audio.Play();
            }
			// On a successful purchase, a worker image is added using the house at code and its
			// worker count read after the purchase.
			if(game.SharedInstance.SharedInventory.CumparaVinzator(1))
			{
				game.SharedInstance.gameMenu.AdaugaLucrator(
                    game.SharedInstance.SharedInventory.houses[code].lucratorImg,
					game.SharedInstance.SharedInventory.houses[code].nr_lucratoriDetin, 
                    code);
			}
		}
		else if(bType.Equals(ButtonType.buyWorker))
		{
            if (game.SharedInstance.game_settings.isSound)
            {
                audio.Play();
            }			
			if(game.SharedInstance.SharedInventory.CumparaLucrator(code))
			{
				// Sellers get no worker image, but the info panels are still refreshed.
				if(code != (int)ETypesOfWorkers.seller)
				{
					game.SharedInstance.gameMenu.AdaugaLucrator(game.SharedInstance.SharedInventory.houses[code].lucratorImg,
						game.SharedInstance.SharedInventory.houses[code].nr_lucratoriDetin,
						code);
				}
				foreach(CasaInfo cinfo in game.SharedInstance.gameMenu.vect_casaInfo)
				{
					cinfo.UpdateInfo(code);
				}

			}
		}
		else if(bType.Equals(ButtonType.sellHouse))
		{
			game.SharedInstance.SharedInventory.VindeCasa(code);
			// The inventory is updated before the menu removes the house's visuals.
			game.SharedInstance.gameMenu.StergeCasa(code);
		}
		else if(bType.Equals(ButtonType.buyWorkerAll))
		{
            if (game.SharedInstance.game_settings.isSound)
            {
                audio.Play();
            }
			// Read before the purchase: with 3 workers owned this is 4, the count the first new
			// worker gets. The loop then adds images from there up to maxNrWorkers - 1.
			long nextWorker = (game.SharedInstance.SharedInventory.houses[code].nr_lucratoriDetin + 1);
			if(game.SharedInstance.SharedInventory.CumparaMaxLucratori(code))
			{
				if(code != (int)ETypesOfWorkers.seller)
				{
					for(; nextWorker < (int)TIndexes.maxNrWorkers; ++nextWorker)
					{
						game.SharedInstance.gameMenu.AdaugaLucrator(game.SharedInstance.SharedInventory.houses[code].lucratorImg,
						nextWorker,
						code);
					}
				}
				foreach(CasaInfo cinfo in game.SharedInstance.gameMenu.vect_casaInfo)
				{
					cinfo.UpdateInfo(code);
				}

			}
		}
		else if(bType.Equals(ButtonType.buyUpgrade))
		{
			if(game.SharedInstance.SharedInventory.BuyUpgrade(code))
			{
				// A successful purchase hands the button to LockForever, so Update no longer
				// reactivates it.
				LockForever();
			}
		}
		else if(bType.Equals(ButtonType.buyHire))
		{
			game.SharedInstance.SharedInventory.BuyHires(code);
		}

		else if(bType.Equals(ButtonType.stop_dealers))
		{
			ChangeSprite();
			game.SharedInstance.SharedInventory.StopDealers();
		}

		else if(bType.Equals(ButtonType.banker))
		{
			game.SharedInstance.SharedInventory.BankerGetOffer(code);
			// The code is reset to 0 after use, so later presses pass 0 until something sets code
			// again.
			code = 0;
		}
		else if(bType.Equals(ButtonType.achivment))
		{
			game.SharedInstance.SharedGameGUI.ShowMessage(0, game.SharedInstance.SharedInventory.achivments[code].description, 1.3f, 0);
		}
		
		else if(bType.Equals(ButtonType.infoHouse))
		{
			// Info buttons read the locked flag of a buttons component on their parent, so they
			// must sit under a purchase button.
			if(!transform.parent.GetComponent<buttons>().locked)
			{
                game.SharedInstance.SharedGameGUI.ShowMessage(0,
                    game.SharedInstance.SharedInventory.houses[code].denumireaCasei + "\n" +
				    game.SharedInstance.SharedInventory.houses[code].descrierea, 2.5f, 0);
			}
            else
            {
                game.SharedInstance.SharedGameGUI.ShowMessage(0, "Earn more $ to unlock", 1.4f, 0);
            }
		}
		else if(bType.Equals(ButtonType.infoUpgrade))
		{
			if(!transform.parent.GetComponent<buttons>().locked){
				game.SharedInstance.SharedGameGUI.ShowMessage(0, 
				    game.SharedInstance.SharedInventory.upgrades[code].name + "\n" + 
				    game.SharedInstance.SharedInventory.upgrades[code].description, 2.5f, 0);
			}
			else
			{
				game.SharedInstance.SharedGameGUI.ShowMessage(0, "Earn more G to unlock", 1.4f, 0);
			}
		}
		else if(bType.Equals(ButtonType.infoHire))
		{
            // Codes above 5 read hires offset by 10, so code 12 shows hires[2].message; other
            // codes go through the parent's lock check.
            if (code > 5)
			{
				game.SharedInstance.SharedGameGUI.ShowMessage(0, game.SharedInstance.SharedInventory.
                    hires[code - 10].message, 1.6f, 0);
			}
			else if(!transform.parent.GetComponent<buttons>().locked)
			{
				game.SharedInstance.SharedGameGUI.ShowMessage(0,
				    game.SharedInstance.SharedInventory.hires[code].name + "\n" +
				    game.SharedInstance.SharedInventory.hires[code].description, 2.5f, 0);
			}
			else
			{
				game.SharedInstance.SharedGameGUI.ShowMessage(0, "Unlock more achievements\nto unlock", 1.4f, 0);
			}
		}
		
		else if(bType.Equals(ButtonType.settings))
		{

            // Checks for an AudioSource first, since a settings button may not have one.
            if (game.SharedInstance && game.SharedInstance.game_settings.isSound && GetComponent<AudioSource>() != null)
            {
                audio.Play();
            }
				
			if(code == (int)EButtonCodes.open_settings)
			{
				game.SharedInstance.SharedGameGUI.ShowSettings();
			}
			else if(code == (int)EButtonCodes.close_settings)
			{
				game.SharedInstance.SharedGameGUI.HideSetting();
			}
			else if(code == (int)EButtonCodes.exit)
			{
				Application.Quit();
			}
			else if(code == (int)EButtonCodes.music)
			{
				ChangeSprite();
				game.SharedInstance.game_settings.isMusic = !game.SharedInstance.game_settings.isMusic;
				// Game audio is muted whenever music is off after the toggle.
				game.SharedInstance.audio.mute = !game.SharedInstance.game_settings.isMusic;
			}
			else if(code == (int)EButtonCodes.sound)
			{
				ChangeSprite();
				game.SharedInstance.game_settings.isSound = !game.SharedInstance.game_settings.isSound;
			}
			else if(code == (int)EButtonCodes.hideTutorial)
			{
				game.SharedInstance.tutorial.HideTutorial();
			}
			else if(code == (int)EButtonCodes.newGame)
			{
                LoadScreenMenu.sharedInstance.GoToNewGame();
			}
			else if(code == (int)EButtonCodes.loadGame)
			{
                LoadScreenMenu.sharedInstance.GoToLoadGame();
			}
			else if(code == (int)EButtonCodes.mainMenu)
			{
                LoadScreenMenu.sharedInstance.GoToMainMenu();
			}
			else if((int)Elanguages.firstCode <= code && 
                code <= (int)Elanguages.lastCode)
			{
				// Language codes map to indices counted from EButtonCodes.english; code english +
				// 2 gives index 2, which sets both the language and the language button sprites.
				byte langIndex = (byte)(code - (int)EButtonCodes.english);
                game.SharedInstance.gameMenu.ChangeLanguage(langIndex);
				game.SharedInstance.gameMenu.ChangeLanguageButtonsSprite(langIndex);
			}
		}

	}

    /// <summary>
    /// Shows the "_2ndSprite" child as a disabled overlay, falls back to a grey tint when that
    /// child is missing, and turns the collider off so the button cannot be clicked.
    /// </summary>
    public void DeactivateMe()
    {
        try
        {
            transform.Find("_2ndSprite")
                .GetComponent<SpriteRenderer>().enabled = true;
        }
        catch
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
            _colorChanged = true;
        }

        if(spr2_pressed != null)
            gameObject.GetComponent<SpriteRenderer>().sprite = spr2_pressed;
        GetComponent<BoxCollider>().enabled = false;
        IsActive = false;
    }
    /// <summary>
    /// Reverses DeactivateMe: it hides the overlay, restores the normal sprite and white tint, and
    /// enables the collider and the Visibility fading. A BoxCollider must be present.
    /// </summary>
    public void ActivateMe()
    {
        try
        {
            transform.Find("_2ndSprite")
                .GetComponent<SpriteRenderer>().enabled = false;
        }
        catch {}
        if(spr1_normal != null)
            gameObject.GetComponent<SpriteRenderer>().sprite = spr1_normal;
        if (_colorChanged)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            _colorChanged = false;
        }
        GetComponent<BoxCollider>().enabled = true;
        IsActive = true;
        try
        {
            GetComponent<Visibility>().enabled = true;
        }
        catch { }
    }
    /// <summary>
    /// locked is cleared inside the try, after the child overlay is enabled, so the overlay must
    /// exist for the unlock to take effect.
    /// </summary>
    public void UnlockMe()
    {
        if(spr1_normal != null)
            gameObject.GetComponent<SpriteRenderer>().sprite = spr1_normal;
        try
        {
            transform.Find("_2ndSprite")
                .GetComponent<SpriteRenderer>().enabled = true;
            locked = false;
        }
        catch {}

    }
    /// <summary>
    /// Restores the normal sprite and tint and puts _spriteNr back to 0, so the next ChangeSprite
    /// shows spr4_normal2. The pressed sprites are not swapped back.
    /// </summary>
    public void ResetButton()
    {
        if(spr1_normal != null)
            gameObject.GetComponent<SpriteRenderer>().sprite = spr1_normal;
        if (_colorChanged)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            _colorChanged = false;
        }
        _spriteNr = 0;
    }

	public void LockForever()
	{
		// Loaded from Resources on each call. When the load fails, only the flags change and the
		// collider keeps its state.
		Sprite sprCheck = Resources.Load<Sprite>("Images/Shop/upgradecheck");
		// _locked_lv2 makes Update skip this button from now on.
		_locked_lv2 = true;
		locked = false;
		
		if(spr1_normal != null)
			gameObject.GetComponent<SpriteRenderer>().sprite = spr1_normal;
		if(sprCheck != null)
		{
			SpriteRenderer sprren = transform.Find("_2ndSprite").GetComponent<SpriteRenderer>();
			sprren.sprite = sprCheck;
			DeactivateMe ();
		}

	}
    /// <summary>
    /// Sprites Remain Toggled
    /// </summary>
    public void ChangeSprite()
    {
        // Toggles between spr1_normal and spr4_normal2 by _spriteNr and swaps the two pressed
        // sprites so the press look matches. From state 0 it shows spr4_normal2, and a second call
        // brings back spr1_normal.
        SpriteRenderer sprRen = gameObject.GetComponent<SpriteRenderer>();
        if(_spriteNr == 0)
        {
            sprRen.sprite = spr4_normal2;
            _spriteNr = 1;
        }
        else
        { 
            sprRen.sprite = spr1_normal;
            _spriteNr = 0;
        }
        Sprite aux = spr2_pressed;
        spr2_pressed = spr3_pressed2;
        spr3_pressed2 = aux;
    }
    /// <summary>
    /// Only the current sprite and spr1_normal are swapped, and only when a name ends with
    /// fromLangSufix; the other sprite fields keep their artwork.
    /// </summary>
    public void ReloadSprites(string fromLangSufix, string toLangSufix)
    {
        // check current sprite
        var spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)
        {
            return;
        }
        var currentSprite = spriteRenderer.sprite;
        if (currentSprite == null)
        {
            return;
        }
        string name = currentSprite.name;
        bool hasSuffix = name.EndsWith(fromLangSufix);
        if (hasSuffix)
        {
            // string.Replace changes every occurrence of the suffix text, not just the ending.
            // "play_a" with "_a" to "_b" becomes "play_b", loaded from Resources under
            // "Images-2/".
            name = name.Replace(fromLangSufix, toLangSufix);
            var newSprite = Resources.Load<Sprite>("Images-2/" + name);
            // A missing sprite is logged and the current one is kept.
            if (newSprite == null)
            {
                Debug.Log("did not find " + name);
            }
            else
            {
                spriteRenderer.sprite = newSprite;
            }
        }
        // check spr1_normal
        if (spr1_normal != null)
        {
            name = spr1_normal.name;
            hasSuffix = name.EndsWith(fromLangSufix);
            if (hasSuffix)
            {
                name = name.Replace(fromLangSufix, toLangSufix);
                var newSprite = Resources.Load<Sprite>("Images-2/" + name);
                if (newSprite == null)
                {
                    Debug.Log("did not find " + name);
                }
                else
                {
                    spr1_normal = newSprite;
                }
            }
        }
    }
}
