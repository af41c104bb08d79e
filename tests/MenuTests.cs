/*
 * Exercises the main menu scene through host commands and checks which dialogs are active, what
 * PlayerPrefs hold, which scene Application.loadedLevel reports and what the ads, link and quit
 * calls print. Each test calls Start first, and waits 0.2 before touching the menu so the scene's
 * first frames have run. Printed output is read through TakeLog, which empties the log, so every
 * check sees only what was printed since the previous one.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void OpeningTheMenuHidesItsDialogsCountsTheVisitAndShowsAds()
    {
        Start();
        Do("wait 0.2");

        Assert.False(Active("Restore_Btn"));
        Assert.False(Active("HelpScreen"));
        Assert.False(Active("ExitBackDialog"));
        Assert.False(Active("RateUsBackDialog"));
        // The visit counter stands at 1 after the first opening of the menu.
        Assert.Equal(1, PlayerPrefs.GetInt("rating_dialog"));
        string log = TakeLog();
        Assert.Contains("Ads: banner shown", log);
        Assert.Contains("Ads: interstitial 0", log);
        Assert.Contains("Ads: screen MainMenu Screen", log);
    }

    [Fact]
    public void TheRateUsPromptOpensOnEveryThirdVisitAndBlocksTheMenuButtons()
    {
        Start();
        Do("wait 0.2");
        // Visit 1 was the Start; each round goes to the selection scene and back to the menu, so
        // the rate-us dialog is expected on visits 3 and 6 only.
        for (int visit = 2; visit <= 6; visit++)
        {
            Do("call SelectModeUp 2", "wait 0.2", "call BackButton", "wait 0.2");
            Assert.Equal(visit % 3 == 0, Active("RateUsBackDialog"));
        }

        // While the rate-us dialog is open, the help button does nothing; closing the dialog with
        // hideRateUs lets the next press open the help screen.
        Do("call HelpBtnUp");
        Assert.False(Active("HelpScreen"));
        Do("call hideRateUs", "call HelpBtnUp");
        Assert.False(Active("RateUsBackDialog"));
        Assert.True(Active("HelpScreen"));
    }

    [Fact]
    public void RaceLoadsTheTrackSelectionOnce()
    {
        Start();
        Do("wait 0.2", "call RaceBtnUp", "call RaceBtnUp");

        // Two presses within one frame log the race button only once.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(TakeLog(), "RaceButtonUp"));
        Do("wait 0.2");
        // LoadLevel only records the level; the scene changes at the end of a frame, so the check
        // comes after a wait.
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void FreeModeLoadsTheGameAndCareerTheTrackSelection()
    {
        Start();
        Do("wait 0.2", "call SelectModeUp 1", "wait 0.2");
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Game.gameFreeMode);

        Do("call mainMenuBtn", "wait 0.2", "call SelectModeUp 2", "wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Game.gameFreeMode);
    }

    [Fact]
    public void HelpOpensAndCloses()
    {
        Start();
        Do("wait 0.2", "call HelpBtnUp");
        Assert.True(Active("HelpScreen"));
        Do("call HideHelpScreen");
        Assert.False(Active("HelpScreen"));
    }

    [Fact]
    public void TheBackKeyAsksBeforeQuitting()
    {
        Start();
        Do("wait 0.2", "key Escape", "wait 0.2");
        Assert.True(Active("ExitBackDialog"));

        Do("call NoButtonUp");
        Assert.False(Active("ExitBackDialog"));
        Do("call YesButtonUp");
        Assert.Contains("Application quits", TakeLog());
    }

    [Fact]
    public void RatingAndContactOpenTheirLinks()
    {
        Start();
        Do("wait 0.2", "call RateUsBtn 1");
        Assert.Contains("OpenURL https://example.com/rate-us", TakeLog());

        Do("call hideRateUs", "call SendEmail", "call MoreFun");
        string log = TakeLog();
        Assert.Contains("OpenURL mailto:support@example.com?subject=Feeback&body=", log);
        Assert.Contains("OpenURL https://example.com/more-fun", log);
    }

    [Fact]
    public void RemovingAdsChangesNothingUnpaidAndStopsInterstitialsOncePaid()
    {
        Start();
        Do("wait 0.2", "call RemoveAdsUp");
        Assert.Contains("not bought (unpaid)", TakeLog());
        Assert.False(PlayerPrefsX.GetBool("cartransporter_unlock_remove_ads"));

        // PurchasesPay is static and tests run one after another, so the finally block resets it
        // even when the call throws, keeping later tests unpaid.
        StoreInventory.PurchasesPay = true;
        try
        {
            Do("call RemoveAdsUp");
        }
        finally
        {
            StoreInventory.PurchasesPay = false;
        }
        Assert.True(PlayerPrefsX.GetBool("cartransporter_unlock_remove_ads"));
        Assert.Contains("Ads: banner hidden", TakeLog());

        // Without the paid removal, the second visit to the selection scene would show an
        // interstitial, as SelectionTests checks.
        Do("call RaceBtnUp", "wait 0.2", "call BackButton", "wait 0.2", "call RaceBtnUp", "wait 0.2");
        Assert.DoesNotContain("Ads: interstitial", TakeLog());
    }

    [Fact]
    public void TheUpdateRestoreAndModeScreensDoWhatTheySay()
    {
        Start();
        Do("wait 0.2", "call HideUpdateScreen");
        Assert.Equal(new Vector3(-8, 0, 0), Obj("NewUpdate").transform.localPosition);

        Do("call RestoreBtnUp");
        Assert.Contains("Restore_Btn", TakeLog());

        Do("call HelpBtnUp", "call HideModeScreen", "call MoreFun");
        Assert.Contains("OpenURL https://example.com/more-fun", TakeLog());
    }

    [Fact]
    public void TheFirstBackgroundMusicSurvivesSceneLoads()
    {
        Start();
        GameObject music = Obj("BgSound");
        Do("wait 0.2", "call RaceBtnUp", "wait 0.2", "call BackButton", "wait 0.2");

        Assert.Equal(0, Application.loadedLevel);
        // Assert.Single shows that coming back to the menu did not leave a second BgSound, and
        // Assert.Same that the survivor is the first one.
        Assert.Same(music, Assert.Single(Engine.Objects, o => o.name == "BgSound"));
    }

    [Fact]
    public void LeavingTheAppLogsTheExitEventInTheMenuAndTheSelection()
    {
        Start();
        // Pausing logs the exit event with the name of the scene in front, so the event is checked
        // once in the menu and once in the selection.
        Do("wait 0.2", "pause true");
        Assert.Contains("Ads: event ExitGame MainMenuScene", TakeLog());

        Do("call RaceBtnUp", "wait 0.2", "pause false");
        Assert.Contains("Ads: event ExitGame SelectionScene", TakeLog());
    }

    [Fact]
    public void AMistypedHostLineIsReportedAndTheNextOneRuns()
    {
        Start();
        // An unknown object, an unknown key and a wait without a number are each logged and
        // skipped; the later commands still run and load the selection scene.
        Do("show NoSuchThing", "key NoSuchKey", "wait", "wait 0.2", "call RaceBtnUp", "wait 0.2");

        Assert.Equal(new[] { "mistyped line: no object named NoSuchThing", "mistyped line: unknown key: NoSuchKey",
            "mistyped line: missing argument after wait" },
            System.Text.RegularExpressions.Regex.Matches(TakeLog(), "mistyped line: .*").Select(m => m.Value));
        Assert.Equal(1, Application.loadedLevel);
    }
}
