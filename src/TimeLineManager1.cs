/*
 * Switches control between an on-foot character and a drivable truck around a cutscene. Start
 * gives control to the character, with the fireman camera and UI. A trigger zone calls
 * PlayerEnteredZone, and Update then plays the timeline and swaps to the truck UI. A coroutine
 * waits out the timeline's duration, then hides the character and enables the truck's controller
 * and camera. TruckZoneIn, called from the truck's trigger area, hands control back to the
 * character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
public class TimeLineManager1 : MonoBehaviour

{
    [Header("Timeline References")]
    public PlayableDirector playableDirector;

    [Header("Timeline Settings")]
    public bool playTimelineOnlyOnce;

    [Header("Player Input Settings")]
    public bool disablePlayerInput;
    private UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl inputController;

    [Header("Trigger Zone Settings")]
    public GameObject triggerZoneObject;

    [Header("Player Settings")]
    private GameObject player1;
    private PlayerCutsceneSpeedController playerCutsceneSpeedController;

    // Private Vars:
    private bool playerInZone = false;
    private bool timelinePlaying = false;
    private float timelineDuration;
    [Header("Player Gameobject")]
    public GameObject Truck;
    [Header("Free Look Cameras")]
    public GameObject fireManCam;
    [Header("Free Look Cameras")]
    public GameObject TruckCam;
    [Header("UI")]
    public GameObject FiremanUI;
    [Header("UI")]

    public GameObject TruckUI;
    [Header("UI")]
    public GameObject FiremanWaterLeft;

    [Header("UI")]
    public GameObject FiremanWaterRight;

    bool truckInZoneBool = false;
    public GameObject TrucktriggerPOint;
    public GameObject fireFireScrpt;
    private void Awake()
    {
        // Awake runs before Start, so this object begins the scene inactive.
        fireFireScrpt.SetActive(false);
    }
    void Start()
    {
        FiremanWaterRight.GetComponent<Image>().enabled = false;
        FiremanWaterLeft.GetComponent<Image>().enabled = false;
        TruckUI.SetActive(false);
        FiremanUI.SetActive(true);
        // The character must be active and tagged Player1 when Start runs, because
        // FindGameObjectWithTag skips inactive objects and the GetComponent calls below need the
        // result.
        player1 = GameObject.FindGameObjectWithTag("Player1");
        inputController = player1.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>();
        playerCutsceneSpeedController = player1.GetComponent<PlayerCutsceneSpeedController>();
        ActiveFireman();

        // ui Truck Disable
        Invoke("truckUiDisable", .5f);

    }

    public void PlayerEnteredZone()
    {
        playerInZone = true;
    }

    void truckUiDisable()
    {

        TruckUI.SetActive(false);
    }
    //Fireman Player Script 
    public void TruckZoneIn()
    {
        ActiveFireman();
        FiremanUI.SetActive(true);
        TruckUI.SetActive(false);

    }
    void Update()
    {

        // PlayTimeline sets timelinePlaying, so this branch runs once per start instead of every
        // frame while the timeline plays.
        if (playerInZone && !timelinePlaying)
        {
            print("playtimeline");
            PlayTimeline();
            TruckUI.SetActive(true);
            FiremanUI.SetActive(false);
        }

    }
    public void FinalTriggerFireman()
    {
        FiremanUI.SetActive(false);

    }
    public void PlayTimeline()
    {
        if (playableDirector)
        {
            playableDirector.Play();
        }

        triggerZoneObject.SetActive(false);
        timelinePlaying = true;

        StartCoroutine(WaitForTimelineToFinish());
    }

    IEnumerator WaitForTimelineToFinish()
    {
        // The duration is in seconds, but WaitForSeconds counts scaled time. For example, an 8 s
        // timeline at timeScale 0.5 waits 16 real seconds.
        timelineDuration = (float)playableDirector.duration;
        yield return new WaitForSeconds(timelineDuration);
        // When playTimelineOnlyOnce is false, playerInZone stays true, and Update starts the
        // timeline again on the next frame.
        if (playTimelineOnlyOnce)
        {
            playerInZone = false;
        }
        timelinePlaying = false;

        // The character stays hidden until ActiveFireman reactivates it.
        player1.SetActive(false);
        ActiveTruck();

    }

    void ActiveFireman()
    {
        // With the car controller disabled, the truck stops responding to input while the
        // character has control.
        Truck.GetComponent<RCC_CarControllerV3>().enabled = false;
        TruckCam.SetActive(false);
        fireManCam.SetActive(true);
        player1.SetActive(true);


    }
    void ActiveTruck()
    {
        TruckCam.SetActive(true);
        fireManCam.SetActive(false);
        // Both canControl and the component itself are turned on so that the truck takes input.
        Truck.GetComponent<RCC_CarControllerV3>().canControl = true;
        Truck.GetComponent<RCC_CarControllerV3>().enabled = true;

    }
}
