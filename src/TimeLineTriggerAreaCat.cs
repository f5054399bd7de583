/*
 * When the Player1-tagged character enters, this flags the manager, activates the truck trigger
 * and removes this zone's MapMarker.
 */
using UnityEngine;

public class TimeLineTriggerAreaCat : MonoBehaviour
{
    public GameObject truckTrigger;
    public TimeLineManager1 timelinePlaybackManager;
    private void OnTriggerEnter(Collider coll)
    {

        if (coll.tag == "Player1")
        {
            Debug.Log("tiggerinfireman");
            // The timeline starts on the manager's next Update, not here.
            timelinePlaybackManager.PlayerEnteredZone();
            truckTrigger.SetActive(true);
            Destroy(gameObject.GetComponent<MapMarker>());
        }
    }
}
