/*
 * When an object tagged Player enters, this swaps the truck for truckCat, plays the closing
 * timeline and raises the saved Mission counter. Once the timeline ends, it shows the success
 * dialogue, shows an ad if one is ready, and pauses the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Advertisements;
using AppAdvisory.Ads;

public class TruckTriggerAreaCat : MonoBehaviour
{
    public GameObject truck;
    public GameObject truckCat;
    public PlayableDirector playableDirector;
    private float timelineDuration;
    [SerializeField]
    public GameObject successDialogue;
    private int CurrentMission;
    public bool playTimelineOnlyOnce = true;
    private bool timelinePlaying = true;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns only active objects, so the object named LLzzz must be active at
        // Start. It stays hidden until the timeline ends.
        successDialogue = GameObject.Find("LLzzz");
        successDialogue.SetActive(false);
        truckCat.SetActive(false);
        this.gameObject.SetActive(false);
        
        CurrentMission = PlayerPrefs.GetInt("MS");

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            print("Truckgaeb final timeline play");
          truckCat.SetActive(true);
          truck.SetActive(false);
            PlayTimeline();
            Destroy(gameObject.GetComponent<MapMarker>());


        }

    }
    public void PlayTimeline()
    {
        if (timelinePlaying == true)
        {
            playableDirector.Play();
        }
        StartCoroutine(WaitForTimelineToFinish());
        // GetInt returns 0 for a missing key, so the first run stores 1. The counter rises as soon
        // as the trigger fires, before the timeline ends.
        int addMission = PlayerPrefs.GetInt("Mission");
        addMission++;
        PlayerPrefs.SetInt("Mission", addMission);
    }

    IEnumerator WaitForTimelineToFinish()
    {
        timelineDuration = (float)playableDirector.duration;
        yield return new WaitForSeconds(timelineDuration);
        timelinePlaying = false;
         successDialogue.SetActive(true);
        
        // Unity Ads is tried first, and the AdsManager interstitial is only a fallback.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            if (AppAdvisory.Ads.AdsManager.instance.IsReadyInterstitial())
            {
                AppAdvisory.Ads.AdsManager.instance.ShowInterstitial();
            }
        }
        // A timeScale of 0 freezes scaled time, which is why this comes after the scaled wait
        // above.
        Time.timeScale = 0;

        
    }
}
