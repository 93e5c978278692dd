using UnityEngine;

/// <summary>
/// On contact with the player, plays a sound and knocks the player along this object's up
/// direction.
/// </summary>
public class MagmaController : MonoBehaviour
{
    public AudioClip clip1;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player") 
            {
                 // The sound plays at the player's checkpoint position, not at the contact point.
                 AudioSource.PlayClipAtPoint(clip1, col.gameObject.GetComponent<PlayerController>().CheckPos);
                // Impulse of 10 along transform.up, so rotating the object changes the knock
                // direction.
                col.gameObject.GetComponent<Rigidbody2D>().AddForce(transform.up * 10, ForceMode2D.Impulse);
            }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
