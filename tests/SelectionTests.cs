/*
 * Exercises the track selection scene: which locks show for a stored trackcounter, opening and
 * closing the track detail, the storyboard and its timed load into the game scene, and when the
 * interstitial appears. Tests reach the scene from the menu through Race, after a wait for the
 * menu's first frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class SelectionTests
{
    /// <summary>
    /// trackcounter is written after Start and before Race, so the selection scene finds it when it
    /// opens.
    /// </summary>
    static void OpenSelection(int trackcounter)
    {
        Start();
        PlayerPrefs.SetInt("trackcounter", trackcounter);
        Do("wait 0.2", "call RaceBtnUp", "wait 0.2");
    }

    [Fact]
    public void OpeningLocksTracksTwoToSixAndSkipsTheInterstitialOnTheFirstVisit()
    {
        Start();
        Do("wait 0.2", "call RaceBtnUp", "wait 0.2");
        Assert.False(Active("Lock1"));
        for (int track = 2; track <= 6; track++)
        {
            Assert.True(Active("Lock" + track));
        }
        // The first visit shows no interstitial; the second visit, after going back to the menu,
        // logs one.
        Assert.DoesNotContain("Ads: interstitial 1", TakeLog());

        Do("call BackButton", "wait 0.2", "call RaceBtnUp", "wait 0.2");
        Assert.Contains("Ads: interstitial 1", TakeLog());
    }

    [Fact]
    public void AnUnlockedTrackOpensItsDetail()
    {
        OpenSelection(3);
        Do("call SelectTrack 3");

        Assert.True(Active("LevelDetail"));
        Assert.Equal("TrackDetail3", Get<Image>("CurrentLevel").sprite.name);
    }

    [Fact]
    public void TracksUpToTrackcounterArePlayableAndTheRestLocked()
    {
        OpenSelection(3);
        Assert.False(Active("Lock2"));
        Assert.False(Active("Lock3"));
        Assert.True(Active("Lock4"));
        Do("call SelectTrack 4");
        // A locked track leaves the detail closed.
        Assert.False(Active("LevelDetail"));

        // A fresh Start with no trackcounter stored leaves only track 1 playable.
        Start();
        Do("wait 0.2", "call RaceBtnUp", "wait 0.2", "call SelectTrack 1");
        Assert.True(Active("LevelDetail"));
        Do("call SelectLevelBack_Method", "call SelectTrack 2");
        Assert.False(Active("LevelDetail"));
    }

    [Fact]
    public void PlayShowsTheStoryBoardThenLoadsTheLevelAfterFiveSeconds()
    {
        OpenSelection(6);
        Do("call SelectTrack 4", "call PlayBtn_Method");
        Assert.True(Active("StoryBoard4"));
        Assert.True(Active("BackLoading"));

        // After 4.9 seconds the selection scene is still loaded; the next 0.1 reaches five seconds
        // and loads scene 2 on the chosen track.
        Do("wait 4.9");
        Assert.Equal(1, Application.loadedLevel);
        Do("wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(4, Game.currentLevel);
    }

    [Fact]
    public void BackReturnsToTheMenuAndClosesTheDetail()
    {
        OpenSelection(1);
        Do("call SelectTrack 1", "call SelectLevelBack_Method");
        Assert.False(Active("LevelDetail"));

        Do("call BackButton", "wait 0.2");
        Assert.Equal(0, Application.loadedLevel);
        Do("call RaceBtnUp", "wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
        // The Escape key also goes back from the selection to the menu.
        Do("key Escape", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
    }
}
