/*
 * Moves a shot horizontally 0.2 units a frame in the direction the player faced when firing,
 * turning back at each wall; it is destroyed on the second wall, after 10 s, or after 0.1 s of
 * contact with anything other than another shot.
 */
using UnityEngine;

public class Tama2Controller : MonoBehaviour
{
    private GameObject player;
    private int Nkey;
    private int Nlook;
    int reflextion = 1;
    int reflextionKazu = 0;
    float delta = 0;
    float span = 10f;
    float delta2 = 0;
    float span2 = 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        Nlook = player.GetComponent<PlayerController>().look;
        GetComponent<ParticleSystem>().Play();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Kabe") {
            reflextion *= -1;
            reflextionKazu++;
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag != "Tama" && other.gameObject.tag != "Tama2")
        {
            // delta2 is never set back and sums every overlap with such colliders, walls and
            // floors included, so brief touches add up toward 0.1 s.
            delta2 += Time.deltaTime;
            if (delta2 > span2)
            {
                Destroy(this.gameObject);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        delta += Time.deltaTime;
        if (delta > span)
        {
            Destroy(this.gameObject);
        }

        if (reflextionKazu == 2)
        {
            Destroy(this.gameObject);
        }
        transform.Translate(Nlook * reflextion * 0.2f, 0, 0);
    }
}
