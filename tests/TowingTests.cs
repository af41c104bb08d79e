/*
 * Plays whole towing levels and checks the game state they leave behind. Level loads a level,
 * optionally with saved coins, and Do runs contacts, waits and button calls in order. Tests follow
 * a level's flow: start, pickup, hooking, carrying, delivery and payment. They then cover win,
 * next, replay and main menu, plus time-out, accident penalties and the in-game buttons. Many
 * checks rely on dialog panels sitting at local x 0 when shown and at x -900 or 900 when hidden.
 * Assertions read Game fields, active flags, positions, UI text and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class TowingTests
{
    /// <summary>
    /// A win counts only when the win flag is set and the win sound is already playing.
    /// </summary>
    static bool Won() { return Game.winG && Get<AudioSource>("WinSound").isPlaying; }

    [Fact]
    public void ALevelStartsWithItsTimeTruckCarCamerasAndSavedCoins()
    {
        Level(2, savedCoins: 70);

        Assert.InRange(Game.timerTime, 119.5f, 120f);
        Assert.Equal(new Vector3(2261.331f, 426.258f, 2355.337f), Obj("PlayerTruck").transform.position);
        Assert.True(Active("TowCar2"));
        Assert.Equal(new Vector3(2261.73f, 427.1f, 2346.83f), Obj("TowCar2").transform.position);
        Assert.True(Active("AnimationCamera"));
        Assert.False(Active("MainCamera"));
        Assert.Equal("70", Get<Text>("Coins").text);
    }

    [Fact]
    public void EachLevelHasItsTime()
    {
        // Index level - 1 maps each level to its starting time, so level 1 expects 1000 seconds
        // and level 4 expects 90. The range below allows up to half a second to pass after
        // loading.
        float[] times = { 1000, 120, 150, 90, 150, 90 };
        for (int level = 1; level <= 6; level++)
        {
            Level(level);
            Assert.InRange(Game.timerTime, times[level - 1] - 0.5f, times[level - 1]);
            // Only levels 4 and 6 are checked for an extra LevelObjects group.
            if (level == 4 || level == 6)
            {
                Assert.True(Active("LevelObjects" + level));
            }
            Do("wait 3.5");
        }
    }

    [Fact]
    public void LevelOneTeachesTenStepsThenPaysAHundredCoinsAtThePort()
    {
        Level(1);
        FinishTutorial();
        Assert.Equal(10, Get<GameLogicScript>("GameLogic").tutorialCounter);
        // Finishing the ten tutorial steps leaves the timer between 89 and 90 seconds.
        Assert.InRange(Game.timerTime, 89f, 90f);

        // The 12 second wait covers the payout, and the 100 coins must reach both the Coins label
        // and the stringToStoreCoins pref.
        Do("contact PlayerTruck PickupPort1", "wait 12");
        Assert.Equal("100", Get<Text>("Coins").text);
        Assert.Equal(100, PlayerPrefs.GetInt("stringToStoreCoins"));
        Assert.True(Won());
    }

    [Fact]
    public void ATowLevelIsPickedUpHookedCarriedAndPaid()
    {
        Level(3);
        Do("contact PlayerTruck PickupPort3", "wait 3.5");
        Assert.True(Active("HookForwardBtn"));
        Assert.True(Active("AnimationCamera"));

        Do("call tow_hook_forward_method");
        // Extending the hook sets its z scale to -1.3404, checked to four decimals.
        Assert.Equal(-1.3404f, Obj("TowHook").transform.localScale.z, 4);
        Do("contact TowHook TowCar3", "wait 6.5");
        // A hooked car becomes a child of the truck so it moves with it, and the delivery port and
        // MainCamera2 appear.
        Assert.Same(Obj("PlayerTruck").transform, Obj("TowCar3").transform.parent);
        Assert.True(Active("DeliveryPort3"));
        Assert.True(Active("MainCamera2"));

        Do("contact PlayerTruck DeliveryPort3", "wait 12");
        Assert.Equal("50", Get<Text>("Coins").text);
        Assert.True(Won());
    }

    [Fact]
    public void LevelTwoHooksOnlyItsOwnCar()
    {
        Level(2);
        Assert.False(Active("TowCar1"));
        // A hook touching a non-car object must not attach TowCar2, so its parent stays null.
        Do("call tow_hook_forward_method", "contact TowHook Obstacle", "wait 3.5");
        Assert.Null(Obj("TowCar2").transform.parent);

        Do("contact TowHook TowCar2", "wait 6.5");
        Assert.Same(Obj("PlayerTruck").transform, Obj("TowCar2").transform.parent);
        Assert.True(Active("DeliveryPort2"));
    }

    [Fact]
    public void AWinAdvancesTheLevelAndRaisesTrackcounterOnceThenNextPlaysIt()
    {
        // Winning level 4 with trackcounter 4 must raise currentLevel to 5 and trackcounter to 5,
        // not higher.
        WinCarriedLevel(4, trackcounter: 4);
        Assert.True(Won());
        Assert.Equal(new Vector3(0, 0, 6), Obj("DialogBox").transform.localPosition);
        Assert.Equal(5, Game.currentLevel);
        Do("wait 2");
        // The level progress bar grows over time: its x scale is between 1.1 and 1.8 after 2
        // seconds and exactly 1.9 after 6.
        Assert.InRange(Obj("LevelProBar").transform.localScale.x, 1.1f, 1.8f);
        Do("wait 4");
        Assert.Equal(1.9f, Obj("LevelProBar").transform.localScale.x, 3);
        Assert.Equal(5, PlayerPrefs.GetInt("trackcounter"));

        // Next loads scene 2, where level 5's 150 second timer starts.
        Do("call NextBtn", "wait 3.2");
        Assert.Equal(2, Application.loadedLevel);
        Assert.InRange(Game.timerTime, 149.5f, 150f);
    }

    [Fact]
    public void WinningTheLastLevelHidesNextKeepsTrackcounterAtSixAndReplayStepsBack()
    {
        // On the last level, currentLevel goes to 7 while trackcounter stays 6 and Next is hidden.
        WinCarriedLevel(6);
        Assert.True(Won());
        Assert.False(Active("NextButton"));
        Assert.Equal(7, Game.currentLevel);
        Assert.Equal(6, PlayerPrefs.GetInt("trackcounter"));

        // Replay steps currentLevel back to 6 and restarts its 90 second timer, and the main menu
        // loads scene 0.
        Do("call replayBtn", "wait 0.2");
        Assert.Equal(6, Game.currentLevel);
        Assert.InRange(Game.timerTime, 89.5f, 90f);
        Do("call mainMenuBtn", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void WhenTimeRunsOutTheVideoAddsThirtySeconds()
    {
        Level(4);
        // Level 4 has 90 seconds, so waiting 90.5 runs it out and the FuelRunout panel moves to x
        // 0.
        Do("wait 90.5");
        Assert.Equal(new Vector3(0, 0, 6), Obj("FuelRunout").transform.localPosition);

        Do("call WatchVideo_To_GetTime", "wait 1");
        Assert.Equal(new Vector3(900, 0, 6.9f), Obj("FuelRunout").transform.localPosition);
        // The video adds 30 seconds, and with about a second of waiting the timer lands between
        // 28.5 and 29.5.
        Assert.InRange(Game.timerTime, 28.5f, 29.5f);
    }

    [Fact]
    public void TheTimeOutBrakesAndStopsTheTimerAndNoOtherAdAddsTime()
    {
        Level(6);
        Do("wait 89");
        // The truck gets 10 along x just before the 90 second limit passes, so the timeout's
        // braking shows as a lower x velocity.
        Get<Rigidbody>("PlayerTruck").velocity = new Vector3(10, 0, 0);
        Do("wait 1.2");
        Assert.True(Game.FuelEmpty);
        Assert.True(Get<Rigidbody>("PlayerTruck").velocity.x < 10);
        float stopped = Game.timerTime;

        // An interstitial is not the reward video, so the timer keeps its stopped value and the
        // panel stays open.
        ConsoliAds.Instance.ShowInterstitial(2);
        Do("wait 1");
        Assert.Equal(stopped, Game.timerTime);
        Assert.Equal(new Vector3(0, 0, 6), Obj("FuelRunout").transform.localPosition);
    }

    [Fact]
    public void AnAccidentOnLevelOneOnlyWarnsAndLaterOnesCostThirtyCoins()
    {
        Level(1, savedCoins: 100);
        // On level 1 an accident only shows Popup6, and the coins stay at 100. On level 3 the same
        // contact shows Popup1 and takes 30, leaving 70.
        Do("contact PlayerTruck Obstacle", "wait 0.2");
        Assert.True(Active("Popup6"));
        Assert.False(Active("Popup1"));
        Assert.Equal("100", Get<Text>("Coins").text);

        Level(3, savedCoins: 100);
        Do("contact PlayerTruck Obstacle", "wait 0.2");
        Assert.True(Active("Popup1"));
        Assert.Equal("70", Get<Text>("Coins").text);
    }

    [Fact]
    public void ThePenaltyStopsAboveZeroAndTheFourthAccidentEndsTheGame()
    {
        Level(2, savedCoins: 40);
        Do("contact PlayerTruck Obstacle", "wait 0.2");
        // A 30 coin penalty takes 40 to 10. The next two accidents leave 10 unchanged, because the
        // penalty does not bring coins to zero or below.
        Assert.Equal("10", Get<Text>("Coins").text);
        Do("contact PlayerTruck Obstacle", "contact PlayerTruck Obstacle", "wait 0.2");
        Assert.Equal("10", Get<Text>("Coins").text);
        Assert.False(Game.overG);

        // The fourth accident shows Popup2, and after another 3 seconds the game is over with the
        // dialog shown.
        Do("contact PlayerTruck Obstacle", "wait 3.2");
        Assert.True(Active("Popup2"));
        Do("wait 3");
        Assert.True(Game.overG);
        Assert.True(Active("GameOverText"));
        Assert.Equal(new Vector3(0, 0, 6), Obj("DialogBox").transform.localPosition);
    }

    [Fact]
    public void TheGameButtonsPauseHelpInformSwitchCamerasAndGears()
    {
        Level(3);
        Do("call pauseButton");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new Vector3(0, 0, 6), Obj("DialogBox").transform.localPosition);
        Do("call resumeBtn");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new Vector3(-900, 0, 6), Obj("DialogBox").transform.localPosition);

        Do("call showHelpScreen");
        Assert.Equal(new Vector3(0, 0, 6), Obj("HelpScreen").transform.localPosition);
        Do("call hideHelpScreen", "call showInfo");
        Assert.Equal(new Vector3(-900, 0, 6), Obj("HelpScreen").transform.localPosition);
        Assert.True(Active("Mission3"));
        Do("call hideInfo");
        Assert.False(Active("Mission3"));

        // The views run 2, 3, 4 and then wrap back to 1, since (view - 1) % 4 + 1 maps 5 to 1.
        for (int view = 2; view <= 5; view++)
        {
            Do("call CameraChange_Method");
            Assert.True(Active("View" + ((view - 1) % 4 + 1)));
        }
        // Choosing the forward gear shows the reverse button and clears isForwardEnable, and
        // choosing reverse sets it again.
        Do("call gearboxforward");
        Assert.True(Active("GearboxReverse"));
        Assert.False(Game.isForwardEnable);
        Do("call gearboxreverse", "call breakSoundPlay", "call startRotationMethod", "call rotationMethod4");
        Assert.True(Game.isForwardEnable);
        Assert.True(Get<AudioSource>("brakesound").isPlaying);
        // After these calls, rotation flags 2 and 4 are set and flag 3 is not.
        Assert.True(GameLogicScript.startRotation2 && GameLogicScript.startRotation4 && !GameLogicScript.startRotation3);
    }
}
