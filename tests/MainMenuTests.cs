using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainMenuTests
{
    static void BuildMenu(int scene)
    {
        foreach (string name in new[] { "Restore_Btn", "MainObject", "HelpScreen", "ExitBackDialog", "RateUsBackDialog" })
        {
            new GameObject(name);
        }
        new GameObject("MM_ButtonClick").AddComponent<AudioSource>();
        new GameObject("MainMenu").AddComponent<MainMenuScript>();
    }

    [Fact]
    public void OpeningTheMenuHidesItsDialogsAndCountsTheVisit()
    {
        Engine.Start(BuildMenu, RuntimePlatform.Android);
        Engine.Frame(0.1f);

        Assert.Null(GameObject.Find("Restore_Btn"));
        Assert.Null(GameObject.Find("HelpScreen"));
        Assert.Null(GameObject.Find("ExitBackDialog"));
        Assert.Null(GameObject.Find("RateUsBackDialog"));
        Assert.Equal(1, PlayerPrefs.GetInt("rating_dialog"));
    }
}
