/*
 * Runs an enemy that waits for the player to touch its trigger, then follows camera-relative
 * waypoints stored as keika states. It reaches a point below and right of the camera and slides
 * horizontally while firing eight-way rings. After tekispan seconds it sinks toward a point below
 * the camera. The start flag allows one trigger per life. A zanki of 0 clears that flag, both
 * timers and the state, and puts the enemy back at its placed position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Teki4_2 : MonoBehaviour
{
    [SerializeField]
    private float tamaspan;
    /// <summary>
    /// This starts at its inspector value and is reset to 0 after each volley or reset. A nonzero
    /// setting only shortens the first wait.
    /// </summary>
    [SerializeField]
    private float tamadelta;
    [SerializeField]
    private float tekispan;
    private float tekidelta;

    [SerializeField]
    private GameObject tama;

    [SerializeField]
    private AudioClip shoot; //射撃SE

    /// <summary>
    /// Guards the trigger so only the first player touch per life launches the enemy.
    /// </summary>
    private bool start;

    private GameObject player;
    private GameObject camera1;

    /// <summary>
    /// States: 1 idle, 2 approach, 3 fire while drifting, 4 leave.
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
        if (col.tag == "Player" && start == false)
        {
            keika = 2;
            start = true;
        }
    }
    void Update()
    {

        if (player.GetComponent<PlayerShooting>().zanki == 0)
        {
            // While zanki is 0 this runs every frame, pinning the enemy at startPosition.
            keika = 1;
            tekidelta = 0;
            tamadelta = 0;
            start = false;
            transform.position = startPosition;
        }

        if (keika == 2)
        {
            transform.Translate(((camera1.transform.position + new Vector3(5, -3, 10)) - transform.position).normalized * 0.3f);
            // The same point used as the approach target decides arrival, within 0.1 units.
            if (Vector3.Distance(camera1.transform.position + new Vector3(5, -3, 10), transform.position) < 0.1f)
            {
                keika = 3;
            }
        }
        else if (keika == 3)
        {
            // The drift target shares its y offset of -3 with the arrival point, so during firing
            // the enemy moves only sideways, to camera x + 7.
            transform.Translate(((camera1.transform.position + new Vector3(7, -3, 10)) - transform.position).normalized * 0.3f);
            tamadelta = tamadelta + Time.deltaTime;
            tekidelta = tekidelta + Time.deltaTime;
            // Fires when the accumulated time reaches tamaspan. For example, with tamaspan 0.4 and
            // a steady 0.1-second frame, a ring fires every fourth frame.
            if (tamadelta >= tamaspan)
            {
                AudioSource.PlayClipAtPoint(shoot, transform.position);
                GameObject tamaclone = Instantiate(tama);
                GameObject tamaclone_2 = Instantiate(tama);
                GameObject tamaclone_3 = Instantiate(tama);
                GameObject tamaclone_4 = Instantiate(tama);
                GameObject tamaclone_5 = Instantiate(tama);
                GameObject tamaclone_6 = Instantiate(tama);
                GameObject tamaclone_7 = Instantiate(tama);
                GameObject tamaclone_8 = Instantiate(tama);
                tamaclone.transform.position = transform.position;
                tamaclone_2.transform.position = transform.position;
                tamaclone_3.transform.position = transform.position;
                tamaclone_4.transform.position = transform.position;
                tamaclone_5.transform.position = transform.position;
                tamaclone_6.transform.position = transform.position;
                tamaclone_7.transform.position = transform.position;
                tamaclone_8.transform.position = transform.position;
                // Eight copies spawn at the enemy's position with directions at 45-degree steps,
                // starting at +x and turning counterclockwise. Each is normalized then scaled, so
                // the diagonals also have length 0.3.
                tamaclone.GetComponent<tekitama2>().muki = new Vector3(1, 0, 0).normalized * 0.3f;
                tamaclone_2.GetComponent<tekitama2>().muki = new Vector3(1, 1, 0).normalized * 0.3f;
                tamaclone_3.GetComponent<tekitama2>().muki = new Vector3(0, 1, 0).normalized * 0.3f;
                tamaclone_4.GetComponent<tekitama2>().muki = new Vector3(-1, 1, 0).normalized * 0.3f;
                tamaclone_5.GetComponent<tekitama2>().muki = new Vector3(-1, 0, 0).normalized * 0.3f;
                tamaclone_6.GetComponent<tekitama2>().muki = new Vector3(-1, -1, 0).normalized * 0.3f;
                tamaclone_7.GetComponent<tekitama2>().muki = new Vector3(0, -1, 0).normalized * 0.3f;
                tamaclone_8.GetComponent<tekitama2>().muki = new Vector3(1, -1, 0).normalized * 0.3f;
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
            // Leaving moves 0.1 per frame toward camera + (5, -10, 10) with no stop condition.
            transform.Translate(((camera1.transform.position + new Vector3(5, -10, 10)) - transform.position).normalized * 0.1f);
        }
    }
}
