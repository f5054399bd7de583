// Example host: does the editor's and the engine's part for one scene of the game. It builds the objects
// that the scene would hold, attaches the scripts of src/, wires their fields, runs frames and sends the
// physics messages as the player walks or drives into each zone, then prints what is shown.
// Usage: dotnet run --project example -- fire|cat|crash
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Duration of both directors; hosts run Cutscene + 1 seconds, 4 s or 40 frames, so a cutscene
    /// has surely ended.
    /// </summary>
    public const float Cutscene = 3f;
    const float Step = 0.1f;

    public static void Main(string[] args)
    {
        // Without an argument the fire scene plays. An unknown name such as "x" builds the fire
        // scene but gets only the handover here, since no branch below matches it.
        var scene = args.FirstOrDefault() ?? "fire";
        Build(scene);
        // One second, ten frames: the first frame calls Awake and Start on every script, after
        // Build has wired their fields.
        Run(1);
        // The crash scene has no fireman zone, so HandOver would get null from O and throw.
        if (scene == "crash")
            Collide("Car", "Truck");
        else
            HandOver();
        if (scene == "cat")
        {
            // Runs past the closing director's duration so what follows the cutscene is listed.
            Enter("CatTruckZone", "Truck");
            Run(Cutscene + 1);
        }
        if (scene == "fire")
        {
            // The truck hits the pedestrian and reaches the fire, the fireman reaches the hose
            // point and the nozzle enters the fire; Run(5) then gives the water its time.
            Collide("Pedestrian", "Truck");
            Enter("TruckZone", "Truck");
            Enter("HoseZone", "Fireman");
            Enter("Fire", "Nozzle");
            Run(5);
            Console.WriteLine($"fire bar: {O("FireBar").GetComponent<Image>().fillAmount}");
        }
        // Engine.Objects keeps creation order and holds hidden objects too, so the whole scene is
        // listed.
        foreach (var o in Engine.Objects)
            Console.WriteLine($"{o.name}: {(o.activeSelf ? "shown" : "hidden")}");
        // PlayerPrefs lives only in memory, so Mission starts at 0 in each process.
        Console.WriteLine($"time scale: {Time.timeScale}, Mission: {PlayerPrefs.GetInt("Mission")}");
    }

    // Any object of the scene by name, shown or hidden.
    public static GameObject O(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    public static void Run(float seconds)
    {
        // Frames are counted, not timed: Run(2.5) is 25 frames and Run(0.04) rounds to none.
        for (int i = 0; i < Math.Round(seconds / Step); i++) Engine.Frame(Step);
    }

    /// <summary>
    /// Sends the who object's Collider; passing "OnTriggerExit" reuses it for leaving. SendMessage
    /// drops the call when the zone is hidden.
    /// </summary>
    public static void Enter(string zone, string who, string message = "OnTriggerEnter") =>
        O(zone).SendMessage(message, O(who).GetComponent<Collider>());

    public static void Collide(string what, string who) => O(what).SendMessage("OnCollisionEnter", new Collision(O(who)));

    // The fireman walks into his zone and the cutscene hands over to the truck.
    public static void HandOver()
    {
        Enter("FiremanZone", "Fireman");
        Run(Cutscene + 1);
    }

    public static void Build(string scene)
    {
        // Clears objects and pending Invoke and coroutine steps so Build can run again in one
        // process; PlayerPrefs and static fields are kept.
        Engine.Unload();
        // A finished mission or a crash leaves the scale at 0, which would make every later
        // deltaTime 0 and stop timers from coming due.
        Time.timeScale = 1;
        var truck = Thing("Truck", "Player");
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<RCC_CarControllerV3>();
        if (scene == "crash")
        {
            var dialog = new GameObject("GameOverDialog");
            dialog.SetActive(false);
            Thing("Car").AddComponent<GameoverScript>().gameoverdia = dialog;
            return;
        }
        // Created shown; the tests expect it hidden after the first second and shown once a
        // mission succeeds.
        new GameObject("LLzzz");
        var fireman = Thing("Fireman", "Player1");
        fireman.AddComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>();
        fireman.AddComponent<PlayerCutsceneSpeedController>();
        var manager = new GameObject("TimeLineManager").AddComponent<TimeLineManager1>();
        manager.playableDirector = Director("Cutscene");
        manager.playTimelineOnlyOnce = true;
        manager.Truck = truck;
        manager.fireManCam = new GameObject("FiremanCam");
        manager.TruckCam = new GameObject("TruckCam");
        manager.FiremanUI = Picture("FiremanUI");
        manager.TruckUI = new GameObject("TruckUI");
        manager.FiremanWaterLeft = Picture("WaterLeft");
        manager.FiremanWaterRight = Picture("WaterRight");
        manager.fireFireScrpt = new GameObject("Water");
        var zone = Zone("FiremanZone").AddComponent<TimeLineTriggerAreaCat>();
        zone.timelinePlaybackManager = manager;
        manager.triggerZoneObject = zone.gameObject;
        zone.truckTrigger = Zone(scene == "cat" ? "CatTruckZone" : "TruckZone");
        if (scene == "cat")
        {
            // Returns before the hose, fire and pedestrian, which the cat scene lacks.
            var finish = zone.truckTrigger.AddComponent<TruckTriggerAreaCat>();
            finish.truck = truck;
            finish.truckCat = new GameObject("TruckCat");
            finish.playableDirector = Director("ClosingCutscene");
            return;
        }
        zone.truckTrigger.AddComponent<TruckTriggerArea>().timelinePlaybackManager = manager;
        var hose = Zone("HoseZone").AddComponent<finalTriggerFireman>();
        hose.timelinePlaybackManager = manager;
        hose.FiremanUI = manager.FiremanUI;
        hose.FiremanWaterUiLeft = manager.FiremanWaterLeft;
        hose.FiremanWaterUiRight = manager.FiremanWaterRight;
        hose.player1Cam = manager.fireManCam;
        hose.FiremanWaterCam = new GameObject("WaterCam");
        hose.firemanWater = manager.fireFireScrpt;
        hose.Player1 = fireman;
        hose.finalTriggerPoint = new GameObject("HosePoint");
        Thing("Nozzle", "nozzle");
        Thing("FireBar", "FireBar").AddComponent<Image>();
        var fire = Thing("Fire").AddComponent<EndFire>();
        fire.minus = 0.1f;
        fire.Fire = new[] { new GameObject("Flame1"), new GameObject("Flame2") };
        var man = Thing("Pedestrian").AddComponent<ManController>();
        man.As = man.gameObject.AddComponent<AudioSource>();
        man.AC = new[] { new AudioClip { name = "Scream" }, new AudioClip { name = "Shout" } };
    }

    /// <summary>
    /// Every Thing carries a Collider so it can be the who of Enter and Collide; Picture and
    /// Director objects cannot.
    /// </summary>
    static GameObject Thing(string name, string tag = "Untagged")
    {
        var thing = new GameObject(name) { tag = tag };
        thing.AddComponent<Collider>();
        return thing;
    }

    static GameObject Zone(string name)
    {
        var zone = Thing(name);
        zone.AddComponent<MapMarker>();
        return zone;
    }

    static GameObject Picture(string name)
    {
        var picture = new GameObject(name);
        picture.AddComponent<Image>();
        return picture;
    }

    static PlayableDirector Director(string name)
    {
        var director = new GameObject(name).AddComponent<PlayableDirector>();
        director.duration = Cutscene;
        return director;
    }
}
