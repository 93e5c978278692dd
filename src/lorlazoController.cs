/*
 * Gives another body the player's reactions to shots: a Tama is destroyed and launches it at 20
 * units a second along transform.up, and a Tama2 is destroyed and inverts its gravityScale.
 * Hitted, set by a Tama2, makes both ignored until delta passes span.
 */
using UnityEngine;

public class lorlazoController : MonoBehaviour
{
    public AudioClip clip1;
    public AudioClip clip2;
    private Rigidbody2D rigid2D;
    bool Hitted;
    float span = 0.01f;
    float delta = 0;

    // Start is called before the first frame update
    void Start()
    {
        rigid2D = GetComponent<Rigidbody2D>();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Tama" && Hitted == false)
        {
            AudioSource.PlayClipAtPoint(clip1, transform.position);
            Destroy(col.gameObject);
            // Replaces velocity rather than adding to it, so the launch speed does not depend on
            // earlier motion.
            rigid2D.velocity = transform.up * 20f;
        }

        if (col.gameObject.tag == "Tama2" && Hitted == false)
        {
            AudioSource.PlayClipAtPoint(clip2, transform.position);
            Hitted = true;
            Destroy(col.gameObject);
            rigid2D.gravityScale *= -1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Hitted == true)
        {
            delta += Time.deltaTime;
            if (delta > span)
            {
                Hitted = false;
            }
        }
    }
}
