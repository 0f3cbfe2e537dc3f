/*
 * Tests the Facebook share and invite flows, the Chartboost ad timer and the load-screen menu by
 * driving the game and reading back Inventory values and the text from Play.Describe. ServiceTests
 * builds on GameTest: each test starts from NewSave, taps named objects or calls
 * game.SharedInstance directly, then checks FB login state and achievement slots. LoadScreenTests
 * loads the LoadScreen scene itself and uses its own Tap helper instead of GameTest's.
 */
using System;
using System.IO;
using Facebook;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void SharingSignsInPostsAndUnlocksTheAchievement()
    {
        Start(NewSave());
        Assert.False(FB.IsLoggedIn);
        Tap("facebook_share");
        Assert.True(FB.IsLoggedIn);
        Assert.Equal(1, Inventory.achivments[6].value);
        Assert.Contains("Info_text: Achievement unlocked", Play.Describe());
    }

    [Fact]
    public void AShareAnsweredWithoutAnIdUnlocksNothing()
    {
        Start(NewSave());
        // A body with an error field and a body that is not JSON both leave achievement 6 at 0;
        // only the body carrying post_id unlocks it.
        game.SharedInstance.FeedCallBack(new FBResult("{\"error\":\"cancelled\"}"));
        game.SharedInstance.FeedCallBack(new FBResult("cancelled"));
        Assert.Equal(0, Inventory.achivments[6].value);
        game.SharedInstance.FeedCallBack(new FBResult("{\"post_id\":\"1_2\"}"));
        Assert.Equal(1, Inventory.achivments[6].value);
    }

    [Fact]
    public void InvitingThreeFriendsUnlocksTheAchievementAndTwoDoNot()
    {
        Start(NewSave());
        // The test sets FB_FRIENDS before each invite: "ana, ion" names two friends and leaves
        // achievement 14 at 0, while three names set it to 1 and enable achiev15's collider.
        Environment.SetEnvironmentVariable("FB_FRIENDS", "ana, ion");
        Tap("facebook_invite");
        Assert.True(FB.IsLoggedIn);
        Assert.Equal(0, Inventory.achivments[14].value);
        Environment.SetEnvironmentVariable("FB_FRIENDS", "ana,ion,maria");
        Tap("facebook_invite");
        Assert.Equal(1, Inventory.achivments[14].value);
        Assert.True(Find("Page3/achiev15").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void AdsAreCachedAtStartAndShownAfter400sThenEvery600s()
    {
        StringWriter log = new StringWriter();
        TextWriter stdout = Console.Out;
        // Console output is captured so the Chartboost log lines can be searched; the finally
        // block restores stdout even when an assertion fails.
        Console.SetOut(log);
        try
        {
            Start(NewSave());
            Assert.Contains("Chartboost: interstitial cached at Default", log.ToString());
            Assert.Contains("Chartboost: rewarded video cached at Default", log.ToString());
            // The waits bracket the first show: after 397 s no "shown" line exists, and two
            // seconds later both ads are shown, interstitial first.
            Play.Wait(397);
            Assert.DoesNotContain("shown", log.ToString());
            Play.Wait(2);
            // Removing carriage returns lets the two-line match pass on Windows line endings.
            Assert.Contains("Chartboost: interstitial shown at Default\nChartboost: rewarded video shown at Default", log.ToString().Replace("\r", ""));
            Play.Wait(598);
            // Split length is one more than the number of shows, so 2 means one show. After 598 s
            // there is still one, and after 2 s more there are two.
            Assert.Equal(2, log.ToString().Split("interstitial shown").Length);
            Play.Wait(2);
            Assert.Equal(3, log.ToString().Split("interstitial shown").Length);
        }
        finally
        {
            Console.SetOut(stdout);
        }
    }
}

public class LoadScreenTests
{
    /// <summary>
    /// Fails with the current screen text when the object is not tappable, then advances one second
    /// so the menu settles before the new description is returned.
    /// </summary>
    static string Tap(string name)
    {
        Assert.True(Play.Tap(name), name + " is not on screen:\n" + Play.Describe());
        Play.Wait(1);
        return Play.Describe();
    }

    [Fact]
    public void NewGameAndLoadGameTurnTheMenuToTheirFaceAndBackReturns()
    {
        Play.Load("LoadScreen");
        Play.Wait(2);
        Assert.Contains("tap MainFace/newGame: new_game", Play.Describe());
        Play.Tap("newGame");
        Play.Wait(0.1f);
        // At 0.1 s into the turn, loadGame is already disabled and faded.
        Assert.False(GameObject.Find("loadGame").GetComponent<BoxCollider>().enabled);
        Assert.True(GameObject.Find("loadGame").GetComponent<SpriteRenderer>().color.a < 1);
        Play.Wait(1);
        string screen = Tap("NewGameFace/back");
        // The Menu's z angle tells the faces apart: 0 for the main face, 270 for the load-game
        // face.
        Assert.Equal(0, GameObject.Find("Menu").transform.eulerAngles.z);
        Assert.Contains("tap MainFace/loadGame: load_game", screen);
        Assert.DoesNotContain("back", screen);
        screen = Tap("loadGame");
        Assert.Equal(270, GameObject.Find("Menu").transform.eulerAngles.z);
        Assert.Contains("tap LoadGameFace/back: back", screen);
        Assert.DoesNotContain("newGame", screen);
        Assert.Contains("tap MainFace/newGame", Tap("back"));
    }
}
