/*
 * Ends the run when a "Player"-tagged object or anything carrying a WheelCollider collides with
 * this object, or when a "T"-tagged collider enters its trigger. Either path sets
 * GameplayController.GameOverTrigger, tries a Unity Ads video first and an AdsManager interstitial
 * second, shows the game-over dialogue and freezes time. Start initialises Unity Ads in test mode.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using AppAdvisory.Ads;

public class GameoverScript : MonoBehaviour
{

    public GameObject gameoverdia;
       private string gameId = "YOUR_UNITY_ADS_GAME_ID";
       /// <summary>
       /// Cleared only when an ad actually starts, so later hits try again if no network was ready.
       /// At most one ad plays per lifetime of this component.
       /// </summary>
       bool PlayAd = true;

    void Start()
    {
        Advertisement.Initialize(gameId, true); //True for test ads and vice versa
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player" || collision.transform.GetComponent<WheelCollider>() != null)
        {
            GameplayController.GameOverTrigger = true;

            if (PlayAd == true)
            {
                if (Advertisement.IsReady())
                {
                    print("unity ready");
                    Advertisement.Show();
                    PlayAd = false;
                }
                else if (AdsManager.instance.IsReadyInterstitial())
                {
                    print("unity not ready");
                    AdsManager.instance.ShowInterstitial();
                    PlayAd = false;
                }
            }
            // The dialogue appears and time stops whether or not an ad played.
            gameoverdia.SetActive(true);
            Time.timeScale = 0f;
        }
    }

    void OnTriggerEnter(Collider Col)
    {
        // Mirrors the collision path for trigger volumes.
        if (Col.gameObject.tag == "T")
        {

            GameplayController.GameOverTrigger = true;

            if (PlayAd == true)
            {
                if (Advertisement.IsReady())
                {
                    print("unity ready");
                    Advertisement.Show();
                    PlayAd = false;
                }
                else if (AdsManager.instance.IsReadyInterstitial())
                {
                    print("unity not ready");
                    AdsManager.instance.ShowInterstitial();
                    PlayAd = false;
                }
            }

            gameoverdia.SetActive(true);
            Time.timeScale = 0f;
        }
    }
}
