/*
 * Runs an enemy through four stages kept in keika: waiting, flying to a point down and right of
 * the camera centre, drifting toward a point up and right while firing aimed three-shot spreads,
 * then leaving upward. A player trigger starts it only from stage 1, so the death reset that
 * returns it to stage 1 and its start position also re-arms it.
 */
using UnityEngine;

public class Teki2 : MonoBehaviour
{
    [SerializeField]
    float tamaspan;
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
        // With no separate start flag, the stage check alone stops restarts, and while zanki is 0
        // the reset keeps it in stage 1 each frame.
        if (col.tag == "Player" && keika == 1)
        {
            keika = 2;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (player.GetComponent<PlayerShooting>().zanki == 0)
        {
            keika = 1;
            tekidelta = 0;
            tamadelta = 0;
            transform.position = startPosition;
        }

        if (keika == 2)
        {
            // Steps 0.3 units a frame, three times the leaving speed.
            transform.Translate((camera1.transform.position + new Vector3(5, -3, 10) - transform.position).normalized * 0.3f);
            // Passes to stage 3 once within 0.1 of (5,-3).
            if (Vector3.Distance(camera1.transform.position + new Vector3(5, -3, 10), transform.position) < 0.1f)
            {
                keika = 3;
                return;
            }
        }
        else if (keika == 3)
        {
            // Moves rather than snaps in stage 3, so the enemy drifts toward camera plus (7, 3)
            // while firing.
            transform.Translate((camera1.transform.position + new Vector3(7, 3, 10) - transform.position).normalized * 0.3f);
            tamadelta += Time.deltaTime;
            tekidelta += Time.deltaTime;
            if (tamadelta >= tamaspan)
            {
                AudioSource.PlayClipAtPoint(shoot, transform.position);
                GameObject obj1 = Instantiate(tama);
                GameObject obj2 = Instantiate(tama);
                GameObject obj3 = Instantiate(tama);
                obj1.transform.position = transform.position;
                obj2.transform.position = transform.position;
                obj3.transform.position = transform.position;
                // Each shot gets a muki of length 0.3: one toward a point 5 above the player, one
                // 5 below, one at the player. Enemy at (10, 0) and player at (0, 0) give (-0.268,
                // 0.134), (-0.268, -0.134) and (-0.3, 0).
                obj1.GetComponent<tekitama2>().muki = (new Vector3(player.transform.position.x, player.transform.position.y + 5, player.transform.position.z) - transform.position).normalized * 0.3f;
                obj2.GetComponent<tekitama2>().muki = (new Vector3(player.transform.position.x, player.transform.position.y - 5, player.transform.position.z) - transform.position).normalized * 0.3f;
                obj3.GetComponent<tekitama2>().muki = ((player.transform.position - transform.position).normalized * 0.3f);
                tamadelta = 0;
            }
            if (tekidelta >= tekispan)
            {
                keika = 4;
                tekidelta = 0;
                return;
            }
        }
        else if (keika == 4)
        {
            // Leaves toward 10 above the camera centre with no end condition.
            transform.Translate((camera1.transform.position + new Vector3(5, 10, 10) - transform.position).normalized * 0.1f);
        }

    }
}
