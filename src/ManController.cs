/*
 * When an object tagged Player collides with this one, plays a random clip from AC through As and
 * moves this object far away from the scene.
 */
using UnityEngine;

public class ManController : MonoBehaviour
{

    public AudioSource As;
    public AudioClip[] AC = new AudioClip[0];



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision Col)
    {


        if (Col.gameObject.tag == "Player")
        {
            // Integer Random.Range excludes the upper bound, so an index is picked from 0 to
            // AC.Length - 1; with an empty AC this indexing throws.
            As.clip = AC[Random.Range(0, AC.Length)];
            As.Play();
            gameObject.transform.position = new Vector3(50000f, 50000f, 50000f);
        }
    }



}
