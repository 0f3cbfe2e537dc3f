using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static float PageY(string page) { return Find(page).transform.position.y; }

    [Fact]
    public void SwipesTurnTheCubeAPageAndTheIndicatorFollows()
    {
        Start(NewSave());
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
        Play.Swipe(0.8f, 0);
        Assert.Equal(0, Menu.transform.eulerAngles.y);
        Assert.Contains("tap Page1/gui_pag1_but_cook", Play.Describe());
        Play.Swipe(-1.9f, 0);
        Assert.Equal(90, Menu.transform.eulerAngles.y);
    }

    [Fact]
    public void UpAndDownSwipesScrollTheShopWithinItsLimitsAndItemsFadeOutOfTheBand()
    {
        Start(NewSave());
        Command("swipe right");
        Assert.Contains("tap upgrade1/info", Command("swipe down"));
        Assert.InRange(PageY("Page2"), -2.2f, 0);
        string screen = Command("swipe up");
        Assert.DoesNotContain("tap upgrade1/info", screen);
        Assert.Contains("tap upgrade3/info", screen);
        Assert.True(Find("Page2/upgrade1/info").GetComponent<SpriteRenderer>().color.a <= 0);
        for (int i = 0; i < 8; i++) screen = Command("swipe up");
        Assert.InRange(PageY("Page2"), 20, 23.2f);
        Assert.Contains("tap upgrade18/info", screen);
        Command("swipe left");
        Command("swipe left");
        Command("swipe left");
        Assert.Contains("text casa_mea_0/lucr_pret: $1000", Command("swipe down"));
        for (int i = 0; i < 4; i++) Command("swipe up");
        Assert.InRange(PageY("Page4"), 6, 8.2f);
    }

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
        Assert.Contains("and make 50 g of meth", Start());
        Tap("hide");
        Assert.Contains("double click upgrade", Until(() => Inventory.Marfa >= 50, "gui_pag1_but_cook"));
        Command("swipe right");
        Assert.Contains("sell it and get 1000$ cash", Until(() => Inventory.upgrades[0].value == 1, "upgrade1"));
        Command("swipe left");
        while (Inventory.Marfa < 70) Tap("gui_pag1_but_cook");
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
        for (int i = 0; i < 60; i++) Inventory.MarfaPlus();
        Assert.Contains("and make 50 g of meth", Command("wait 1"));
        Tap("hide");
        Tap("settings");
        Assert.Contains("camera GuiCamera", Command("wait 1"));
        Assert.DoesNotContain("double click upgrade", Play.Describe());
        Assert.Contains("camera GameCamera", Tap("close"));
        Assert.Contains("double click upgrade", Command("wait 0.5"));
    }
}
