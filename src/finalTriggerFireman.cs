/*
 * Switches from driving to the water-spraying phase when a "Player1"-tagged collider enters this
 * trigger. It swaps the UI images, shows the water object and its camera, and hides the player and
 * the player camera. It then hands over to the timeline manager and removes this spot's trigger
 * point and map marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class finalTriggerFireman : MonoBehaviour {

    public TimeLineManager1 timelinePlaybackManager;

    public GameObject FiremanUI;
    public GameObject FiremanWaterUiLeft;
    public GameObject FiremanWaterUiRight;

    public GameObject player1Cam;
    public GameObject FiremanWaterCam;
    public GameObject firemanWater;

    public GameObject Player1;
    public GameObject finalTriggerPoint;

	// Use this for initialization
	void Start () {
	
	}
	
    void OnTriggerEnter (Collider col)
    {
        if (col.tag == "Player1")
        {
            print("Final Trigger");
            FiremanUI.GetComponent<Image>().enabled = false;
            FiremanWaterUiLeft.GetComponent<Image>().enabled = true;
            FiremanWaterUiRight.GetComponent<Image>().enabled = true;

            firemanWater.SetActive(true);
            Player1.SetActive(false);

            player1Cam.SetActive(false);
            FiremanWaterCam.SetActive(true);
            timelinePlaybackManager.FinalTriggerFireman();

            finalTriggerPoint.SetActive(false);
            // Destroy on a component takes effect at the end of the current frame, not
            // immediately.
            Destroy(gameObject.GetComponent<MapMarker>());

        }
    }
}
