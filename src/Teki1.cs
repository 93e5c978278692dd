/*
 * Runs an enemy through four stages kept in keika: waiting, flying to a point up and right of the
 * camera centre, holding there while firing, then leaving downward. The first player trigger
 * starts the run; while the player's zanki is 0 the enemy returns to its start position and stage
 * 1 and is re-armed.
 */
using UnityEngine;

public class Teki1 : MonoBehaviour
{
    [SerializeField]
    float tamaspan;
    /// <summary>
    /// Serialized, so a starting value shifts the first shot: with tamaspan 1 and tamadelta 0.5 the
    /// first shot comes 0.5 s into stage 3. A death reset sets it to 0.
    /// </summary>
    [SerializeField]
    float tamadelta;
    [SerializeField]
    float tekispan;
    float tekidelta;
    [SerializeField]
    GameObject tama;
    [SerializeField]
    AudioClip shoot;
    /// <summary>
    /// 1 waiting, 2 approaching, 3 firing, 4 leaving.
    /// </summary>
    int keika=1;
    /// <summary>
    /// Keeps a second player contact from restarting a run already under way.
    /// </summary>
    bool start;
    GameObject player;
    GameObject camera1;
    Vector3 startPosition;
    // Start is called before the first frame update
    void Start()
    {
        keika = 1;
        startPosition = transform.position;
        player = GameObject.FindGameObjectWithTag("Player");
        camera1 = GameObject.FindGameObjectWithTag("MainCamera");
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player" && start==false)
        {
            keika = 2;
            start = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(player.GetComponent<PlayerShooting>().zanki == 0)
        {
            keika = 1;
            tekidelta = 0;
            tamadelta = 0;
            start = false;
            transform.position = startPosition;
        }

        if(keika == 2)
        {
            // Steps 0.1 units a frame toward the target, so the approach speed depends on frame
            // rate.
            transform.Translate((camera1.transform.position + new Vector3(5, 3, 10) - transform.position).normalized * 0.1f);
            // Passes to stage 3 once within 0.3 of the target, where stage 3 snaps to the point.
            if(Vector3.Distance(camera1.transform.position + new Vector3(5, 3, 10), transform.position) < 0.3f)
            {
                keika = 3;
                return;
            }
        }
        else if(keika == 3)
        {
            // Pinned to the camera each frame, so the enemy scrolls with the view while firing.
            transform.position = camera1.transform.position + new Vector3(5, 3, 10);
            tamadelta += Time.deltaTime;
            tekidelta += Time.deltaTime;
            if(tamadelta >= tamaspan)
            {
                AudioSource.PlayClipAtPoint(shoot, transform.position);
                GameObject obj = Instantiate(tama);
                obj.transform.position = transform.position;
                tamadelta = 0;
            }
            // Stage 3 lasts tekispan seconds, then the enemy leaves.
            if(tekidelta >= tekispan)
            {
                keika = 4;
                tekidelta = 0;
                return;
            }
        }
        else if(keika == 4)
        {
            // Heads for a point 10 below the camera centre with no end condition.
            transform.Translate((camera1.transform.position + new Vector3(5, -10, 10) - transform.position).normalized * 0.1f);
        }
        
    }

    
}
