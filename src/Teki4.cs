/*
 * Runs an enemy that a player touch sets moving through camera-relative waypoints, tracked in
 * keika. It first flies to a point below and right of the camera, then drifts upward while firing
 * eight-way bullet rings on a timer. After tekispan seconds it climbs off toward a point above the
 * camera. A second touch cannot restart it, because the start flag locks further triggers. When
 * zanki drops to 0, both the flag and the state machine are cleared, and the enemy returns to
 * where it was placed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Teki4 : MonoBehaviour
{
    [SerializeField]
    private float tamaspan;
    /// <summary>
    /// tamadelta is serialized, so its inspector value is a head start on the first volley. With
    /// tamaspan 1 and tamadelta 0.8, the first ring fires 0.2 seconds after firing begins.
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
    /// Set by the first player touch and cleared only by the zanki reset, so one life triggers the
    /// enemy once.
    /// </summary>
    private bool start;

    private GameObject player;
    private GameObject camera1;

    /// <summary>
    /// 1 waits, 2 approaches camera + (5, -3, 10), 3 fires, 4 leaves.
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
            // Every field the state machine reads is restored here, including start, so the
            // trigger can fire again after the player loses.
            keika = 1;
            tekidelta = 0;
            tamadelta = 0;
            start = false;
            transform.position = startPosition;
        }

        if (keika == 2)
        {
            transform.Translate(((camera1.transform.position + new Vector3(5, -3, 10)) - transform.position).normalized * 0.3f);
            // Steps are 0.3 per frame and the arrival window is 0.1, so the switch to firing
            // happens on the first frame the enemy lands within that distance.
            if (Vector3.Distance(camera1.transform.position + new Vector3(5, -3, 10), transform.position) < 0.1f)
            {
                keika = 3;
            }
        }
        else if (keika == 3)
        {
            // While firing it keeps moving 0.3 per frame toward camera + (7, 3, 10).
            transform.Translate(((camera1.transform.position + new Vector3(7, 3, 10)) - transform.position).normalized * 0.3f);
            tamadelta = tamadelta + Time.deltaTime;
            tekidelta = tekidelta + Time.deltaTime;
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
                // The ring covers eight directions 45 degrees apart. Normalizing makes the
                // diagonals the same length as the axes: (1, 1, 0) becomes about (0.212, 0.212,
                // 0), length 0.3. None of the shots aim at the player.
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
                // tekidelta is cleared on the way out, so a later reset and trigger begins a full
                // firing period.
                keika = 4;
                tekidelta = 0;
            }
        }
        else if (keika == 4)
        {
            transform.Translate(((camera1.transform.position + new Vector3(5, 10, 10)) - transform.position).normalized * 0.1f);
        }
    }
}
