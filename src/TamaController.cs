/*
 * Moves a shot horizontally 0.2 units a frame toward the player's facing at fire time, reversing
 * at each wall; it is destroyed on the second wall, after 10 s, or after 0.2 s overlapping a
 * collider that is not a shot, flag, floor or wall.
 */
using UnityEngine;

public class TamaController : MonoBehaviour
{
    private GameObject player;
    private int Nkey;
    private int Nlook;
    int reflextion = 1;
    int reflextionKazu = 0;
    float delta = 0;
    float span = 10f;
    float delta2 = 0;
    float span2 = 0.2f;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        // Nlook is fixed at spawn from PlayerController.look, 1 or -1; multiplied by reflextion it
        // gives the sign of each step.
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
        // Flags, floors and walls are excluded, so grazing terrain does not end the shot; other
        // overlaps sum into delta2, which is never set back.
        if(other.gameObject.tag != "Tama" && other.gameObject.tag != "Tama2" && other.gameObject.tag != "Flag" && other.gameObject.tag != "Floor" && other.gameObject.tag != "Kabe")
        {
            delta2 += Time.deltaTime;
            if(delta2 > span2)
            {
                Destroy(this.gameObject);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        delta += Time.deltaTime;
        if(delta > span)
        {
            Destroy(this.gameObject);
        }

        if(reflextionKazu == 2)
        {
            Destroy(this.gameObject);
        }
       
        transform.Translate(Nlook * reflextion * 0.2f, 0, 0);
    
    }
}
