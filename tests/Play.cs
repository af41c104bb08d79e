using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays through the example host: its scene builders, its typed commands and the engine's loop.</summary>
static class Play
{
    static StringWriter log;

    /// <summary>Starts the host afresh in scene 0, printing into a log the test can read.</summary>
    public static void Start()
    {
        log = new StringWriter();
        System.Console.SetOut(log);
        Host.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    /// <summary>What was printed since the last call.</summary>
    public static string TakeLog()
    {
        string text = log.ToString();
        log.GetStringBuilder().Clear();
        return text;
    }

    public static GameObject Obj(string name) { return Host.Named(name); }

    public static bool Active(string name) { return Obj(name).activeInHierarchy; }

    public static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }

    public static GameManager Game { get { return GameManager.Instance; } }

    /// <summary>From a fresh start with saved progress: the menu, Race, track n, Play, and the level's first frame.</summary>
    public static void Level(int n, int trackcounter = 6, int savedCoins = 0)
    {
        Start();
        PlayerPrefs.SetInt("trackcounter", trackcounter);
        PlayerPrefs.SetInt("stringToStoreCoins", savedCoins);
        Do("wait 0.2", "call RaceBtnUp", "wait 0.2", "call SelectTrack " + n, "call PlayBtn_Method", "wait 5.1");
    }

    /// <summary>Free mode from the menu: scene 2 on level 1, after its first frame.</summary>
    public static void FreeMode()
    {
        Start();
        Do("wait 0.2", "call SelectModeUp 1", "wait 0.2");
    }

    public static void FinishTutorial()
    {
        Do(Enumerable.Repeat("call switchToNextButton", 10).ToArray());
        Do("wait 0.2");
    }

    /// <summary>Levels 4 and 6 start with the car hooked: carry it into the delivery port and win.</summary>
    public static void WinCarriedLevel(int n, int trackcounter = 6)
    {
        Level(n, trackcounter);
        Do("wait 3.5", "contact PlayerTruck DeliveryPort" + n, "wait 12");
    }
}
