/*
 * Runs a colour-keyed enemy that Tekihantei spawns and that stays at a fixed offset from the main
 * camera given by itiX and itiY. Every tamaspan seconds it shoots a pair of bullets that bracket
 * the player. After tekispan seconds it drifts away toward a point below and right of the camera.
 * Only the player bullet tag matching its red setting destroys it. It is also destroyed as soon as
 * zanki reaches 0, rather than being reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Teki5 : MonoBehaviour
{
    /// <summary>
    /// true means only "Tama" hits destroy this enemy; false means only "Tama2" hits do.
    /// </summary>
    [SerializeField]
    private bool red = true;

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

    /// <summary>
    /// Written by Tekihantei right after instantiation. They give the offset from the camera at
    /// which the enemy is held while firing.
    /// </summary>
    public float itiX;
    public float itiY;

    private bool start;

    private GameObject player;
    private GameObject teki;
    private GameObject camera1;
  

    /// <summary>
    /// Firing begins straight away in state 3, with no trigger wait.
    /// </summary>
    private int keika = 3;

    private Vector3 startPosition;

    
    void Start()
    {
        keika = 3;
        startPosition = transform.position;
        player = GameObject.FindGameObjectWithTag("Player");
        camera1 = GameObject.FindGameObjectWithTag("MainCamera");
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Tama" && red == true)
        {
            // The tag must match the colour: a red enemy ignores "Tama2" and a non-red one ignores
            // "Tama".
            Destroy(gameObject);
        }
        if (col.tag == "Tama2" && red == false)
        {
            Destroy(gameObject);
        }
    }
    void Update()
    {

        if (player.GetComponent<PlayerShooting>().zanki == 0)
        {
            // Destroy is deferred to the end of the frame, so the rest of this Update still runs
            // once.
            Destroy(gameObject);
        }

        if (keika == 2)
        {
            transform.Translate(((camera1.transform.position + new Vector3(5, 0, 10)) - transform.position).normalized * 0.1f);
            if (Vector3.Distance(camera1.transform.position + new Vector3(5, 0, 10), transform.position) > 0.1f)
            {
                keika = 3;
            }
        }
        else if (keika == 3)
        {
            // Snapping to the camera every frame keeps the enemy at the same screen position while
            // the camera scrolls.
            transform.position = camera1.transform.position + new Vector3(itiX, itiY, 10);
            tamadelta = tamadelta + Time.deltaTime;
            tekidelta = tekidelta + Time.deltaTime;
            if (tamadelta >= tamaspan)
            {
                AudioSource.PlayClipAtPoint(shoot, transform.position);
                GameObject tamaclone = Instantiate(tama);
                // The shots spawn 10 units right of the enemy, 5 above and 5 below. Their aim is
                // measured from the enemy, though, toward points 5 below and 5 above the player,
                // so the two paths cross.
                tamaclone.transform.position = transform.position + new Vector3(10, 5, 0);
                tamaclone.GetComponent<tekitama2>().muki = ((player.transform.position + new Vector3(0, -5, 0)) - transform.position).normalized * 0.3f;
                GameObject tamaclone_2 = Instantiate(tama);
                tamaclone_2.transform.position = transform.position+ new Vector3(10, -5, 0);
                tamaclone_2.GetComponent<tekitama2>().muki = ((player.transform.position + new Vector3(0,5, 0)) - transform.position).normalized * 0.3f;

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
            // Once it stops firing, the camera pin is dropped and it moves 0.1 per frame toward
            // camera + (10, -10, 10) indefinitely.
            transform.Translate(((camera1.transform.position + new Vector3(10, -10, 10)) - transform.position).normalized * 0.1f);
        }
    }
}
