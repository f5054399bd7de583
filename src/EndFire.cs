/*
 * Tracks whether water is on the fire and ends the mission when the fire bar runs out. Trigger
 * enter and exit with a "nozzle"-tagged collider set and clear the shared WaterOnFire flag. While
 * the flag is set, Update drains the bar each frame. When the bar reaches zero, Update hides every
 * flame, bumps the "Mission" count once, and schedules aagband, which shows the success panel and
 * an ad and then freezes the game.
 */
using UnityEngine;
using UnityEngine.UI;
using AppAdvisory.Ads;
using UnityEngine.Advertisements;

public class EndFire : MonoBehaviour
{

    /// <summary>
    /// Static, so it is shared by every EndFire in the scene: one nozzle contact turns on draining
    /// for all of them.
    /// </summary>
    public static bool WaterOnFire = false;

    int CurrentMission;
    public GameObject[] Fire;
    public GameObject FireBar;
    public GameObject SuccessDialogue;

    public float minus;

    bool missionPending = true;

    void Awake() 
    {}
    void Start ()
    {
        CurrentMission = PlayerPrefs.GetInt("MS");

        // These lookups replace any inspector values. GameObject.Find only finds active objects,
        // so the success panel must start active and is hidden here.
        FireBar = GameObject.FindGameObjectWithTag ("FireBar");
        SuccessDialogue = GameObject.Find ("LLzzz");
        SuccessDialogue.SetActive (false);

    }
    void aagband() {
        SuccessDialogue.SetActive(true);
        if(Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (AdsManager.instance.IsReadyInterstitial())
            AdsManager.instance.ShowInterstitial();

        // Zero time scale freezes physics and scaled timers until something restores it.
        Time.timeScale = 0f;
    }
    
	
	// Update is called once per frame
	void Update ()
    {
        if (WaterOnFire == true)
        {
            // The drain is per frame, not per second, and Unity clamps fillAmount to 0–1. With
            // minus 0.01 and a full bar, 100 frames of contact empty it.
            FireBar.GetComponent<Image>().fillAmount -= minus;

            // An exact zero test works only because of that clamp.
            if (FireBar.GetComponent<Image>().fillAmount == 0)
            {
                for (int i = 0; i < Fire.Length; i++)
                {
                    Fire[i].SetActive(false);

                    WaterOnFire = false;
                }
                // The mission counts once, when the fire is out. Invoke counts scaled time, so the
                // panel appears two seconds after the flames go out.
                if (missionPending)
                {
                    missionPending = false;
                    int addMission = PlayerPrefs.GetInt("Mission");
                    addMission++;
                    PlayerPrefs.SetInt("Mission", addMission);
                    Invoke("aagband",2);
                }
            }
        }
       
	
	}

    void OnTriggerEnter (Collider wat)
	{
        print("Nozzle Enter");
 		if (wat.tag == "nozzle")
        {
            WaterOnFire = true;
		}
	}

	void OnTriggerExit (Collider wat) 
	{	
		if (wat.tag == "nozzle") 
        {
           
			WaterOnFire = false;

		}


	}
   
}
