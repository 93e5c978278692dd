/*
 * Drives one enemy through a per-frame state machine held in keika. It waits at its placed
 * position until the player enters its trigger, then flies to a point fixed relative to the main
 * camera. It then drifts toward a second camera-relative point while firing three-bullet volleys
 * at the player, and after tekispan seconds heads toward a third point. When PlayerShooting.zanki
 * reaches 0, everything rewinds so the enemy can run again on the next life.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Teki2_2 : MonoBehaviour
{
    [SerializeField]
    private float tamaspan;
    [SerializeField]
    private float tamadelta;
    [SerializeField]
    private float tekispan;
    private float tekidelta;
    [SerializeField]
    private GameObject tama;

    [SerializeField]
    private AudioClip shoot; //射撃SE

    private GameObject player;
    private GameObject camera1;

    /// <summary>
    /// State code: 1 waits for the trigger, 2 approaches, 3 fires and 4 leaves.
    /// </summary>
    private int keika = 1;

    private Vector3 startPosition;

    void Start()
    {
        keika = 1;
        startPosition = transform.position;
        player = GameObject.FindGameObjectWithTag("Player");
        camera1 = GameObject.FindGameObjectWithTag("MainCamera");
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Only a waiting enemy starts, so touches during later states change nothing.
        if (col.tag == "Player" && keika == 1)
        {
            keika = 2;
        }
    }
    void Update()
    {

        // This runs on every frame that zanki stays 0, which holds the enemy at startPosition with
        // both timers cleared.
        if (player.GetComponent<PlayerShooting>().zanki == 0)
        {
            keika = 1;
            tekidelta = 0;
            tamadelta = 0;
            transform.position = startPosition;
        }

        if (keika == 2)
        {
            // Each frame it moves 0.3 units toward camera + (5, 3, 10). Because the target follows
            // the camera, arrival is judged against where the camera is now.
            transform.Translate(((camera1.transform.position + new Vector3(5, 3, 10)) - transform.position).normalized * 0.3f);
            if (Vector3.Distance(camera1.transform.position + new Vector3(5, 3, 10), transform.position) < 0.1f)
            {
                keika = 3;
            }
        }
        else if (keika == 3)
        {
            transform.Translate(((camera1.transform.position + new Vector3(7, -3, 10)) - transform.position).normalized * 0.3f);
            // Both timers grow by frame time. When a volley fires, tamadelta is reset to 0 and any
            // leftover is dropped. With tamaspan 0.5 and tekispan 3, about six volleys fire before
            // leaving.
            tamadelta = tamadelta + Time.deltaTime;
            tekidelta = tekidelta + Time.deltaTime;
            if (tamadelta >= tamaspan)
            {
                AudioSource.PlayClipAtPoint(shoot, transform.position);
                GameObject tamaclone = Instantiate(tama);
                GameObject tamaclone_2 = Instantiate(tama);
                GameObject tamaclone_3 = Instantiate(tama);
                tamaclone.transform.position = transform.position;
                tamaclone_2.transform.position = transform.position;
                tamaclone_3.transform.position = transform.position;
                // The three shots aim 5 units above the player, 5 below, and straight at the
                // player. Each aim is a direction scaled to length 0.3 and stored in the clone's
                // tekitama2.muki.
                tamaclone.GetComponent<tekitama2>().muki = ((player.transform.position + new Vector3(0, 5, 0)) - transform.position).normalized * 0.3f;
                tamaclone_2.GetComponent<tekitama2>().muki = ((player.transform.position + new Vector3(0, -5, 0)) - transform.position).normalized * 0.3f;
                tamaclone_3.GetComponent<tekitama2>().muki = ((player.transform.position) - transform.position).normalized * 0.3f;
                tamadelta = 0;
            }
            if (tekidelta >= tekispan)
            {
                keika = 4;
                tekidelta = 0;
            }
        }
        else if (keika == 4)
        {
            // The exit has no end test: the enemy keeps stepping 0.1 per frame toward the moving
            // point until a reset.
            transform.Translate(((camera1.transform.position + new Vector3(5, -10, 10)) - transform.position).normalized * 0.1f);
        }
    }
}
