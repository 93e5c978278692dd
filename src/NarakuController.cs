using UnityEngine;

/// <summary>
/// On contact with the player, plays a sound and knocks the player along this object's up
/// direction.
/// </summary>
public class NarakuController : MonoBehaviour
{
    public AudioClip clip1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
                // The sound plays at the player's checkpoint position, not at the contact point.
                AudioSource.PlayClipAtPoint(clip1,other.gameObject.GetComponent<PlayerController>().CheckPos);
            Debug.Log("Miss!");
            // Impulse of 10 along transform.up; this object's rotation sets the direction.
            other.gameObject.GetComponent<Rigidbody2D>().AddForce(transform.up * 10, ForceMode2D.Impulse);
        }
    }
}
