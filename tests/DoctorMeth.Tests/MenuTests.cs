/*
 * Checks the menu cube and the screens around it: swipes and GoToPage turning the cube, the page
 * indicator, shop and street scrolling and fading, the eight-step tutorial, the settings box,
 * language flags, the music playlist, worker animation and device orientation. Tests drive the
 * scene through Play's commands and taps and read Play.Describe lines such as "show
 * page_indicator: page2" or "camera GuiCamera", alongside Menu and Inventory state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static float PageY(string page) { return Find(page).transform.position.y; }

    [Fact]
    public void SwipesTurnTheCubeAPageAndTheIndicatorFollows()
    {
        Start(NewSave());
        // Swiping right goes from Page1 to Page2 to Page4; swiping left from Page1 reaches Page3
        // with the cube at 90 degrees, which together with Page3's own 270 completes the circle.
        string screen = Command("swipe right");
        Assert.Contains("show page_indicator: page2", screen);
        Assert.Contains("tap upgrade1/info", screen);
        Assert.DoesNotContain("gui_pag1_but_cook", screen);
        Assert.Contains("show page_indicator: page4", Command("swipe right"));
        Assert.Contains("show page_indicator: page2", Command("swipe left"));
        Command("swipe left");
        screen = Command("swipe left");
        Assert.Contains("show page_indicator: page3", screen);
        Assert.Contains("tap Page3/achiev2", screen);
        Assert.Equal(90, Menu.transform.eulerAngles.y);
    }

    [Fact]
    public void AShortSwipeSnapsBackToThePage()
    {
        Start(NewSave());
        // A 0.8 swipe snaps back to 0 degrees, while a -1.9 swipe turns the cube to 90.
        Play.Swipe(0.8f, 0);
        Assert.Equal(0, Menu.transform.eulerAngles.y);
        Assert.Contains("tap Page1/gui_pag1_but_cook", Play.Describe());
        Play.Swipe(-1.9f, 0);
        Assert.Equal(90, Menu.transform.eulerAngles.y);
    }

    [Fact]
    public void GoToPageTurnsTheCubeToThatPage()
    {
        Start(NewSave());
        // GoToPage(3) brings the cube to 270, facing Page2, and it has stopped within a second.
        Menu.GoToPage(3);
        Assert.Contains("show page_indicator: page2", Command("wait 1"));
        Assert.Equal(270, Menu.transform.eulerAngles.y);
        Assert.False(Menu.IsMoving);
    }

    [Fact]
    public void UpAndDownSwipesScrollTheShopWithinItsLimitsAndItemsFadeOutOfTheBand()
    {
        Start(NewSave());
        Command("swipe right");
        Menu.GoToPage(0);
        Play.Wait(0.2f); // the turn shrinks the cube: house2 now lies in the band, scaled
        Assert.InRange(Find("Page2/house2").GetComponent<SpriteRenderer>().color.a, 0.9f, 0.99f);
        Command("wait 1");
        Command("swipe right");
        Assert.Contains("tap upgrade1/info", Command("swipe down"));
        // Swiping down at the top leaves Page2 between -2.2 and 0, with upgrade1 still tappable.
        Assert.InRange(PageY("Page2"), -2.2f, 0);
        string screen = Command("swipe up");
        Assert.DoesNotContain("tap upgrade1/info", screen);
        Assert.Contains("tap upgrade3/info", screen);
        // Scrolled out of the band, upgrade1's info is fully transparent.
        Assert.True(Find("Page2/upgrade1/info").GetComponent<SpriteRenderer>().color.a <= 0);
        for (int i = 0; i < 8; i++) screen = Command("swipe up");
        // After nine swipes up in all, Page2 stops between 20 and 23.2, close to upgrade18's local
        // y of -23.0 from Scenes.
        Assert.InRange(PageY("Page2"), 20, 23.2f);
        Assert.Contains("tap upgrade18/info", screen);
        Command("swipe left");
        Command("swipe left");
        Command("swipe left");
        // The street slot prices a dealer at $1000; four swipes up stop Page4 between 6 and 8.2,
        // short of the lowest slot at -9.6.
        Assert.Contains("text casa_mea_0/lucr_pret: $1000", Command("swipe down"));
        for (int i = 0; i < 4; i++) Command("swipe up");
        Assert.InRange(PageY("Page4"), 6, 8.2f);
    }

    /// <summary>
    /// Taps name until done holds, then waits 0.5 s so the next tutorial message can open on the
    /// GUI camera, hides it, and returns that screen for the caller to check the message's text.
    /// </summary>
    string Until(Func<bool> done, string name)
    {
        while (!done()) Tap(name);
        string screen = Command("wait 0.5");
        Assert.Contains("camera GuiCamera", screen);
        Tap("hide");
        return screen;
    }

    [Fact]
    public void TheTutorialWalksThroughItsEightSteps()
    {
        // Each Until reaches one tutorial goal and checks the next message: 50 g, upgrade1, $1000,
        // the first street dealer, $2500, house1, then a worker in house1.
        Assert.Contains("and make 50 g of meth", Start());
        Tap("hide");
        Assert.Contains("double click upgrade", Until(() => Inventory.Marfa >= 50, "gui_pag1_but_cook"));
        Command("swipe right");
        Assert.Contains("sell it and get 1000$ cash", Until(() => Inventory.upgrades[0].value == 1, "upgrade1"));
        Command("swipe left");
        while (Inventory.Marfa < 70) Tap("gui_pag1_but_cook");
        // The cooking just before each sell loop leaves enough meth to sell up to that cash goal.
        Assert.Contains("to buy a dealer", Until(() => Inventory.Capusta >= 1000, "gui_pag1_but_sell"));
        Command("swipe right");
        Command("swipe right");
        Assert.Contains("Get 2500 $", Until(() => Inventory.houses[0].nr_lucratoriDetin >= 1, "buyimage0"));
        Command("swipe left");
        Command("swipe left");
        while (Inventory.Marfa < 170) Tap("gui_pag1_but_cook");
        Assert.Contains("your first teritory", Until(() => Inventory.Capusta >= 2500, "gui_pag1_but_sell"));
        Command("swipe right");
        Assert.Contains("A new house appeared", Until(() => Inventory.houses[1].nr_case_Detin >= 1, "house1"));
        Command("swipe right");
        Assert.Contains("That's all.", Until(() => Inventory.houses[1].nr_lucratoriDetin >= 1, "buyimage1"));
    }

    [Fact]
    public void TheTutorialWaitsWhileTheSettingsOrTheTutorialAreOnScreen()
    {
        Start();
        // Sixty grams pass the 50 g goal at once, yet the next message waits through both the open
        // tutorial and the settings box, and it shows 0.5 s after close.
        for (int i = 0; i < 60; i++) Inventory.MarfaPlus();
        Assert.Contains("and make 50 g of meth", Command("wait 1"));
        Tap("hide");
        Tap("settings");
        Assert.Contains("camera GuiCamera", Command("wait 1"));
        Assert.DoesNotContain("double click upgrade", Play.Describe());
        Assert.Contains("camera GameCamera", Tap("close"));
        Assert.Contains("double click upgrade", Command("wait 0.5"));
    }

    [Fact]
    public void TheSettingsBoxSwitchesMusicAndSoundAndExitEndsPlay()
    {
        Start(NewSave());
        string screen = Tap("settings");
        Assert.Contains("camera GuiCamera", screen);
        Assert.Contains("tap settings_Box(Clone)/music: music_on", screen);
        Assert.Contains("tap settings_Box(Clone)/sound: sound_on", screen);
        screen = Tap("music");
        Assert.Contains("tap settings_Box(Clone)/music: music_off", screen);
        Assert.Contains("(muted)", screen);
        Assert.Contains("tap settings_Box(Clone)/sound: sound_off", Tap("sound"));
        Assert.Contains("camera GameCamera", Tap("close"));
        Command("wait 1");
        // With sound off, the cook button plays no click.
        Assert.DoesNotContain("audio gui_pag1_but_cook", Tap("gui_pag1_but_cook"));
        Command("wait 3");
        // After 3 s the settings are saved; Start(null) reloads that save, which keeps music and
        // sound off.
        Start(null);
        Assert.Contains("(muted)", Play.Describe());
        Assert.False(game.SharedInstance.game_settings.isSound);
        Tap("settings");
        Assert.Contains("tap settings_Box(Clone)/music: music_off", Play.Describe());
        Assert.Contains("tap settings_Box(Clone)/sound: sound_off", Play.Describe());
        Tap("exit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ALanguageButtonReloadsTheMultiLanguageSpritesAndIsMarked()
    {
        Start(NewSave());
        Tap("settings");
        string screen = Tap("german");
        Assert.Contains("tap settings_Box(Clone)/german: flag_de_marked", screen);
        Assert.Contains("tap settings_Box(Clone)/english: flag_en", screen);
        Assert.Equal(2, game.SharedInstance.game_settings.languageOfGame);
        Assert.Contains("tap settings_Box(Clone)/russian: flag_ru_marked", Tap("russian"));
        Assert.Contains("tap settings_Box(Clone)/german: flag_de", Play.Describe());
        Tap("close");
        screen = Command("swipe right");
        // The shop's multi-language info sprite now loads as info_ru.
        Assert.Contains("tap upgrade1/info: info_ru", screen);
        Assert.DoesNotContain("info_en", screen);
    }

    [Fact]
    public void TheNextTrackStartsWhenOneEnds()
    {
        Start(NewSave());
        string track = game.SharedInstance.audio.clip.name;
        Assert.Contains("audio game: " + track, Play.Describe());
        string[] playlist = { "5CentsBack", "90SecondsOfFunk", "CodeBlue", "HeavyDrumsBass" };
        Play.Wait(1.1f);
        // 1.1 s later the playlist has moved on by one, wrapping from HeavyDrumsBass to
        // 5CentsBack.
        string next = playlist[(Array.IndexOf(playlist, track) + 1) % 4];
        Assert.Contains("audio game: " + next, Play.Describe());
        // Among seeds 0 to 19, at least one starts on the last track, so the first track depends
        // on the seed.
        Assert.Contains(Enumerable.Range(0, 20), seed =>
        {
            UnityEngine.Random.seed = seed;
            Play.Load("Game");
            Play.Wait(0.1f);
            return game.SharedInstance.audio.clip.name == playlist[3];
        });
    }

    [Fact]
    public void WorkersWalkAndWorkChangingFrames()
    {
        UnityEngine.Random.seed = 1;
        Start(Owning(NewSave(), 1, 2, 1));
        Command("swipe right");
        Command("swipe right");
        Transform worker = Find("Page4/casa_mea_1/pfb_lucrator0").transform;
        var frames = new System.Collections.Generic.HashSet<string>();
        float left = 0, right = 0;
        for (int i = 0; i < 300; i++)
        {
            Play.Wait(0.1f);
            frames.Add(worker.GetComponent<SpriteRenderer>().sprite.name);
            left = Math.Min(left, worker.localPosition.x + 2);
            right = Math.Max(right, worker.localPosition.x + 2);
        }
        // Over 30 s the worker shows three frames, and its x reaches between 0.1 and 0.45 on each
        // side of -2.
        Assert.Equal(3, frames.Count);
        Assert.Contains("crackhead_1", frames);
        Assert.InRange(left, -0.45f, -0.1f);
        Assert.InRange(right, 0.1f, 0.45f);
        Assert.Contains("show casa_mea_1/pfb_lucrator1: crackhead_", Play.Describe());
    }

    [Fact]
    public void TheScreenTurnsWithTheDevice()
    {
        Start(NewSave());
        // The device orientation is listed after the camera name.
        Assert.Contains("camera GameCamera, PortraitUpsideDown", Command("device upsidedown"));
        Assert.Contains("camera GameCamera, Portrait\n", Command("device portrait"));
    }
}
