/*
 * Checks the five managers that Scenes.Manager files under indexes 0 to 4, whose hired flags are
 * save fields 65 + index: the masterdealer's timed hiring, unlocking by achievements, the cop
 * stopping dealers, the banker's offer and the superchem's overflow odds, plus the overflow foam
 * and the achievement popup. Each test edits a NewSave line, starts the scene, then checks
 * Play.Describe text and live state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ManagerTests : GameTest
{
    [Fact]
    public void TheMasterDealerHiresDealersEveryThreeSeconds()
    {
        string[] save = NewSave();
        save[3] = "1000000";
        Start(save);
        // The cash makes Hire1 affordable; Hire1 hires manager 0, the masterdealer.
        string screen = Command("swipe right");
        Assert.Contains("tap Page2/Hire1: Hire1", screen);
        screen = Tap("Hire1");
        Assert.Contains("Info_text: You just hired someone / slide right to see him", screen);
        Assert.Equal(1, Inventory.hires[0].value);
        // Unlike Hire5 below, Hire1 stays listed after hiring.
        Assert.Contains("tap Page2/Hire1", Play.Describe());
        Command("swipe right");
        screen = Command("wait 3");
        // After 3 s the masterdealer has put one dealer on the street, houses[0].
        Assert.Contains("text Page4/hire_per_sec: 1- every 3 s.", screen);
        Assert.Contains("tap Page4/masterdealer: masterdealer", screen);
        Assert.Equal(1, Inventory.houses[0].nr_lucratoriDetin);
        Assert.Contains("Need more meth", Tap("masterdealer"));
    }

    [Fact]
    public void TheMasterDealerHiresOnlyWhatTheCashPaysAndTheStreetHolds()
    {
        string[] save = NewSave();
        save[3] = "500"; save[65] = "1";
        Start(save);
        Assert.Contains("text GameCamera/moneyTXT: $500", Command("wait 3"));
        Assert.Equal(0, Inventory.houses[0].nr_lucratoriDetin);
        // $500 buys nothing in 3 s; with $2000 and 999 dealers, only one more is hired although
        // the cash would pay for two, leaving 1000 dealers and $1000.
        save[3] = "2000"; save[8] = "999"; save[30 + 15] = "1";
        Start(save);
        Command("wait 3");
        Assert.Equal(1000, Inventory.houses[0].nr_lucratoriDetin);
        Assert.Equal(1000, Inventory.Capusta);
    }

    [Fact]
    public void OtherManagersUnlockByAchievementsAndHireOnce()
    {
        string[] save = NewSave();
        save[3] = "1500000000";
        for (int i = 0; i < 6; i++) save[49 + i] = "1";
        Start(save);
        Command("swipe right");
        Command("swipe up");
        Assert.DoesNotContain("tap Page2/Hire5", Play.Describe());
        // Six achievement fields give a count of six; Hire5 shows only after a seventh is
        // unlocked.
        Assert.Equal(6, Menu.totalAchivments);
        Menu.UnlockAchivment(6);
        string screen = Command("wait 1");
        Assert.Contains("tap Page2/Hire5: Hire5", screen);
        screen = Tap("Hire5");
        Assert.Contains("Info_text: You just hired someone / slide left to see him", screen);
        Assert.DoesNotContain("tap Page2/Hire5", screen);
        // Hiring turns the overlay to upgradecheck and lifts masterchef from Scenes.Manager's dark
        // grey to white.
        Assert.Equal("upgradecheck", Find("Page2/Hire5/_2ndSprite").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(Color.white, Find("Page1/masterchef").GetComponent<SpriteRenderer>().color);
        Assert.True(Find("Page4/casa_mea_1/buyMax").activeSelf);
    }

    [Fact]
    public void TheCorruptCopStopsAndResumesTheDealers()
    {
        string[] save = NewSave();
        save[1] = "1000"; save[8] = "3"; save[65 + 1] = "1";
        Start(save);
        Command("swipe right");
        string screen = Command("swipe right");
        Assert.Contains("tap Page4/cop: cop_0", screen);
        Tap("stopDealers");
        float cash = Inventory.Capusta, meth = Inventory.Marfa;
        screen = Command("wait 2");
        // While stopped, cash and meth hold still for 2 s, the cop shows cop_1, and the first
        // dealer neither animates nor moves.
        Assert.Equal(cash, Inventory.Capusta);
        Assert.Equal(meth, Inventory.Marfa);
        Assert.Contains("tap Page4/cop: cop_1", screen);
        Assert.False(Find("Page4/casa_mea_0/pfb_lucrator0").GetComponent<worker>().isAnimating);
        Vector3 at = Find("Page4/casa_mea_0/pfb_lucrator0").transform.localPosition;
        Play.Wait(1);
        Assert.Equal(at, Find("Page4/casa_mea_0/pfb_lucrator0").transform.localPosition);
        screen = Tap("stopDealers");
        Assert.Contains("tap Page4/cop: cop_0", screen);
        Play.Wait(1);
        Assert.True(Inventory.Capusta > cash);
    }

    [Fact]
    public void TheBankerOffersAPercentOnceEveryHalfHour()
    {
        string[] save = NewSave();
        save[3] = "1000"; save[65 + 2] = "1"; save[77] = "3";
        Start(save);
        string screen = Command("wait 2");
        Assert.Contains("Info_text: Banker have an offer / for you", screen);
        // With field 77 at 3, the offer is up after Start's 2 s plus 2 more; its percent, 1 to 10,
        // is the banker button's code and shows as a two-digit sprite suffix.
        int percent = Menu.hiredButtons[2].code;
        Assert.InRange(percent, 1, 10);
        Assert.Contains("tap Page1/banker: banker_" + percent.ToString("00"), screen);
        Tap("banker");
        // With percent 4, cash becomes 1000 + 40 = 1040; a second tap pays nothing.
        Assert.Equal(1000 + 10 * percent, Inventory.Capusta);
        Assert.Contains("Info_text: Wait 30 minutes / for next offer", Tap("banker"));
        Assert.Equal(1000 + 10 * percent, Inventory.Capusta);
    }

    [Fact]
    public void OverflowShowsTheFoamForTenSecondsAndMultipliesProduction()
    {
        string[] save = Owning(NewSave(), 1, 1, 1);
        UnityEngine.Random.seed = 1;
        string screen = Start(save);
        Assert.Contains("meth_psecTXT: G0.46/sec", screen);
        Assert.DoesNotContain("gui_but_foam", screen);
        SpriteRenderer foam = Find("Page1/gui_pag1_but_cook/gui_but_foam").GetComponent<SpriteRenderer>();
        // Waits up to 3000 s for the foam; production then reads 11.04, which is 24 times 0.46,
        // and falls back after 10 s.
        for (int i = 0; i < 3000 && !foam.enabled; i++) Play.Wait(1);
        screen = Play.Describe();
        Assert.Contains("show gui_pag1_but_cook/gui_but_foam: foam", screen);
        Assert.Contains("meth_psecTXT: G11.04/sec", screen);
        Assert.Equal(1, Inventory.achivments[0].value);
        screen = Command("wait 10");
        Assert.DoesNotContain("gui_but_foam", screen);
        Assert.Contains("meth_psecTXT: G0.46/sec", screen);
    }

    [Fact]
    public void TheSuperChemistRaisesTheChanceOfOverflow()
    {
        string[] save = NewSave();
        save[65 + 3] = "1";
        UnityEngine.Random.seed = 1; // 2 overflows in 50 min without him
        Start(save);
        SpriteRenderer foam = Find("Page1/gui_pag1_but_cook/gui_but_foam").GetComponent<SpriteRenderer>();
        int overflows = 0;
        for (int i = 0; i < 600; i++)
        {
            bool was = foam.enabled;
            Play.Wait(5);
            if (foam.enabled && !was) overflows++;
        }
        // 600 waits of 5 s cover 3000 s, and at least 5 foam starts are expected.
        Assert.True(overflows >= 5, overflows + " of 10");
    }

    [Fact]
    public void AnAchievementPopsUpForFourSecondsAndTellsItsDescription()
    {
        Start(NewSave());
        string screen = Tap("gui_pag1_but_cook");
        Assert.Contains("show achievement(Clone): achiev14", screen);
        // The popup is still there at 3.8 s and gone by 4.1 s.
        Assert.Contains("show achievement(Clone)", Command("wait 3.8"));
        Assert.DoesNotContain("achievement(Clone)", Command("wait 0.3"));
        screen = Command("swipe left");
        Assert.Contains("tap Page3/achiev14: achiev14", screen);
        Assert.Contains("tap Page3/achiev2: achiev2", screen);
        // On page 3, achiev2 is tappable while achiev1 is not.
        Assert.DoesNotContain("tap Page3/achiev1:", screen);
        Assert.Contains("Info_text: you first tap in game", Tap("achiev14"));
    }
}
