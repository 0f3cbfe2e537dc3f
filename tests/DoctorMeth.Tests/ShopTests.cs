/*
 * Tests the shop: buying dealers, houses, workers and upgrades, and selling houses. Each test
 * edits the string array from NewSave, starts the game, then buys by tapping buttons or by calling
 * Inventory directly. It checks the screen text, Inventory fields and the scene objects. save[3]
 * sets the cash shown in moneyTXT, and save[1] and save[2] set the grams shown in methTXT.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void ADealerCostsAThousandAndShowsOnTheStreet()
    {
        string[] save = NewSave();
        save[3] = "2500";
        Start(save);
        Command("swipe right");
        string screen = Command("swipe right");
        Assert.Contains("text casa_mea_0/lucr_nr: 0/1000", screen);
        // A dealer costs $1,000, so 2500 drops to $1,500. The income line shows $4.50 a second.
        screen = Tap("buyimage0");
        Assert.Contains("text casa_mea_0/lucr_nr: 1/1000", screen);
        Assert.Contains("moneyTXT: $1,500", screen);
        Assert.Contains("cash_psecTXT: $4.50/sec", screen);
        // The dealer sprite is only listed after a short wait, not in the screen returned by the
        // tap.
        Assert.Contains("show casa_mea_0/pfb_lucrator1: dealer_", Command("wait 0.1"));
    }

    [Fact]
    public void TheStreetHoldsAThousandDealersForEachOfItsPlaces()
    {
        string[] save = NewSave();
        save[3] = "5000"; save[8] = "1000";
        Start(save);
        Command("swipe right");
        // With save[8] at 1000, the street's one place is full. The buy button is gone and
        // CumparaVinzator refuses.
        Assert.DoesNotContain("tap casa_mea_0/buyimage0", Command("swipe right"));
        Assert.False(Inventory.CumparaVinzator(1));
        // Raising the street to two places brings the button back on the next refresh.
        Inventory.houses[0].nr_case_Detin = 2;
        Assert.Contains("tap casa_mea_0/buyimage0", Command("wait 0.1"));
    }

    [Fact]
    public void AHouseUnlocksAtItsPriceAndTakesTheNextFreeSlot()
    {
        string[] save = NewSave();
        save[3] = "2000"; save[4] = "2000";
        Start(save);
        string screen = Command("swipe right");
        Assert.Contains("tap Page2/house1: house1", screen);
        // house2 is still locked at this balance while house1 is affordable. Its price uses up the
        // full 2000, leaving $0.
        Assert.Contains("Info_text: Earn more $ to unlock", Tap("house2/info"));
        Assert.Contains("Info_text: Trailer / Support 5 workers", Tap("house1/info"));
        screen = Tap("house1");
        Assert.Contains("Info_text: You just bought / a new house. / Slide right", screen);
        Assert.Contains("moneyTXT: $0", screen);
        Assert.Equal(1, Inventory.houses[1].nr_case_Detin);
        Command("swipe right");
        Assert.Contains("text casa_mea_1/lucr_nr: 0/5", Play.Describe());
        Assert.Equal("treiler", Find("Page4/casa_mea_1_img").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void AFifthKindOfHouseFindsNoPlace()
    {
        string[] save = NewSave();
        for (int house = 1; house <= 4; house++) Owning(save, house, 0, house);
        save[3] = "1000000"; save[4] = "1000000";
        Start(save);
        // Slots are filled by houses 1 to 4, so house 5 is refused with a message. No money is
        // taken and no house is counted.
        Inventory.BuyHouse(5);
        Assert.Contains("Info_text: No more place / for another house. / Sell one", Play.Describe());
        Assert.Equal(0, Inventory.houses[5].nr_case_Detin);
        Assert.Equal(1000000, Inventory.Capusta);
    }

    [Fact]
    public void WorkersFillTheirHouseAndChangeProductionAndPurity()
    {
        string[] save = Owning(NewSave(), 1, 0, 1);
        save[3] = "2000";
        Start(save);
        Command("swipe right");
        Command("swipe right");
        // One worker costs $500: 2000 becomes $1,500.
        string screen = Tap("buyimage1");
        Assert.Contains("text casa_mea_1/lucr_nr: 1/5", screen);
        Assert.Contains("meth_psecTXT: G0.46/sec", screen);
        Assert.Contains("purityTXT: 22%", screen);
        Assert.Contains("moneyTXT: $1,500", screen);
        Assert.NotNull(Find("Page4/casa_mea_1/pfb_lucrator1"));
        Tap("buyimage1");
        Tap("buyimage1");
        Tap("buyimage1");
        // Four $500 buys spend all 2000. The buy button is then no longer listed, though the house
        // still has one free place.
        Assert.DoesNotContain("casa_mea_1/buyimage1", Play.Describe());
        Assert.Contains("text casa_mea_1/lucr_nr: 4/5", Play.Describe());
    }

    [Fact]
    public void BuyMaxPaysForEveryFreePlace()
    {
        string[] save = Owning(NewSave(), 1, 1, 1);
        save[3] = "2000"; save[65 + 4] = "1";
        Start(save);
        Command("swipe right");
        Command("swipe right");
        // buyMax buys the four missing workers for $500 each: 4 × 500 = 2000, leaving $0 and the
        // house at 5/5.
        string screen = Tap("casa_mea_1/buyMax");
        Assert.Contains("text casa_mea_1/lucr_nr: 5/5", screen);
        Assert.Contains("moneyTXT: $0", screen);
        Assert.NotNull(Find("Page4/casa_mea_1/pfb_lucrator4"));
        Assert.False(Inventory.CanBuyWorkerAll(1));
    }

    [Fact]
    public void SellingAHouseGivesBackHalfAndEmptiesItsSlot()
    {
        string[] save = Owning(NewSave(), 1, 100, 1);
        Start(save);
        Command("swipe right");
        Command("swipe right");
        string screen = Tap("casa_mea_1/sell");
        // Selling removes casa_mea_1 from the screen, unlocks achievement 3 and clears the house
        // count.
        Assert.Contains("moneyTXT: $26,000", screen);
        Assert.DoesNotContain("casa_mea_1", screen);
        Assert.Equal(1, Inventory.achivments[3].value);
        Assert.Equal(0, Inventory.houses[1].nr_case_Detin);
        // The next house bought takes the freed slot 1, which its buy button's code of 2 confirms.
        Inventory.BuyHouse(2);
        Assert.Equal(2, Find("Page4/casa_mea_1/buyimage1").GetComponent<buttons>().code);
    }

    [Fact]
    public void AnUpgradeUnlocksByGramsAndLocksWithACheckOnceBought()
    {
        string[] save = NewSave();
        save[1] = "60"; save[2] = "60";
        Start(save);
        string screen = Command("swipe right");
        Assert.Contains("tap Page2/upgrade1: upgrade1", screen);
        // upgrade1 costs 50 grams: 60 leaves G10. Once bought, it is no longer tappable and shows
        // a check sprite.
        screen = Tap("upgrade1");
        Assert.Contains("methTXT: G10", screen);
        Assert.Equal(1, Inventory.upgrades[0].value);
        Assert.DoesNotContain("tap Page2/upgrade1", screen);
        Assert.Equal("upgradecheck", Find("Page2/upgrade1/_2ndSprite").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, Inventory.achivments[8].value);
    }

    [Fact]
    public void AFailedUpgradeRaisesItsChanceAndExpandingTheStreetRaisesItsLimit()
    {
        string[] save = NewSave();
        save[1] = "100000"; save[2] = "100000";
        Start(save);
        int chance = Inventory.upgrades[1].chance, failures = 0;
        // BuyUpgrade(1) is retried until it succeeds. Each failure must add 5 to the chance, and
        // each attempt costs 20000 grams.
        while (!Inventory.BuyUpgrade(1))
        {
            failures++;
            Assert.Contains("Info_text: Failure", Command("wait 0.1"));
            Assert.Equal(chance + 5 * failures, Inventory.upgrades[1].chance);
        }
        Assert.Contains("Info_text: Success", Command("wait 0.1"));
        Assert.Equal(100000 - 20000 * (failures + 1), Inventory.Marfa);
        // A successful upgrade 1 raises the street to 4 places. Buying it a second time fails.
        Assert.Equal(4, Inventory.houses[0].nr_case_Detin);
        Assert.False(Inventory.BuyUpgrade(1));
    }
}
