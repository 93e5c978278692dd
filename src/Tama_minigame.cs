/*
 * Player shot in the minigame. It moves horizontally by 0.2 times player_minigame.look per frame
 * and reverses on each Kabe contact. It is destroyed after 10 seconds, on the second wall hit, or
 * once it has overlapped any object outside the excluded tags for over 0.2 seconds.
 */
using UnityEngine;

public class Tama_minigame : MonoBehaviour
{
    GameObject player;
    int Nkey;
    int Nlook;
    int reflextion = 1;
    int reflextionKazu;
    float delta;
    float span = 10;
    float delta2 = 0;
    float span2 = 0.2f;

    // Start is called before the first frame update
    void Awake()
    {
        // Awake runs during Instantiate, so the player's facing is captured the moment the shot
        // spawns.
        player = GameObject.Find("Player");
        Nlook = player.GetComponent<player_minigame>().look;
        Debug.Log(Nlook);
        GetComponent<ParticleSystem>().Play();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        
        if (other.gameObject.tag == "Kabe")
        {
            reflextion *= -1;
            reflextionKazu++;
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag != "Tama" && other.gameObject.tag != "Tama2" && other.gameObject.tag != "Flag" && other.gameObject.tag != "Floor" && other.gameObject.tag != "Kabe")
        {
            // delta2 is never reset, so overlap time adds up across separate objects and contacts.
            delta2 += Time.deltaTime;
            if (delta2 >span2)
            {
                Destroy(gameObject);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        delta += Time.deltaTime;
        if (delta > span)
        {
                Destroy(gameObject);
        }
        if (reflextionKazu == 2)
        {
            Destroy(gameObject);
        }
        transform.Translate(Nlook*reflextion*0.2f, 0f, 0f);
    }
}
