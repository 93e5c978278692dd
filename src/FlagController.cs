using UnityEngine;

/// <summary>
/// Sets the player's checkpoint to this flag's position on touch and plays its effects.
/// </summary>
public class FlagController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        { 
            // The latest flag touched wins, even one behind an earlier flag.
            col.GetComponent<PlayerController>().CheckPos = this.transform.position;
            Debug.Log(col.GetComponent<PlayerController>().CheckPos);
            GetComponent<ParticleSystem>().Play();
            GetComponent<AudioSource>().Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
