/*
 * Checks small scene scripts one behaviour at a time. Each test first enters free mode, or the
 * start screen, and then drives the scene with text commands such as contact, leave, wait and
 * call. It then reads renderers, colliders, transforms, the captured log and Game fields by object
 * name. Timed checks pick waits that land just before or just after a change, so altering a
 * script's timing means retuning these waits.
 */
using UnityEngine;
using Xunit;
using static Play;

public class SmallScriptTests
{
    [Fact]
    public void ChangeTextureGivesTheRendererTheNewTexture()
    {
        FreeMode();
        Assert.Equal("NewTexture", Get<Renderer>("Billboard").material.mainTexture.name);
    }

    [Fact]
    public void DisableObjectsHidesTheRenderersWhileSomethingIsInside()
    {
        FreeMode();
        // Both Building and BuildingRoof turn off on entry, but only the roof is checked after
        // leaving.
        Do("contact PlayerTruck HideZone");
        Assert.False(Get<Renderer>("Building").enabled);
        Assert.False(Get<Renderer>("BuildingRoof").enabled);
        Do("leave PlayerTruck HideZone");
        Assert.True(Get<Renderer>("BuildingRoof").enabled);
    }

    [Fact]
    public void AFallenHurdleLetsOnlyThePlayerThrough()
    {
        FreeMode();
        // A non-player contact makes the hurdle solid, and only a PlayerTruck contact turns it
        // back into a trigger.
        Do("contact Obstacle Hurdle");
        Assert.False(Get<BoxCollider>("Hurdle").isTrigger);
        Do("contact PlayerTruck Hurdle");
        Assert.True(Get<BoxCollider>("Hurdle").isTrigger);
    }

    [Fact]
    public void FreeAdsShowsAnInterstitialWhenTheSceneOpens()
    {
        Start();
        Do("wait 0.2", "call SelectModeUp 1", "wait 0.1");
        // This TakeLog is discarded so the assertion below looks at the log taken after the extra
        // 0.1 second wait.
        TakeLog();
        Do("wait 0.1");
        Assert.Contains("Ads: interstitial 0", TakeLog());
    }

    [Fact]
    public void OnLevelOneTheBankPinPulses()
    {
        FreeMode();
        // At 3.9 seconds the pin is at half scale, and 4 seconds later it is back at full scale,
        // so the test samples two points of its pulse.
        Do("wait 3.9");
        Assert.Equal(0.5f, Obj("BankPin").transform.localScale.x, 3);
        Do("wait 4");
        Assert.Equal(1f, Obj("BankPin").transform.localScale.x, 3);
    }

    [Fact]
    public void AWalkerGoesToItsDestinationTurnsAndWalksBack()
    {
        FreeMode();
        Do("wait 4.1");
        Assert.InRange(Obj("Walker").transform.position.x, 19f, 20f);
        // A yaw of 180 shows the walker has turned at the far end, and the next 4 seconds bring it
        // back to x between 0 and 1.
        Assert.Equal(180, Obj("Walker").transform.eulerAngles.y);
        Do("wait 4");
        Assert.InRange(Obj("Walker").transform.position.x, 0f, 1f);
    }

    [Fact]
    public void RotateWTurnsAHundredDegreesASecond()
    {
        FreeMode();
        float before = Obj("Windmill").transform.eulerAngles.z;
        Do("wait 1");
        // One second at 100 degrees a second adds 100 to z, compared to two decimal places.
        Assert.Equal(before + 100, Obj("Windmill").transform.eulerAngles.z, 2);
    }

    [Fact]
    public void TargetOnTriggerLogsOnlyAPlayerCar()
    {
        FreeMode();
        // Obstacle stands for any non-player collider here.
        Do("contact Obstacle Target");
        Assert.DoesNotContain("Car Collides", TakeLog());
        Do("contact PlayerTruck Target");
        Assert.Contains("Car Collides", TakeLog());
    }

    [Fact]
    public void TestingReseedsTheGameManager()
    {
        FreeMode();
        Assert.Equal(-1, Game.beforevan);
        Assert.Equal(2, Game.beforelife);
    }
}
