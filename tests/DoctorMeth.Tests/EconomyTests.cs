/*
 * Exercises the economy through the game scene: each test builds a save line with GameTest's
 * helpers, starts the scene, moves time with Play.Wait and checks Play.Describe's text and the
 * live Inventory and Menu. Saves are '|'-joined fields stored as base64 of UTF-8, and NewSave's 80
 * fields are edited by index before Start writes them. Every test gets a fresh data folder and
 * reset statics from GameTest.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class EconomyTests : GameTest
{
    [Fact]
    public void NewGameShowsTheFirstTutorialMessageThenAnEmptyHud()
    {
        Play.Load("Game");
        // No message shows at 0.9 s but one does by 1.1 s, so the first tutorial message appears
        // between the two waits.
        Play.Wait(0.9f);
        Assert.DoesNotContain("and make 50 g of meth", Play.Describe());
        Play.Wait(0.2f);
        string screen = Play.Describe();
        Assert.Contains("camera GuiCamera", screen);
        Assert.Contains("text PFB_Tutorial/text: Press", screen);
        Assert.Contains("and make 50 g of meth", screen);
        screen = Tap("hide");
        Assert.Contains("camera GameCamera", screen);
        Assert.Contains("text GameCamera/methTXT: G0", screen);
        Assert.Contains("text GameCamera/moneyTXT: $0", screen);
    }

    [Fact]
    public void TheSaveEveryThreeSecondsRestoresTheGameOnTheNextStart()
    {
        // Owning(house 1, 3 workers, slot 1) sets field 9 to 1, field 10 to 3, field 72 to 1 and
        // field 76 to 1.
        string[] save = Owning(NewSave(), 1, 3, 1);
        save[1] = "70"; save[3] = "1234"; save[4] = "5000"; save[2] = "900";
        save[8] = "2";       // dealers
        save[30] = "1";      // double click
        save[49 + 13] = "1"; // first tap
        save[65 + 4] = "1";  // Master Chef
        save[78] = "False";  // music off
        Assert.Contains("Info_text: Achievement unlocked", Start(save));
        // Deleting the file and waiting 3 s proves that a new save is written within that time.
        File.Delete(SavePath);
        Play.Wait(3);
        string[] line = Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(SavePath))).Trim().Split('|');
        Assert.Equal(save.Length, line.Length);
        // Only fields 6 to 48 and 64 to 79 are compared with what was loaded.
        foreach (int i in Enumerable.Range(6, 43).Concat(Enumerable.Range(64, 16)))
            Assert.Equal(i == 48 + 2 ? "1" : save[i], line[i]);

        line[1] = "70"; line[3] = "1234";
        string screen = Start(line);
        // The ranges allow for production during Start's 2 s wait.
        Assert.InRange(Inventory.Marfa, 70, 75);
        Assert.InRange(Inventory.Capusta, 1234, 1300);
        Assert.Contains("audio game", screen);
        Assert.Contains("(muted)", screen);
        Assert.Equal(3, Inventory.houses[1].nr_lucratoriDetin);
        Assert.True(Find("Page4/casa_mea_1").activeSelf);
        // Worker instances are numbered from 0, so 3 workers in house 1 end at pfb_lucrator2 and
        // the 2 dealers end at pfb_lucrator1.
        Assert.NotNull(Find("Page4/casa_mea_1/pfb_lucrator2"));
        Assert.NotNull(Find("Page4/casa_mea_0/pfb_lucrator1"));
        Assert.Equal("upgradecheck", Find("Page2/upgrade1/_2ndSprite").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Find("Page3/achiev14").GetComponent<BoxCollider>().enabled);
        Assert.True(Find("Page4/casa_mea_1/buyMax").activeSelf);
        Assert.Equal(1, Inventory.achivments[1].value);
        Assert.Equal(2, Menu.totalAchivments);
    }

    [Theory]
    [InlineData("bm9ub")] // not base64
    [InlineData("")]      // empty
    public void ASaveThatIsNotBase64OrIsEmptyStartsANewGameThatSavesAgain(string content)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(SavePath));
        File.WriteAllText(SavePath, content);
        Assert.Contains("and make 50 g of meth", Start());
        Play.Wait(3);
        // A fresh save has 80 fields, as many as NewSave builds.
        Assert.Equal(80, Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(SavePath))).Split('|').Length);
    }

    [Fact]
    public void CookingGivesAGramAndTheFirstTapUnlocksAnAchievement()
    {
        Start();
        Tap("hide");
        string screen = Tap("gui_pag1_but_cook");
        Assert.Contains("text GameCamera/methTXT: G1", screen);
        Assert.Contains("text InfoBKG(Clone)/Info_text: Achievement unlocked / Slide left", screen);
        // The achievement at index 13 is the one that save field 62 (49 + 13) holds.
        Assert.Equal(1, Inventory.achivments[13].value);
        Assert.Contains("audio gui_pag1_but_cook: click", screen);
    }

    [Fact]
    public void DoubleClickCooksTwoGrams()
    {
        string[] save = NewSave();
        // Field 30 is the first upgrade; with it set, each tap cooks 2 g.
        save[30] = "1";
        Start(save);
        Assert.Contains("methTXT: G2", Tap("gui_pag1_but_cook"));
    }

    [Fact]
    public void SellingTurnsAGramIntoCashAtThePurityFigureAndNothingWithoutMeth()
    {
        string[] save = NewSave();
        save[1] = "1";
        Start(save);
        string screen = Tap("gui_pag1_but_sell");
        Assert.Contains("methTXT: G0", screen);
        // One gram at 15% brings $15; the second tap, with no meth left, changes nothing.
        Assert.Contains("moneyTXT: $15", screen);
        Assert.Contains("purityTXT: 15%", screen);
        Assert.Contains("moneyTXT: $15", Tap("gui_pag1_but_sell"));
    }

    [Fact]
    public void WorkersCookAndDealersSellEverySecond()
    {
        string[] save = Owning(NewSave(), 1, 5, 1);
        save[8] = "1";
        string screen = Start(save);
        // The ranges follow from the HUD: $6.60/sec at $22 a gram is 0.3 g/s sold, so meth grows
        // by 2.30 − 0.30 = 2.0 g/s, which is 20 g in 10 s, and cash grows by 66.
        Assert.Contains("meth_psecTXT: G2.30/sec", screen);
        Assert.Contains("cash_psecTXT: $6.60/sec", screen);
        Assert.Contains("purityTXT: 22%", screen);
        float cash = Inventory.Capusta, meth = Inventory.Marfa;
        Play.Wait(10);
        Assert.InRange(Inventory.Capusta - cash, 65, 67);
        Assert.InRange(Inventory.Marfa - meth, 19.9f, 20.1f);
    }

    [Fact]
    public void TotalsUnlockTheirAchievements()
    {
        string[] save = NewSave();
        save[1] = "10"; save[4] = "999999"; save[8] = "1";
        Start(save);
        Play.Wait(1);
        Assert.Equal(1, Inventory.achivments[7].value);
        // A total of 999999 unlocks achievement 7 but not 12; the second start raises the totals
        // and play time, which unlocks 9 to 12 as well.
        Assert.Equal(0, Inventory.achivments[12].value);

        save = NewSave();
        save[2] = "1000000000000"; save[4] = "1000000000000"; save[5] = "86399";
        Start(save);
        Play.Wait(1);
        Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { 7, 9, 10, 11, 12 }.Select(i => Inventory.achivments[i].value));
    }
}
