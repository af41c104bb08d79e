// The example host's scene builders: what the three scenes hold for the scripts. Each makes just the objects
// that the scripts look up by name or are handed in public fields, with the components they use; art and
// sound are blank placeholders. On-screen controls sit at screen positions (pixels).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Any index other than 0 or 1, including a negative one, builds the towing game.
    /// </summary>
    public static void Build(int index)
    {
        Console.WriteLine("== scene " + index + " ==");
        if (index == 0)
        {
            MainMenu();
        }
        else if (index == 1)
        {
            TrackSelection();
        }
        else
        {
            TowingGame();
        }
    }

    /// <summary>
    /// The active state is set before anything else. A child's local position is zeroed, so it
    /// starts exactly at its parent's position.
    /// </summary>
    static GameObject Make(string name, bool active = true, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.SetActive(active);
        if (parent != null)
        {
            made.transform.parent = parent.transform;
            made.transform.localPosition = new Vector3();
        }
        return made;
    }

    /// <summary>
    /// Names are numbered from 1, so Many("Lock", 6) makes Lock1 to Lock6, and element 0 is Lock1.
    /// </summary>
    static GameObject[] Many(string name, int count, bool active = true)
    {
        return Enumerable.Range(1, count).Select(n => Make(name + n, active)).ToArray();
    }

    /// <summary>
    /// The added component is returned, so its fields can be set in the same statement.
    /// </summary>
    static T With<T>(this GameObject target) where T : Component, new()
    {
        return target.AddComponent<T>();
    }

    static GameObject Sound(string name)
    {
        GameObject sound = Make(name);
        sound.With<AudioSource>();
        return sound;
    }

    /// <summary>
    /// Engine.Contact only reacts to an active object with an enabled collider. This box collider's
    /// trigger flag decides whether a contact sends trigger or collision messages.
    /// </summary>
    static GameObject Solid(string name, bool trigger = false, bool active = true)
    {
        GameObject solid = Make(name, active);
        solid.With<BoxCollider>().isTrigger = trigger;
        return solid;
    }

    static void MainMenu()
    {
        // The ad prefab's settings.
        ConsoliAds ads = Make("ConsoliAds").With<ConsoliAds>();
        ads.supportEmail = "support@example.com";
        ads.rateUsURL = "https://example.com/rate-us";
        ads.moreFunURL = "https://example.com/more-fun";
        // The background music object carries both the audio source and its controller.
        Sound("BgSound").With<BgSoundController>();
        // These are empty objects, present only so that lookups by name find them.
        foreach (string name in new[] { "Restore_Btn", "MainObject", "HelpScreen", "ExitBackDialog", "RateUsBackDialog", "NewUpdate" })
        {
            Make(name);
        }
        Sound("MM_ButtonClick");
        // Awake on every script added here is held until the builder returns. Creation order
        // inside a builder therefore does not limit what Awake can find, though Awake calls run in
        // the order the scripts were added.
        Make("MainMenu").With<MainMenuScript>();
    }

    static void TrackSelection()
    {
        Make("BackLoading");
        Sound("SM_ButtonSound");
        SelectionScript selection = Make("Selection").With<SelectionScript>();
        selection.lockArray = Many("Lock", 6);
        // Track 1 is never locked: the scene holds its lock hidden.
        selection.lockArray[0].SetActive(false);
        selection.storyBoard = Many("StoryBoard", 6);
        // The sprites carry only the names TrackDetail1 to TrackDetail6 and no image.
        selection.levelDetailSprites = Enumerable.Range(1, 6).Select(n => new Sprite { name = "TrackDetail" + n }).ToArray();
        selection.levelDetail_BG = Make("LevelDetail");
        selection.currentLevelObj = Make("CurrentLevel");
        selection.currentLevelObj.With<Image>();
    }

    static void TowingGame()
    {
        foreach (string name in new[] { "DialogBox", "GameOverText", "ResumeBtn", "WinText", "PauseText", "NextButton",
            "MainMenuBtn", "HelpScreen", "LevelProBar" })
        {
            Make(name);
        }
        // The time-out dialogs wait off screen.
        Make("FuelRunout").transform.localPosition = new Vector3(900, 0, 6.9f);
        Make("BuyFuelDiaLog").transform.localPosition = new Vector3(900, 0, 6.9f);
        foreach (string name in new[] { "FuelSound", "BackGround", "GameOverSound", "WinSound", "brakesound", "hooksound", "coinssound" })
        {
            Sound(name);
        }
        // The camera sits 10 units back on z from the origin.
        Make("hcamera").With<Camera>().transform.position = new Vector3(0, 0, -10);

        // The player's truck, far from the screen's pixels so that no ray from a control reaches it.
        GameObject truck = Solid("PlayerTruck");
        // PortDetection and who react only to the Player tag. A contact with the truck therefore
        // counts at ports and obstacles.
        truck.tag = "Player";
        truck.transform.position = new Vector3(2000, 426, 2000);
        truck.With<Rigidbody>().mass = 1000;
        // The wheels are made in the order FL, FR, RL, RR as children of the truck. Taking the
        // first two at frdisks therefore gives the front pair.
        GameObject[] wheels = new[] { "FL", "FR", "RL", "RR" }.Select(name => Make(name, true, truck)).ToArray();
        foreach (GameObject wheel in wheels)
        {
            wheel.With<WheelCollider>();
        }
        // The hook is a trigger, so "contact TowHook TowCar1" sends OnTriggerEnter to both. The
        // hook's collisionDetection then sees the TowCar tag, but only once the game has activated
        // that car; until then Contact reports no contact.
        GameObject hook = Solid("TowHook", true);
        hook.transform.parent = truck.transform;
        hook.transform.localPosition = new Vector3(0, 0, -6);
        hook.transform.localScale = new Vector3(1, 1, -1.2904f);
        hook.With<collisionDetection>();
        GameObject chrome = Make("TruckChrome", true, truck);
        // Engine.Contact uses the first enabled collider. With the box collider disabled, the
        // chrome contacts through its mesh collider.
        chrome.With<BoxCollider>().enabled = false;
        chrome.With<MeshCollider>();

        // On-screen pedals and gear lever.
        GameObject gas = Solid("Gas");
        // The pedals and gear lever are solid boxes at pixel positions, so "touch Gas" puts a
        // finger on the pedal's spot.
        gas.transform.position = new Vector3(1150, 120, 0);
        GameObject brake = Solid("Break");
        brake.transform.position = new Vector3(1000, 120, 0);
        GameObject gear = Solid("Gearlevel");
        gear.transform.position = new Vector3(150, 150, 0);
        // The lever is scaled to 60 by 100 pixels so that it covers an area of screen rather than
        // a point.
        gear.transform.localScale = new Vector3(60, 100, 1);
        gear.With<Animation>();
        Make("Gear_Base").transform.position = new Vector3(150, 150, 1);
        // CarController is added after the wheels exist, since its wheel arrays are filled from
        // them.
        CarController car = truck.With<CarController>();
        car.wheels = wheels.Select(w => w.transform).ToArray();
        car.frdisks = car.wheels.Take(2).ToArray();
        car.tyre = car.wheels;
        car.lights = Make("BrakeLights", false, truck);

        GameLogicScript game = Make("GameLogic").With<GameLogicScript>();
        game.tow_Truck = truck;
        game.playerVehiclesArray = new[] { truck };
        game.truckChrome = chrome;
        game.tow_hook = hook;
        // The tow cars start inactive and are tagged TowCar just below, as the hook's check needs.
        game.tow_car = Enumerable.Range(1, 6).Select(n => Solid("TowCar" + n, false, false)).ToArray();
        foreach (GameObject towCar in game.tow_car)
        {
            towCar.tag = "TowCar";
        }
        // Pickup ports start active and delivery ports start inactive. Both kinds carry
        // PortDetection, which sets one shared flag whichever port the truck enters.
        game.DryPorts = Enumerable.Range(1, 6).Select(n => Solid("PickupPort" + n, true)).ToArray();
        game.tow_ports = Enumerable.Range(1, 6).Select(n => Solid("DeliveryPort" + n, true, false)).ToArray();
        foreach (GameObject port in game.DryPorts.Concat(game.tow_ports))
        {
            port.With<PortDetection>();
        }
        game.tow_stops = Many("TowStop", 6, false);
        game.allLevelsArrayObj = Many("LevelObjects", 6);
        game.tow_hook_fbtn = Make("HookForwardBtn", false);
        game.tow_hook_rbtn = Make("HookBackwardBtn", false);
        game.arrow = Make("Arrow");
        // Popup1 to Popup6 fill popup1 to popup6 in order.
        GameObject[] popups = Many("Popup", 6, false);
        game.popup1 = popups[0];
        game.popup2 = popups[1];
        game.popup3 = popups[2];
        game.popup4 = popups[3];
        game.popup5 = popups[4];
        game.popup6 = popups[5];
        game.missionbg = Make("MissionBG", false);
        game.missions = Many("Mission", 6, false);
        game.restartbtn = Make("RestartBtn");
        game.mainCamera = Make("MainCamera");
        game.maincamera2 = Make("MainCamera2");
        game.animationCamera = Make("AnimationCamera");
        // The camera views are View1 to View4.
        game.cameraArray1 = Many("View", 4);
        game.starObjArry = Many("Star", 3);
        game.levelCompleteBarObj = Make("LevelCompleteBar");
        game.timerBar = Make("TimerBar");
        game.coins = Make("Coins");
        game.coins.With<Text>();
        game.p1 = Make("Waver1");
        game.p1.With<Animation>();
        game.p2 = Make("Waver2");
        game.p2.With<Animation>();
        game.gearboxf = Make("GearboxForward");
        game.gearboxr = Make("GearboxReverse");
        game.forwardbtn = Make("ForwardBtn");
        game.reversebtn = Make("ReverseBtn");
        // The ten tutorial steps' controls and labels.
        game.buttons = Many("Control", 10);
        foreach (GameObject control in game.buttons)
        {
            // Each tutorial control carries the three components the scripts enable, click or hook
            // events on.
            control.With<RCCUIController>();
            control.With<Button>();
            control.With<EventTrigger>();
        }
        game.labels = Many("TutorialLabel", 10, false);
        // The obstacle is a solid, not a trigger. "contact PlayerTruck Obstacle" therefore sends
        // OnCollisionEnter, and who counts an accident.
        Solid("Obstacle").With<who>();

        // The remaining small scripts' objects are built into this same scene.
        SmallScripts();
    }

    static void SmallScripts()
    {
        GameObject billboard = Make("Billboard");
        billboard.With<Renderer>();
        // The renderer is added before ChangeTexture, so it already exists when the script's Awake
        // runs after the build.
        billboard.With<ChangeTexture>().texNew = new Texture { name = "NewTexture" };

        GameObject building = Make("Building");
        building.With<Renderer>();
        Make("BuildingRoof", true, building).With<Renderer>();
        // The hide zone is a trigger whose DisableObjects targets the building, roof child
        // included.
        Solid("HideZone", true).With<DisableObjects>().theObject = building;

        Solid("Hurdle").With<FallenHurdleScript>();
        Make("FreeAds").With<FreeAds>();
        foreach (string pin in new[] { "BankPin", "MallPin", "ParkPin", "PoliceStationPin" })
        {
            Make(pin);
        }
        Make("LevelPins").With<LevelPins>();

        GameObject walker = Make("Walker");
        MovePopulation population = walker.With<MovePopulation>();
        population.destPoint = Make("WalkerDestination");
        population.destPoint.transform.position = new Vector3(20, 0, 0);
        // The walker heads for a point 20 units along x, with time set to 4.
        population.time = 4;

        Make("Windmill").With<RotateW>();
        // The target is a trigger, so a contact with it sends OnTriggerEnter rather than a
        // collision.
        Solid("Target", true).With<TargetOnTrigger>();
        Make("Testing").With<Testing>();
    }
}
