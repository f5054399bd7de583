/*
 * Plays each scene through the host's helpers and checks what the scripts show, hide, count and
 * pause. Each test calls Start, which rebuilds the scene with Build and runs one second so Awake
 * and Start have run. It then sends trigger or collision messages through Enter and Collide and
 * runs more frames. Engine.Unload clears only objects and timers, so PlayerPrefs, Time.timeScale
 * and static fields outlive a test: Mission counts are compared with a value read in the same
 * test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

// The scripts share static state (PlayerPrefs, Time.timeScale, EndFire.WaterOnFire, ...).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    static int Missions => PlayerPrefs.GetInt("Mission");
    static bool Shown(string name) => O(name).activeSelf;
    /// <summary>
    /// An Image can be disabled while its object stays shown, so pictures are checked by enabled
    /// and objects by activeSelf.
    /// </summary>
    static bool Pictured(string name) => O(name).GetComponent<Image>().enabled;
    static RCC_CarControllerV3 Controller => O("Truck").GetComponent<RCC_CarControllerV3>();

    static void Start(string scene)
    {
        Build(scene);
        Run(1);
    }

    [Fact]
    public void FiremanHandsOverToTheTruckOnceTheCutsceneHasPlayed()
    {
        Start("cat");
        Assert.True(Shown("FiremanUI") && Shown("FiremanCam") && Shown("Fireman"));
        Assert.False(Shown("TruckUI") || Pictured("WaterLeft") || Pictured("WaterRight") || Controller.enabled);
        Enter("FiremanZone", "Fireman");
        // Enter comes one second in; 2.5 s later the 3 s director has not run out, and the next
        // second passes it.
        Run(Cutscene - 0.5f);
        Assert.False(Shown("FiremanZone"));
        Assert.True(Shown("CatTruckZone") && Shown("TruckUI"));
        Assert.Null(O("FiremanZone").GetComponent<MapMarker>());
        // Nothing hands over before the director's duration.
        Assert.True(Shown("Fireman") && Shown("FiremanCam"));
        Assert.False(Controller.enabled);
        Run(1);
        Assert.False(Shown("Fireman") || Shown("FiremanCam"));
        Assert.True(Shown("TruckCam") && Controller.enabled && Controller.canControl);
    }

    [Fact]
    public void TruckAtTheFireHandsBackToTheFireman()
    {
        Start("fire");
        HandOver();
        Enter("TruckZone", "Truck");
        Assert.True(Shown("Fireman") && Shown("FiremanCam") && Shown("FiremanUI"));
        Assert.False(Shown("TruckUI") || Shown("TruckCam") || Controller.enabled);
        Assert.True(O("Truck").GetComponent<Rigidbody>().isKinematic);
        Assert.Null(O("TruckZone").GetComponent<MapMarker>());
    }

    [Fact]
    public void FiremanAtTheHosePointTakesTheWater()
    {
        Start("fire");
        Enter("HoseZone", "Fireman");
        Assert.True(Pictured("WaterLeft") && Pictured("WaterRight") && Shown("Water") && Shown("WaterCam"));
        Assert.False(Pictured("FiremanUI") || Shown("FiremanUI") || Shown("Fireman") || Shown("FiremanCam") || Shown("HosePoint"));
        Assert.Null(O("HoseZone").GetComponent<MapMarker>());
    }

    [Fact]
    public void WaterPutsOutTheFireAndTheSuccessPanelShowsTwoSecondsLater()
    {
        Start("fire");
        Assert.False(Shown("LLzzz"));
        var missions = Missions;
        Enter("Fire", "Nozzle");
        // Five 0.1 s frames take the bar from 1 to 0.5 while a flame and the Mission count stay as
        // they were.
        Run(0.5f);
        Assert.Equal(0.5f, O("FireBar").GetComponent<Image>().fillAmount, 3);
        Assert.True(Shown("Flame1"));
        Assert.Equal(missions, Missions);
        Run(0.6f);
        Assert.False(Shown("Flame1") || Shown("Flame2"));
        // With the nozzle in at zero, the panel is still hidden at 2.6 s but shown at 3.6 s, in
        // line with the two seconds after the flames go out.
        Run(1.5f);
        Assert.False(Shown("LLzzz"));
        Run(1);
        Assert.True(Shown("LLzzz"));
        Assert.Equal(0, Time.timeScale);
        // The time scale is 0 now, so these frames have a deltaTime of 0; the Mission count must
        // still end one higher.
        Enter("Fire", "Nozzle");
        Run(0.5f);
        Assert.Equal(missions + 1, Missions);
    }

    [Fact]
    public void NozzleLeavingTheFireStopsTheBar()
    {
        Start("fire");
        Enter("Fire", "Nozzle");
        Run(0.5f);
        Enter("Fire", "Nozzle", "OnTriggerExit");
        Run(1);
        Assert.Equal(0.5f, O("FireBar").GetComponent<Image>().fillAmount, 3);
        var missions = Missions;
        // Entering and leaving with no frame between them leaves the count unchanged.
        Enter("Fire", "Nozzle");
        Enter("Fire", "Nozzle", "OnTriggerExit");
        Assert.Equal(missions, Missions);
    }

    [Fact]
    public void TruckAtTheCatSwapsInTruckCatAndShowsTheSuccessPanelAfterTheCutscene()
    {
        Start("cat");
        Assert.False(Shown("LLzzz") || Shown("TruckCat") || Shown("CatTruckZone"));
        HandOver();
        var missions = Missions;
        Enter("CatTruckZone", "Truck");
        Assert.True(Shown("TruckCat"));
        Assert.False(Shown("Truck"));
        // The count rises at once on entering, while the panel waits for the 3 s closing cutscene:
        // hidden at 2.5 s, shown at 3.5 s.
        Assert.Equal(missions + 1, Missions);
        Run(Cutscene - 0.5f);
        Assert.False(Shown("LLzzz"));
        Run(1);
        Assert.True(Shown("LLzzz"));
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData("Truck")]
    [InlineData("Wheel")]
    [InlineData("Barrier")]
    public void CrashEndsTheGame(string with)
    {
        Start("crash");
        // The flag is static and outlives Build, so an earlier crash test could leave it true.
        GameplayController.GameOverTrigger = false;
        // Three ways to crash: the Player-tagged truck and an object with a WheelCollider by
        // collision, and an object tagged T by trigger.
        new GameObject("Wheel").AddComponent<WheelCollider>();
        new GameObject("Barrier") { tag = "T" }.AddComponent<Collider>();
        if (with == "Barrier")
            Enter("Car", with);
        else
            Collide("Car", with);
        Assert.True(GameplayController.GameOverTrigger && Shown("GameOverDialog"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void OnlyTheFirstCrashShowsAnAd()
    {
        Start("crash");
        // The ad stubs write "would play", as do AudioSource and PlayableDirector; over two
        // crashes exactly one such line may appear.
        var log = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(log);
        Collide("Car", "Truck");
        Collide("Car", "Truck");
        Console.SetOut(stdout);
        Assert.Single(log.ToString().Split('\n'), line => line.Contains("would play"));
    }

    [Fact]
    public void HitPedestrianCriesOutAndLeavesTheRoad()
    {
        Start("fire");
        var man = O("Pedestrian").GetComponent<ManController>();
        // Thirty hits; the check needs as many distinct clips among them as AC holds, two here.
        var played = Enumerable.Range(0, 30).Select(_ => { Collide("Pedestrian", "Truck"); return man.As.clip; }).ToList();
        Assert.Equal(man.AC.Length, played.Distinct().Count());
        Assert.Equal(new Vector3(50000, 50000, 50000), man.transform.position);
    }

    // Each zone and hit ignores the wrong tag: nothing in the scene changes.
    [Theory]
    [InlineData("cat", "FiremanZone", "Truck")]
    [InlineData("cat", "CatTruckZone", "Fireman")]
    [InlineData("fire", "TruckZone", "Fireman")]
    [InlineData("fire", "HoseZone", "Truck")]
    [InlineData("fire", "Fire", "Rock")]
    [InlineData("fire", "Pedestrian", "Fireman")]
    [InlineData("crash", "Car", "Rock")]
    public void WrongTagsAreIgnored(string scene, string zone, string who)
    {
        Start(scene);
        new GameObject("Rock").AddComponent<Collider>();
        // Some zones start hidden, and SendMessage drops messages to hidden objects, which would
        // let the test pass without reaching the handlers.
        O(zone).SetActive(true);
        var before = State();
        Enter(zone, who);
        Collide(zone, who);
        Run(Cutscene + 1);
        Assert.Equal(before, State());
    }

    /// <summary>
    /// Snapshot of each object's name, shown state, position and marker, plus the shared values a
    /// handler could change.
    /// </summary>
    static string State() =>
        string.Join(" ", Engine.Objects.Select(o => $"{o.name}:{o.activeSelf}{o.transform.position}{o.GetComponent<MapMarker>() != null}"))
        + $" {Missions} {Time.timeScale} {EndFire.WaterOnFire} {O("Truck").GetComponent<Rigidbody>().isKinematic}";
}
