// Does the part of Unity's scene loader: builds in code the objects that the scripts look up and wire, and the prefabs.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// One clip instance serves every button built with sound on, and the tests see it as "audio
    /// &lt;name&gt;: click".
    /// </summary>
    static readonly AudioClip click = new AudioClip { name = "click", length = 0.2f };

    /// <summary>
    /// Every object in both scenes is made here, so each name becomes one step of the paths the
    /// tests look up, e.g. "Page4/casa_mea_1/buyMax"; a null parent leaves the object at the root.
    /// </summary>
    static GameObject Go(string name, Transform parent, float x, float y, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    // a multi-language sprite from Images-2, else plain scene art
    static Sprite Art(string name)
    {
        // When Images-2 lacks the sprite, a bare Sprite with the requested name is made instead,
        // so renderers still report that name.
        return Resources.Load<Sprite>("Images-2/" + name) ?? new Sprite { name = name };
    }

    static SpriteRenderer Picture(GameObject go, string sprite)
    {
        SpriteRenderer r = go.AddComponent<SpriteRenderer>();
        r.sprite = Art(sprite);
        return r;
    }

    static TextMesh Text(string name, Transform parent, float x, float y, string text, bool visibility = false)
    {
        GameObject go = Go(name, parent, x, y);
        TextMesh tm = go.AddComponent<TextMesh>();
        tm.text = text;
        go.AddComponent<MeshRenderer>();
        if (visibility) go.AddComponent<Visibility>();
        return tm;
    }

    /// <summary>
    /// Every button gets a 1 by 0.6 collider, a buttons component with its type and code, and its
    /// art in spr1_normal; callers widen the collider or set spr4_normal2 afterwards.
    /// </summary>
    static buttons Button(string name, Transform parent, float x, float y, ButtonType type, int code, string sprite, bool sound = false, bool visibility = false)
    {
        GameObject go = Go(name, parent, x, y);
        Picture(go, sprite);
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(1, 0.6f, 0.1f);
        // a buy button turns on when it can buy
        box.enabled = type != ButtonType.buySeller && type != ButtonType.buyWorker && type != ButtonType.buyWorkerAll;
        buttons b = go.AddComponent<buttons>();
        b.bType = type;
        b.code = code;
        b.spr1_normal = Art(sprite);
        if (sound) go.AddComponent<AudioSource>().clip = click;
        if (visibility) go.AddComponent<Visibility>();
        return b;
    }

    // a shop or achievement item: locked, its collider off, an overlay child
    static buttons Locked(buttons b, string overlay, string lockedSprite)
    {
        // spr1_normal keeps the item's own art from Button while the renderer shows lockedSprite.
        b.locked = true;
        b.GetComponent<BoxCollider>().enabled = false;
        b.GetComponent<SpriteRenderer>().sprite = Art(lockedSprite);
        // The overlay is named after its sprite and sits 0.01 nearer the camera; the tests reach
        // it as "Page2/upgrade1/_2ndSprite".
        Picture(Go(overlay, b.transform, 0, 0, -0.01f), overlay);
        return b;
    }

    static GameObject Camera(string name, float x, string tag)
    {
        // Both cameras stand at z -10; the GUI camera's x of 20 is also the x given to the
        // tutorial and the settings box.
        GameObject go = Go(name, null, x, 0, -10);
        go.AddComponent<Camera>();
        go.tag = tag;
        return go;
    }

    /// <summary>
    /// Order matters: the cameras come first because the HUD texts are their children, the HUD
    /// comes before the game, Inventory and GameGUI components that take its TextMesh references,
    /// and Menu's two five-slot arrays exist before the Manager calls fill indexes 2, 3 and 4, then
    /// 0 and 1.
    /// </summary>
    public static void Game()
    {
        GameObject gameCamera = Camera("GameCamera", 0, "MainCamera");
        GameObject guiCamera = Camera("GuiCamera", 20, "Untagged");

        TextMesh[] hud = new TextMesh[5];
        string[] hudNames = { "methTXT", "moneyTXT", "purityTXT", "meth_psecTXT", "cash_psecTXT" };
        string[] hudTexts = { "G0", "$0", "15%", "G0.00/sec", "$0.00/sec" };
        for (int i = 0; i < 5; i++)
        {
            // Two columns, x -2 for even i and 1 for odd, with y falling 0.4 per row: i 0 at 4.4,
            // i 1 and 2 at 4.0, i 3 and 4 at 3.6.
            hud[i] = Text(hudNames[i], gameCamera.transform, i % 2 == 0 ? -2 : 1, 4.4f - 0.4f * (i / 2 + i % 2), hudTexts[i]);
            // Puts each text 10 units forward of the GameCamera, which itself stands at z -10.
            hud[i].transform.localPosition += Vector3.forward * 10;
            hud[i].gameObject.AddComponent<Text>();
        }

        GameObject gameGo = Go("game", null, 0, 0);
        game g = gameGo.AddComponent<game>();
        g.gameCamera = gameCamera;
        g.guiCamera = guiCamera;
        g.game_settings = gameGo.AddComponent<Settings>();
        Inventory inventory = gameGo.AddComponent<Inventory>();
        inventory.puritatea = hud[2];
        GameGUI gui = gameGo.AddComponent<GameGUI>();
        gui.methTXT = hud[0];
        gui.moneyTXT = hud[1];
        gui.purityTXT = hud[2];
        gui.meth_psecTXT = hud[3];
        gui.cash_psecTXT = hud[4];
        gameGo.AddComponent<InputHandler>();
        gameGo.AddComponent<BackGroundMusic>();
        gameGo.AddComponent<AudioSource>();

        GameObject menuGo = Go("Menu", null, 0, 0);
        Menu menu = menuGo.AddComponent<Menu>();
        // The four pages are children of the Menu object, turned 0, 90, 270 and 180 degrees about
        // y, so that turning this one transform changes which page faces the camera.
        Transform cube = menuGo.transform;
        menu.hiredButtons = new buttons[5];
        menu.hiredSprRend = new SpriteRenderer[5];

        // page 1: cook, sell, facebook, settings, banker, chemist, chef
        Transform page1 = Go("Page1", cube, 0, 0).transform;
        Button("gui_pag1_but_cook", page1, 0, 1.2f, ButtonType.doStock, 0, "cook", true).GetComponent<BoxCollider>().size = new Vector3(1.6f, 1.6f, 0.1f);
        // Found by name on page1 right after Button made it; the foam starts hidden, and the
        // overflow test waits for it to show.
        Picture(Go("gui_but_foam", page1.Find("gui_pag1_but_cook"), 0, 0, -0.01f), "foam").enabled = false;
        Button("gui_pag1_but_sell", page1, 0, -0.9f, ButtonType.sellStock, 0, "sell", true);
        Button("facebook_share", page1, -2.2f, -2.4f, ButtonType.facebook, 0, "facebook_share");
        Button("facebook_invite", page1, -1.1f, -2.4f, ButtonType.facebook, 1, "facebook_invite");
        Button("settings", page1, 2.2f, -2.4f, ButtonType.settings, (int)EButtonCodes.open_settings, "settings", true);
        Manager(menu, 2, "banker", page1, -2, -3.6f, "banker_00");
        Manager(menu, 3, "superchem", page1, 0, -3.6f, "superchem");
        Manager(menu, 4, "masterchef", page1, 2, -3.6f, "masterchef");

        // page 2, the shop: upgrades, houses and managers in rows, each with its info
        Transform page2 = Go("Page2", cube, 0, 0).transform;
        page2.localEulerAngles = new Vector3(0, 90, 0);
        // Rows step 0.7 down, and the for's own step adds one more: upgrade1 at -0.6, house1 at
        // -1.3, Hire1 at -2.0, upgrade2 at -2.7; the 18 upgrades, 10 houses and 5 hires fill 33
        // rows, the last, upgrade18, at -23.0.
        float row = -0.6f;
        for (int i = 1; i <= 18; i++, row -= 0.7f)
        {
            // Upgrades and hires take codes i-1 (0 to 17 and 0 to 4), while houses take i (1 to
            // 10).
            ShopItem(page2, "upgrade" + i, row, ButtonType.buyUpgrade, i - 1, ButtonType.infoUpgrade);
            if (i <= 10) ShopItem(page2, "house" + i, row -= 0.7f, ButtonType.buyHouse, i, ButtonType.infoHouse);
            if (i <= 5) ShopItem(page2, "Hire" + i, row -= 0.7f, ButtonType.buyHire, i - 1, ButtonType.infoHire);
        }

        // page 3: achievements
        Transform page3 = Go("Page3", cube, 0, 0).transform;
        page3.localEulerAngles = new Vector3(0, 270, 0);
        for (int i = 1; i <= 15; i++)
        {
            // A three-wide grid: x is -2, 0 or 2, and rows fall from 3.2 by 1.4, e.g. achiev14
            // (i-1 = 13) lands at x 0, y -2.4; each item's own art is also its locked sprite.
            buttons a = Locked(Button("achiev" + i, page3, -2 + 2 * ((i - 1) % 3), 3.2f - 1.4f * ((i - 1) / 3), ButtonType.achivment, i - 1, "achiev" + i), "layer2", "achiev" + i);
            a.locked = false;
        }

        // page 4: the street and four house slots with their workers
        Transform page4 = Go("Page4", cube, 0, 0).transform;
        page4.localEulerAngles = new Vector3(0, 180, 0);
        Manager(menu, 0, "masterdealer", page4, -2.2f, -0.5f, "masterdealer").gameObject.AddComponent<Visibility>();
        Manager(menu, 1, "cop", page4, 2.2f, -0.5f, "cop_0").gameObject.AddComponent<Visibility>();
        inventory.hire_per_sec = Text("hire_per_sec", page4, -0.5f, -0.5f, "", true);
        for (int k = 0; k < 5; k++)
        {
            // Five slots 2 apart, from y -1.6 down to -9.6; only slot 0 buys with buySeller and
            // has stopDealers, while the other slots buy with buyWorker and get sell, buyMax and a
            // house picture.
            Transform casa = Go("casa_mea_" + k, page4, 0, -1.6f - 2 * k).transform;
            Button("buyimage" + k, casa, -2.2f, 0, k == 0 ? ButtonType.buySeller : ButtonType.buyWorker, 0, "buy", true, true);
            Text("lucr_nr", casa, 0, 0.2f, "", true).gameObject.AddComponent<CasaInfo>().infoType = InfoType.lucratorNr;
            Text("lucr_pret", casa, 0, -0.2f, "", true).gameObject.AddComponent<CasaInfo>().infoType = InfoType.lucratorPret;
            if (k == 0)
            {
                // The stop sprite shows first and resume waits in spr4_normal2; continue skips
                // sell, buyMax and the picture for slot 0.
                Button("stopDealers", casa, 2.2f, 0, ButtonType.stop_dealers, 0, "stop", false, true).spr4_normal2 = Art("resume");
                continue;
            }
            Button("sell", casa, 1.3f, 0, ButtonType.sellHouse, 0, "sell_en", false, true);
            Button("buyMax", casa, 2.5f, 0, ButtonType.buyWorkerAll, 0, "buymax_en", true, true);
            Picture(Go("casa_mea_" + k + "_img", page4, 0, -1.6f - 2 * k, 0.1f), "casa").gameObject.AddComponent<Visibility>();
        }

        for (int i = 1; i <= 4; i++) Picture(Go("cubic" + i, cube, 0, 0, 1), "cubic" + i);
        menu.page_indicator = Picture(Go("page_indicator", null, 0, -4.4f), "page1");
        // Entry i names the page facing the camera when the cube stands at 90·i degrees:
        // GoToPage(3) turns it to 270 and shows page2, since Page2's own 90 completes the circle.
        menu.page_indicator_spr = new[] { Art("page1"), Art("page3"), Art("page4"), Art("page2") };

        GameObject worker = Go("pfb_lucrator", null, 0, 0);
        worker.AddComponent<SpriteRenderer>();
        worker.AddComponent<worker>();
        // The two prefabs whose result is kept on a component pass a null path; the tutorial, info
        // box and settings box pass a Prefabs/ path and drop the result.
        menu.pfb_lucrator = Host.Prefab(null, worker);

        GameObject popup = Go("achievement", null, 0, 3.3f, -3);
        popup.AddComponent<SpriteRenderer>();
        popup.AddComponent<achievement>();
        gui.pfb_achivement = Host.Prefab(null, popup);

        GameObject tutorialGo = Go("PFB_Tutorial", null, 20, 100, -8);
        DrMeth.Tutorial tutorial = tutorialGo.AddComponent<DrMeth.Tutorial>();
        // totalMessages is the ninth member, hence 8, one slot per message; image y runs 0.5, 0.2
        // and onward down to -1.6 for i 7.
        int messages = (int)DrMeth.EtutorialMessages.totalMessages;
        tutorial.imgPositions = new Vector3[messages];
        tutorial.imgSprites = new Sprite[messages];
        for (int i = 0; i < messages; i++)
        {
            tutorial.imgPositions[i] = new Vector3(-1.5f, 0.5f - 0.3f * i, -0.1f);
            tutorial.imgSprites[i] = Resources.Load<Sprite>("Images/tutorialImage");
        }
        Text("text", tutorialGo.transform, 0, 2, "");
        Picture(Go("img0", tutorialGo.transform, 0, 0), "tutorialImage");
        Button("hide", tutorialGo.transform, 2.2f, -3.8f, ButtonType.settings, (int)EButtonCodes.hideTutorial, "hide", true);
        Host.Prefab("Prefabs/PFB_Tutorial", tutorialGo);

        GameObject info = Go("InfoBKG", null, 0, 2.6f, -2);
        Picture(info, "info_bkg");
        Text("Info_text", info.transform, 0, 0, "");
        Picture(Go("arrow", info.transform, 0, -0.6f), "arrow");
        Host.Prefab("Prefabs/InfoBKG", info);

        GameObject box = Go("settings_Box", null, 20, 0, -5);
        Picture(box, "settings_box");
        Button("close", box.transform, 2.4f, 3.6f, ButtonType.settings, (int)EButtonCodes.close_settings, "close", true);
        Button("music", box.transform, -1, 1.5f, ButtonType.settings, (int)EButtonCodes.music, "music_on", true).spr4_normal2 = Art("music_off");
        Button("sound", box.transform, 1, 1.5f, ButtonType.settings, (int)EButtonCodes.sound, "sound_on", true).spr4_normal2 = Art("sound_off");
        Button("exit", box.transform, 0, -3, ButtonType.settings, (int)EButtonCodes.exit, "exit", true);
        string[] languages = { "english", "romanian", "german", "russian" }, suffixes = { "en", "ro", "de", "ru" };
        for (int i = 0; i < 4; i++)
        {
            // Flag codes count up from EButtonCodes.english by index, so german is english + 2,
            // and the tests read languageOfGame 2 after tapping it.
            buttons flag = Button(languages[i], box.transform, -2.1f + 1.4f * i, -1, ButtonType.settings, (int)EButtonCodes.english + i, "flag_" + suffixes[i], true);
            // Flags stay out of the language swap; the tests see them keep their flag_xx names
            // while info_en turns into info_ru.
            flag.isMultiLang = false;
            flag.spr4_normal2 = Art("flag_" + suffixes[i] + "_marked");
        }
        Host.Prefab("Prefabs/settings_Box", box);
    }

    // a manager's picture: dark until hired, then a button (the banker's takes the offer, the others tell their message)
    static SpriteRenderer Manager(Menu menu, int index, string name, Transform parent, float x, float y, string sprite)
    {
        // Index 2 is the banker, with type banker and code 0; each other manager is an infoHire
        // button with code 10 + index: 10, 11, 13 or 14.
        buttons b = Button(name, parent, x, y, index == 2 ? ButtonType.banker : ButtonType.infoHire, index == 2 ? 0 : 10 + index, sprite);
        b.GetComponent<BoxCollider>().enabled = false;
        SpriteRenderer r = b.GetComponent<SpriteRenderer>();
        // Dark grey until hired; the tests expect Color.white on masterchef once hired.
        r.color = new Color32(60, 60, 60, 255);
        b.spr1_normal = null; // the cop's and the banker's pictures are the code's to change
        menu.hiredButtons[index] = b;
        return menu.hiredSprRend[index] = r;
    }

    static void ShopItem(Transform page, string name, float y, ButtonType type, int code, ButtonType infoType)
    {
        // Each item's name doubles as its sprite; the info child 2.6 to the right shares the
        // item's code but is never locked.
        buttons b = Locked(Button(name, page, -1.2f, y, type, code, name, false, true), "_2ndSprite", "locked");
        Button("info", b.transform, 2.6f, 0, infoType, code, "info_en", false, true);
    }

    public static void LoadScreen()
    {
        Camera("Camera", 0, "MainCamera");
        Go("input", null, 0, 0).AddComponent<InputHandler>();
        GameObject menuGo = Go("Menu", null, 0, 0);
        menuGo.AddComponent<LoadScreenMenu>().rotateSpeed = 5;
        Transform main = Face(menuGo.transform, "MainFace", 0);
        Button("newGame", main, 0, 1, ButtonType.settings, (int)EButtonCodes.newGame, "new_game").gameObject.AddComponent<LaodScreenVisibility>();
        Button("loadGame", main, 0, -1, ButtonType.settings, (int)EButtonCodes.loadGame, "load_game").gameObject.AddComponent<LaodScreenVisibility>();
        foreach (Transform face in new[] { Face(menuGo.transform, "NewGameFace", 270), Face(menuGo.transform, "LoadGameFace", 90) })
            Button("back", face, 0, -4, ButtonType.settings, (int)EButtonCodes.mainMenu, "back").gameObject.AddComponent<LaodScreenVisibility>();
    }

    static Transform Face(Transform menu, string name, float angle)
    {
        GameObject face = Go(name, menu, 0, 0, 0.5f);
        // Faces turn about z, not about y as the game's pages do: main at 0, new game at 270, load
        // game at 90.
        face.transform.localEulerAngles = new Vector3(0, 0, angle);
        Picture(face, name);
        return face.transform;
    }
}
