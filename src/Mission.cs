/*
 * Holds scene references for a bus mission: the bus position, final stop, bus stops, passengers,
 * their positions and stop names, and a passenger counter. Start and Update are empty, so this
 * component does nothing yet.
 */
using UnityEngine;

public class Mission : MonoBehaviour
{
    /// <summary>
    /// Static, so one value is shared by every Mission instance and can be read without a reference
    /// to one.
    /// </summary>
    public static int MissionStatus = 0;
    public GameObject FinalStop;
    public GameObject BusPosition;
    public GameObject[] Passanger = new GameObject[0];
    public GameObject[] Busstops = new GameObject[0];
    public string[] PassangerEndingStopName = new string[0];
    public string[] PassangerStartingStopName = new string[0];
    public GameObject[] PassangerPositions = new GameObject[0];
    private GameObject BusHolder;
    private GameObject PassangerTemp;
    public int PassangerCounter = 0;
    public GameObject CurrentBusStop;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
      
        
    }


}
