/*
 * When an object tagged Player enters, this returns control to the character through TruckZoneIn
 * and removes this zone's MapMarker.
 */
using UnityEngine;

public class TruckTriggerArea : MonoBehaviour
{

    public TimeLineManager1 timelinePlaybackManager;
    private void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            Debug.Log("Truck Triggered");
            timelinePlaybackManager.TruckZoneIn();
            // Making the body kinematic stops physics from moving the truck.
            timelinePlaybackManager.Truck.GetComponent<Rigidbody>().isKinematic = true;
            Destroy(gameObject.GetComponent<MapMarker>());
        }

    }
}
