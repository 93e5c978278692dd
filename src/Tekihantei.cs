/*
 * Spawns one enemy prefab at a camera-relative offset (X, Y) the first time the player enters this
 * trigger, and allows another spawn only after zanki reaches 0.
 */
using UnityEngine;

public class Tekihantei : MonoBehaviour
{
    [SerializeField]
    private GameObject teki;

    [SerializeField]
    private float X;
    [SerializeField]
    private float Y;

    private GameObject camera1;
    private GameObject player;

    private bool go;


    void Start()
    {
        camera1 = GameObject.FindGameObjectWithTag("MainCamera");
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player" && go == false)
        {
            GameObject tekiclone = Instantiate(teki, camera1.transform.position + new Vector3(X, Y, 10), Quaternion.identity);

            // The prefab's name picks which script gets the offset, so Teki5 or Teki6 will hold
            // the same camera-relative spot. Other prefabs get nothing here.
            if (teki.name == "teki5" || teki.name == "teki5_2")
            {
                tekiclone.GetComponent<Teki5>().itiX = X;
                tekiclone.GetComponent<Teki5>().itiY = Y;
            }
            else if (teki.name == "teki6" || teki.name == "teki6_2")
            {
                tekiclone.GetComponent<Teki6>().itiX = X;
                tekiclone.GetComponent<Teki6>().itiY = Y;
            }

            go = true;
        }
    }

    void Update()
    {
        if (player.GetComponent<PlayerShooting>().zanki == 0)
        {
            // Clearing go re-arms the spawner for the next life.
            go = false;
        }
    }
}
