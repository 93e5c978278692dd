using UnityEngine;

/// <summary>
/// Sets the player's checkpoint to this flag's position on touch.
/// </summary>
public class Flag2Controller : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Re-touching the flag sets the same position again and replays the effects.
            col.GetComponent<PlayerController>().CheckPos = this.transform.position;
            GetComponent<ParticleSystem>().Play();
            GetComponent<AudioSource>().Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
