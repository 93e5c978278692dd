/*
 * Runs the shooter-mode player as an offset, playerPos, from the camera rather than as a free
 * body: each frame the position is rebuilt from the camera, then input moves the offset within
 * screen bounds. Hits from enemy shots, magma or walls cost a life and start a blinking period of
 * invulnerability; flags save a checkpoint and refill lives. When lives reach zero, a two-second
 * death pause plays its effect once, then lives refill and the camera jumps back to the
 * checkpoint. Enemy scripts read zanki to reset themselves during that pause.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class PlayerShooting : MonoBehaviour
{
    [SerializeField]
    GameObject LifeText;
    [SerializeField]
    GameObject Camera;
    Vector3 CheckPos;
    [SerializeField]
    GameObject tama1;
    [SerializeField]
    GameObject tama2;
    [SerializeField]
    AudioClip shoot1;
    [SerializeField]
    AudioClip shoot2;
    [SerializeField]
    AudioClip hidan;
    [SerializeField]
    AudioClip flag;
    [SerializeField]
    AudioClip sini;
    /// <summary>
    /// Offset from the camera; the player starts and respawns two units left of the camera's
    /// centre.
    /// </summary>
    Vector3 playerPos = new Vector3(-2, 0, 0);
    /// <summary>
    /// Makes the death effect and sound play once per death.
    /// </summary>
    bool sinisumi;
    float span = 2f;
    float delta;
    bool Muteki;
    [SerializeField]
    float MutekiSpan;
    float MutekiDelta;
    [SerializeField]
    public int zanki;

    // Start is called before the first frame update
    void Start()
    {
        Muteki = false;
        // Overrides any value set in the inspector, so each run starts with 3 lives.
        zanki = 3;
        // CheckPos stores a camera position, not a player position; respawn moves the camera
        // there.
        CheckPos = Camera.transform.position;
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "tekitama" || col.tag == "Magma" || col.tag == "Kabe")
        {
            if (Muteki == false)
            {
                AudioSource.PlayClipAtPoint(hidan, transform.position);
                // Three loops of a 0.5 s fade to half opacity and 0.5 s back give three seconds of
                // blinking.
                DOTween.Sequence()
                    .Append(GetComponent<SpriteRenderer>().DOFade(endValue: 0.5f, duration: 0.5f))
                    .Append(GetComponent<SpriteRenderer>().DOFade(endValue: 1f, duration: 0.5f))
                    .SetLoops(loops: 3, loopType: LoopType.Restart);
                Muteki = true;
                zanki--;
            }
        }

        if (col.tag == "Flag")
        {
            zanki = 3;
            // A flag at (40, 2, 0) gives CheckPos (40, 0, -10), placing the respawned camera level
            // with y 0.
            CheckPos = col.transform.position + new Vector3(0, 0, -10);
            CheckPos.y = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        LifeText.GetComponent<Text>().text = "ライフ　" + zanki.ToString();



        // Adding (0, 0, 10) to the camera position sets the player's depth; the offset used is
        // from before this frame's input, so movement shows one frame later.
        transform.position = Camera.transform.position + playerPos + new Vector3(0, 0, 10);
        // Left Shift slows movement from 8 to 5 units a second on either axis.
        if(Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.LeftShift))
        {
            playerPos.x -= 5 * Time.deltaTime;
        }
        else if(Input.GetKey(KeyCode.A))
        {
            playerPos.x -= 8 * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.LeftShift))
        {
            playerPos.x += 5 * Time.deltaTime;
        }
        else if(Input.GetKey(KeyCode.D))
        {
            playerPos.x += 8 * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.LeftShift))
        {
            playerPos.y -= 5 * Time.deltaTime;
        }
        else if (Input.GetKey(KeyCode.S))
        {
            playerPos.y -= 8 * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.LeftShift))
        {
            playerPos.y += 5 * Time.deltaTime;
        }
        else if (Input.GetKey(KeyCode.W))
        {
            playerPos.y += 8 * Time.deltaTime;
        }

        //画面端で止める
        if (playerPos.y > 5.5f) {
            playerPos.y = 5.5f;
        }
        if (playerPos.y < -5.5f) {
            playerPos.y = -5.5f;
        }
        if (playerPos.x > 9.3f) {
            playerPos.x = 9.3f;
        }
        if (playerPos.x < -9.3f) {
            playerPos.x = -9.3f;
        }

        //弾を打つ
        if (Input.GetMouseButtonDown(0))
        {
            AudioSource.PlayClipAtPoint(shoot1, transform.position);
            GameObject Tama = Instantiate(tama1);
            // Both shots spawn one unit right of the player, whatever the last input direction.
            Tama.transform.position = new Vector3(1 + transform.position.x, transform.position.y, 0);
        }


        if (Input.GetMouseButtonDown(1))
        {
            AudioSource.PlayClipAtPoint(shoot2, transform.position);
            GameObject Tama = Instantiate(tama2);
            Tama.transform.position = new Vector3(1 + transform.position.x, transform.position.y, 0);
        }

        // zanki stays 0 for the whole death pause: delta grows each frame until it passes 2 s,
        // then lives, camera and offset are restored. Damage during the pause can take zanki to
        // -1; the else branch sets it back to 0 on the next frame.
        if (zanki == 0)
        {
            delta += Time.deltaTime;
            if(sinisumi == false)
            {
                GetComponent<ParticleSystem>().Play();
                AudioSource.PlayClipAtPoint(sini, transform.position);
                sinisumi = true;
            }
            if (delta > span)
            {
                sinisumi = false;
                zanki = 3;
                Camera.transform.position = CheckPos;
                playerPos = new Vector3(-2, 0, 0);
                delta = 0;
            }
        }
        else if (zanki <= -1)
        {
            zanki = 0;
        }

        if (Muteki == true)
        {
            MutekiDelta += Time.deltaTime;
        }
        // Invulnerability ends once MutekiDelta reaches the inspector value MutekiSpan;
        // MutekiDelta grows only while Muteki is set, then starts over at 0.
        if (MutekiSpan <= MutekiDelta)
        {
            Muteki = false;
            MutekiDelta = 0;
        }
    }
}
