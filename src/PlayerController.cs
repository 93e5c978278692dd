/*
 * Drives the platformer player from keyboard and mouse input: walking and facing, jumping away
 * from whichever way gravity points, returning to a saved position, and firing two kinds of shot.
 * Trigger callbacks track ground contact, carry the player on moving floors, and react to hits: a
 * Tama launches the player upward and a Tama2 inverts gravity, after which Update mirrors the
 * sprite to match. Each shot stores the facing in look just before spawning, and the shot
 * controllers read look from the object named Player in their Start. TamaUti gates firing and is
 * switched by Hantei1 and Hantei2.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public AudioClip clip1;
    public AudioClip clip2;
    public AudioClip clip3;
    public AudioClip clip4;
    public AudioClip clip5;
    /// <summary>
    /// Firing is allowed only while this is true; TamaKutiController, on a child object, calls
    /// Hantei1 while its trigger overlaps anything and Hantei2 when an overlap ends.
    /// </summary>
    public bool TamaUti = true;
    /// <summary>
    /// Last horizontal input, 1 after D and -1 after A; it picks the side a shot spawns on.
    /// </summary>
    public int key = 1;
    /// <summary>
    /// Copy of key taken at the moment of firing, read by the shots when they start.
    /// </summary>
    public int look;
    private float jumpForce = 12.5f;
    /// <summary>
    /// Units a second: 0.13 a frame at the 50 frames a second that FPS asks for.
    /// </summary>
    private float WalkSpeed = 6.5f;
    public bool onGround = true;
    private Rigidbody2D rigid2D;
    public GameObject TamaPrefab;
    public GameObject Tama2Prefab;
    /// <summary>
    /// Set by a Tama2 hit; while it is set, further Tama and Tama2 hits are ignored.
    /// </summary>
    bool Hitted;

    float span = 0.001f;
    /// <summary>
    /// Time since the Tama2 hit; reset when the lockout ends, so every lockout lasts span.
    /// </summary>
    float delta = 0;

    public Vector3 CheckPos;


    // Start is called before the first frame update
    void Start() {
        // The spawn position becomes the point that falls and the R key return to.
        CheckPos = this.transform.position;
        rigid2D = GetComponent<Rigidbody2D>();
    }

    public void Hantei1() {
        TamaUti = false;
    }

    public void Hantei2() {
        TamaUti = true;
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Floor") {
            onGround = true;
            // Reads the floor's parent, so a Floor collider is expected to sit under a parent
            // object; parenting to a MoveFloor parent makes the player move with it.
            if(other.transform.parent.gameObject.tag == "MoveFloor")
            {
                transform.parent = other.transform.parent;
                // Dividing by the parent's lossyScale cancels the inherited scale, e.g. a parent
                // scaled 2 gives a local scale of 0.5; the signs keep the facing and the flip.
                transform.localScale = new Vector3(
                Mathf.Sign(transform.localScale.x) / other.transform.parent.lossyScale.x,
                Mathf.Sign(transform.localScale.y) / other.transform.parent.lossyScale.y,
                1f / other.transform.parent.lossyScale.z);
            }
        }

        if (other.gameObject.tag == "Kabe") {
            // A wall overlap clears onGround, so touching only a wall gives no jump.
            onGround = false;
        }
    }

    void OnTriggerExit2D(Collider2D col) {
        if (col.gameObject.tag == "Floor") {
            onGround = false;
            // Leaving a floor also leaves a moving floor that the player rode.
            transform.parent = null;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Falling out of the level or touching magma returns the player to CheckPos; setting
        // gravityScale to 3 also undoes any inversion from a Tama2.
        if(col.gameObject.tag == "Naraku" || col.gameObject.tag == "Magma")
        {
            Debug.Log("Miss");
            rigid2D.gravityScale = 3;
            this.transform.position = CheckPos;
        }

        if(col.gameObject.tag == "Tama" && Hitted == false)
        {
            AudioSource.PlayClipAtPoint(clip3, transform.position);
            Debug.Log("Hit");
            Destroy(col.gameObject);
            // Replaces the whole velocity, so the launch is 20 units a second along transform.up
            // however fast the player was falling; transform.up follows rotation, not the flipped
            // y scale.
            rigid2D.velocity = transform.up * 20f;
        }

        if(col.gameObject.tag == "Tama2" && Hitted == false)
        {
            AudioSource.PlayClipAtPoint(clip4, transform.position);
            Debug.Log("Hit");
            Hitted = true;
            Destroy(col.gameObject);
            // Flips gravity, 3 becoming -3 and back, so the player falls toward the ceiling until
            // another Tama2 or a fall resets it.
            rigid2D.gravityScale *= -1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Mirrors the sprite vertically to match gravity: negative scale y while gravity is
        // inverted, positive otherwise; a gravityScale of exactly 0 leaves the scale as it was.
        if (rigid2D.gravityScale < 0)
        {
            Vector3 scale = transform.localScale;
            scale.y = -Mathf.Abs(scale.y);
            transform.localScale = scale;
        }
        if (rigid2D.gravityScale > 0)
        {
            Vector3 scale = transform.localScale;
            scale.y = Mathf.Abs(scale.y);
            transform.localScale = scale;
        }


        if(Hitted == true)
        {
            delta += Time.deltaTime;
            // With span 0.001 the lockout clears on the first later frame whose accumulated time
            // passes it, so it usually lasts a single frame.
            if(delta > span)
            {
                Hitted = false;
                delta = 0;
            }
        }

        // Jumps set velocity outright rather than adding to it, pointing away from gravity: with
        // gravityScale -3 the velocity is transform.up times -12.5.
        if (Input.GetKeyDown(KeyCode.Space) && onGround)
        {
            AudioSource.PlayClipAtPoint(clip5, transform.position);
            if (rigid2D.gravityScale < 0)
            {
                rigid2D.velocity = (transform.up * -1) * jumpForce;
            }
            else
            {
                rigid2D.velocity = (transform.up * 1) * jumpForce;
            }
        }

        // Held R puts the player back at CheckPos on every frame it is down; velocity is left
        // unchanged.
        if (Input.GetKey(KeyCode.R))
        {
            this.transform.position = CheckPos;
        }

        

        // D and A are checked separately, so holding both moves right then left for no net motion,
        // and the A block runs last, leaving key -1 and the sprite facing left. Facing is the sign
        // of scale x, kept apart from its size with Mathf.Abs.
        if (Input.GetKey(KeyCode.D))
        {
            key = 1;
            if(Input.GetKey(KeyCode.LeftShift))
            {
                // As to the left, Shift gives 1.5 × WalkSpeed and no Shift gives 1 × WalkSpeed.
                transform.Translate(1.5f * WalkSpeed * Time.deltaTime, 0, 0);
                Vector3 scale = transform.localScale;
                scale.x = Mathf.Abs(scale.x);
                transform.localScale = scale;
            }
            else
            {
                transform.Translate(WalkSpeed * Time.deltaTime, 0, 0);
                Vector3 scale = transform.localScale;
                scale.x = Mathf.Abs(scale.x);
                transform.localScale = scale;
            }
        }
        if(Input.GetKey(KeyCode.A))
        {
            key = -1;
            if (Input.GetKey(KeyCode.LeftShift))
            {
                transform.Translate(-1.5f * WalkSpeed * Time.deltaTime, 0, 0);
                Vector3 scale = transform.localScale;
                scale.x = -Mathf.Abs(scale.x);
                transform.localScale = scale;
            }
            else
            {
                transform.Translate(-1 * WalkSpeed * Time.deltaTime, 0, 0);
                Vector3 scale = transform.localScale;
                scale.x = -Mathf.Abs(scale.x);
                transform.localScale = scale;
            }
        }
        
        // Left click spawns a Tama one unit to the facing side of the player; right click does the
        // same with a Tama2. Both are blocked while TamaUti is false.
        if (Input.GetMouseButtonDown(0))
        {
            if (TamaUti == true)
            {
                AudioSource.PlayClipAtPoint(clip1, transform.position);
                look = key;
                GameObject Tama = Instantiate(TamaPrefab);
                Tama.transform.position = new Vector3(key * 1 + transform.position.x, transform.position.y, 0);
            }
        }

        if (Input.GetMouseButtonDown(1))
        {
            if (TamaUti == true)
            {
                AudioSource.PlayClipAtPoint(clip2, transform.position);
                look = key;
                GameObject Tama2 = Instantiate(Tama2Prefab);
                Tama2.transform.position = new Vector3(key * 1 + transform.position.x, transform.position.y, 0);
            }
        }
    }
}
