/*
 * Runs a colour-keyed enemy that Tekihantei spawns and that is pinned at an offset from the main
 * camera set by itiX and itiY. While firing, it shoots opposite pairs of bullets whose direction
 * turns by one step each volley, sweeping from straight up through right to straight down. After
 * tekispan seconds it releases from the camera and drifts away. A matching player bullet or a
 * zanki of 0 destroys it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Teki6 : MonoBehaviour
{
    /// <summary>
    /// Selects which player bullet tag is lethal: "Tama" when true, "Tama2" when false.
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

    public float itiX;
    public float itiY;
    /// <summary>
    /// tamaX and tamaY are the unnormalized aim of the next pair. tamaR chooses whether x is rising
    /// (false) or falling (true) as tamaY steps down by 1.
    /// </summary>
    private float tamaX;
    private float tamaY = 6;
    private bool tamaR;

    private bool start;

    private GameObject player;
    private GameObject teki;
    private GameObject camera1;


    /// <summary>
    /// Firing starts immediately; there is no trigger wait.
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
            // Re-pinned each frame, so it holds its screen spot while the camera scrolls.
            transform.position = camera1.transform.position + new Vector3(itiX, itiY, 10);
            tamadelta = tamadelta + Time.deltaTime;
            tekidelta = tekidelta + Time.deltaTime;
            if (tamadelta >= tamaspan)
            {
                AudioSource.PlayClipAtPoint(shoot, transform.position);
                GameObject tamaclone = Instantiate(tama);
                tamaclone.transform.position = transform.position;
                // The second shot uses the negated vector, so each pair fires in opposite
                // directions from the enemy's position.
                tamaclone.GetComponent<tekitama2>().muki = new Vector3(tamaX,tamaY, 0).normalized * 0.3f;
                GameObject tamaclone_2 = Instantiate(tama);
                tamaclone_2.transform.position = transform.position;
                tamaclone_2.GetComponent<tekitama2>().muki = new Vector3(-tamaX, -tamaY, 0).normalized * 0.3f;
              

                tamadelta = 0;
                // Trace from (0, 6): volleys go (0,6), (1,5), ..., (6,0). Then tamaY <= 0 sets
                // tamaR, and volleys continue (5,-1), ..., (0,-6). At -6 the values reset to (0,
                // 6), but the step below runs in the same volley, so the next pair is (1,5). Each
                // later sweep is therefore 12 volleys.
                if(tamaY <= -6)
                {
                    tamaR = false;
                    tamaX = 0;
                    tamaY = 6;
                }else if(tamaY <= 0)
                {
                    tamaR = true;
                }

                if (tamaR == false)
                {
                    tamaX++;
                    tamaY--;

                }
                else
                {
                    tamaX--;
                    tamaY--;
                }
            }
            // tekidelta runs independently of the sweep, so the enemy can leave partway through a
            // turn.
            if (tekidelta >= tekispan)
            {
                keika = 4;
                tekidelta = 0;
            }
        }
        else if (keika == 4)
        {
            // Leaves at 0.1 per frame toward camera + (10, -10, 10) with no end check.
            transform.Translate(((camera1.transform.position + new Vector3(10, -10, 10)) - transform.position).normalized * 0.1f);
        }
    }
}
