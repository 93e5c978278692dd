/*
 * Drives a minigame player: the keyboard jumps and turns it, the mouse buttons fire two kinds of
 * bullet, and trigger contacts handle grounding, moving floors, hazards and bullet hits. onGround
 * is set by the trigger callbacks and gates the jump in Update. The sign of gravityScale, flipped
 * by a "Tama2" hit, decides the jump direction and the sprite's y-flip. key, set by A or D,
 * decides the side where shots spawn. Hitted briefly blocks further bullet hits after a "Tama2"
 * hit.
 */
using UnityEngine;

public class player_minigame : MonoBehaviour
{
    public AudioClip clip1;
    public AudioClip clip2;
    public AudioClip clip3;
    public AudioClip clip4;
    public AudioClip clip5;
    /// <summary>
    /// Gates both mouse shots: Hantei1 clears it and Hantei2 sets it.
    /// </summary>
    public bool TamaUti = true;
    /// <summary>
    /// Facing direction, 1 for right and -1 for left. It is also the x offset for spawned shots.
    /// </summary>
    public int key = 1;
    public int look;
    Rigidbody2D rigid2D;
    float jumpForce = 12.5f;
    float WalkSpeed = 0.13f;
    public bool onGround = true;
    public GameObject TamaPrefab;//Instantiateをして発射
    public GameObject Tama2Prefab;
    /// <summary>
    /// Set only by a "Tama2" hit. While true, both bullet checks are skipped until Update has
    /// counted more than span seconds.
    /// </summary>
    bool Hitted;
    float span = 0.01f;
    float delta;
    void Start()
    {
        rigid2D = GetComponent<Rigidbody2D>();

    }
    public void Hantei1()
    {
        TamaUti = false;
    }
    public void Hantei2()
    {
        TamaUti = true;

    }
    void OnTriggerStay2D(Collider2D other)
    {

        if (other.gameObject.tag == "Floor")
        {
            onGround = true;
            // The player rides a moving floor by becoming its child. Local scale is the inverse of
            // the floor's world scale, so the player keeps world scale near 1. For example, a
            // floor at (2, 0.5, 1) gives (0.5, 2, 1); the signs keep the facing and the flip.
            if(other.transform.parent.gameObject.tag== "MoveFloor")
            {
                transform.parent = other.transform.parent;
                transform.localScale = new Vector3(Mathf.Sign(transform.localScale.x) / other.transform.parent.lossyScale.x, Mathf.Sign(transform.localScale.y) / other.transform.parent.lossyScale.y, 1 / other.transform.parent.lossyScale.z);
            }

        }
        // Touching a "Kabe" object clears onGround, so the player cannot jump while in contact
        // with it.
        if (other.gameObject.tag == "Kabe")
        {
            onGround = false;

        }
    }
    /// <summary>
    /// Leaving a floor also unparents the player from a moving floor.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Floor")
        {
            onGround = false;
            transform.parent = null;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Both hazards set gravity to a fixed 3. This also undoes an inverted gravity left by a
        // "Tama2" hit, so the sprite turns upright again.
        if (col.gameObject.tag == "Naraku"|| col.gameObject.tag == "Magma")
        {
            Debug.Log("Miss");
            rigid2D.gravityScale = 3;
        }
        if (col.gameObject.tag == "Tama"&&!Hitted)
        {
            AudioSource.PlayClipAtPoint(clip3, transform.position);
            Debug.Log("Hit");
            Destroy(col.gameObject);
            // This replaces the whole velocity, dropping any sideways motion, and launches along
            // transform.up at speed 20.
            rigid2D.velocity = transform.up * 20;
        }

        if (col.gameObject.tag == "Tama2"&&!Hitted)
        {
            AudioSource.PlayClipAtPoint(clip4, transform.position);
            Debug.Log("Hit");
            Hitted = true;
            Destroy(col.gameObject);
            // Negating the scale flips gravity, for example 3 to -3. Update then flips the sprite
            // and reverses the jump direction.
            rigid2D.gravityScale *= -1;
        }
    }

    void Update()
    {
        // Sprite y-scale follows the sign of gravity, keeping its size. At zero it keeps its last value.
        if (rigid2D.gravityScale < 0)//重力が逆になった時に反転させたい
        {
            var scaleUpDown = transform.localScale;
            scaleUpDown.y = -Mathf.Abs(scaleUpDown.y);
            transform.localScale = scaleUpDown;
        }
        if(rigid2D.gravityScale > 0)
        {
            var scaleUpDown = transform.localScale;
            scaleUpDown.y = Mathf.Abs(scaleUpDown.y);
            transform.localScale = scaleUpDown;
        }
        if (Hitted)
        {
            // For example, with span 0.01 and a frame time of 0.0167 s, the first Update after the
            // hit clears Hitted.
            delta += Time.deltaTime;
            if (delta > span)
            {
                Hitted = false;
                delta = 0;
            }
        }
        // The jump sets the whole velocity. Under inverted gravity it goes along -transform.up, so
        // it still leads away from the floor.
        if (Input.GetKeyDown(KeyCode.Space) && onGround == true)
        {
            AudioSource.PlayClipAtPoint(clip5, transform.position);
            if (rigid2D.gravityScale < 0)
            {
                rigid2D.velocity = transform.up * -1 * jumpForce;//反転
            }
            else
            {
                rigid2D.velocity = transform.up * 1 * jumpForce;
            }
        }

        // If A and D are both held, the A branch runs second, so the player ends up facing left
        // with key -1.
        if (Input.GetKey(KeyCode.D))
        {
            key = 1;
            if (Input.GetKey(KeyCode.RightShift))
            {
                var scaleLeftRight = transform.localScale;
                scaleLeftRight.x = Mathf.Abs(scaleLeftRight.x);
                transform.localScale = scaleLeftRight;
            }
            else
            {
                var scaleLeftRight = transform.localScale;
                scaleLeftRight.x = Mathf.Abs(scaleLeftRight.x);
                transform.localScale = scaleLeftRight;

            }
        }
        // Only the sign of the x scale changes, so a scale set for a moving floor keeps its size.
        if (Input.GetKey(KeyCode.A))
        {
            key = -1;
            if (Input.GetKey(KeyCode.RightShift))
            {
                var scaleLeftRight = transform.localScale;
                scaleLeftRight.x = -Mathf.Abs(scaleLeftRight.x);
                transform.localScale = scaleLeftRight;
            }
            else
            {
                var scaleLeftRight = transform.localScale;
                scaleLeftRight.x = -Mathf.Abs(scaleLeftRight.x);
                transform.localScale = scaleLeftRight;

            }
        }

        if (Input.GetMouseButtonDown(0) && TamaUti == true)
        {
                Debug.Log("Key" + key);
				AudioSource.PlayClipAtPoint(clip1, transform.position);

				// look keeps the direction that was in effect at the last shot.
				look = key;
            GameObject newTama = Instantiate(TamaPrefab);
            // Shots spawn one unit to the facing side, at the player's height and z 0. For
            // example, a player at x 3 facing left spawns the shot at x 2.
            newTama.transform.position = new Vector3(key * 1f + transform.position.x, transform.position.y, 0);
            Debug.Log("look" + look);
        }
        if (Input.GetMouseButtonDown(1) && TamaUti == true)
        {
				AudioSource.PlayClipAtPoint(clip2, transform.position);

				// Same spawn rule as the left-click shot, but with the "Tama2" prefab, whose hit
				// flips gravity.
				look = key;
			GameObject newTama = Instantiate(Tama2Prefab);
            newTama.transform.position = new Vector3(key * 1f + transform.position.x, transform.position.y, 0);

        }
    }
}
