/*
 * Runs an enemy through four stages kept in keika: waiting, flying to a point down and right of
 * the camera centre, holding there while firing, then leaving upward. The first player trigger
 * starts the run, and while the player's zanki is 0 the enemy goes back to its start position and
 * stage 1, clearing start so it can be triggered again.
 */
using UnityEngine;

public class Teki1_1 : MonoBehaviour
{
    [SerializeField]
    float tamaspan;
    /// <summary>
    /// Serialized, so a starting value brings the first shot forward: tamaspan 2 with tamadelta 1.5
    /// fires 0.5 s into stage 3.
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
    int keika = 1;
    /// <summary>
    /// Blocks a second player contact from restarting a run.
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
        if (player.GetComponent<PlayerShooting>().zanki == 0)
        {
            start = false;
            keika = 1;
            tekidelta = 0;
            tamadelta = 0;
            transform.position = startPosition;
        }

        if (keika == 2)
        {
            // Steps 0.1 units a frame toward camera plus (5, -3).
            transform.Translate((camera1.transform.position + new Vector3(5, -3, 10) - transform.position).normalized * 0.1f);
            // Moves on to stage 3 once within 0.3 units of the target point.
            if (Vector3.Distance(camera1.transform.position + new Vector3(5, -3, 10), transform.position) < 0.3f)
            {
                keika = 3;
                return;
            }
        }
        else if (keika == 3)
        {
            // Snapped to the camera offset each frame, so the enemy scrolls with the view while
            // firing.
            transform.position = camera1.transform.position + new Vector3(5, -3, 10);
            tamadelta += Time.deltaTime;
            tekidelta += Time.deltaTime;
            if (tamadelta >= tamaspan)
            {
                AudioSource.PlayClipAtPoint(shoot, transform.position);
                GameObject obj = Instantiate(tama);
                obj.transform.position = transform.position;
                tamadelta = 0;
            }
            // After tekispan seconds of stage 3 the enemy moves to stage 4.
            if (tekidelta >= tekispan)
            {
                keika = 4;
                tekidelta = 0;
                return;
            }
        }
        else if (keika == 4)
        {
            // Leaves toward 10 above the camera centre and never stops.
            transform.Translate((camera1.transform.position + new Vector3(5, 10, 10) - transform.position).normalized * 0.1f);
        }

    }
}
