/*
 * Makes the camera trail the player on x with a lead, switches between two zoom levels, and loads
 * the Menu scene once Backspace has been held for over two seconds. Each Update runs these in that
 * order. The follow step sets y straight to the player's y and moves x toward the player's x plus
 * twice the PlayerController key value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraController : MonoBehaviour
{
    private GameObject player;
    private bool size;
    float delta = 0f;
    private float span = 2f;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
    }
    private void Update()
    {
        if (Input.GetKey(KeyCode.Backspace))
        {
            // delta is reset on release, so only one Backspace hold counts toward the two-second span.
            delta += Time.deltaTime;

            if (delta > span)
            {
                SceneManager.LoadScene("Menu");
            }
        }
        else
        {
            delta = 0;
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            if(size == true)
            {
                size = false;
            }
            else
            {
                size = true;
            }
        }

        // S flips size once per press; false gives orthographicSize 5 and true gives 10, and the
        // size is set again every frame.
        if(size == false)
        {
            GetComponent<Camera>().orthographicSize = 5;
        }
        else
        {
            GetComponent<Camera>().orthographicSize = 10;
        }
        int dir = player.GetComponent<PlayerController>().key;
        Vector3 p = player.transform.position;

        // Target x is p.x + dir * 2, e.g. a player at 10 with dir 1 gives 12. A camera more than 5
        // past the target jumps straight there; a closer one steps 0.3 per frame and is clamped so
        // it does not pass the target.
        if (this.transform.position.x > p.x + dir * 2)
        {
            if (this.transform.position.x > p.x + dir * 2 + 5)
            {
                this.transform.position = new Vector3(p.x +dir *2, p.y, this.transform.position.z);
            }
            else
            {
                this.transform.position = new Vector3(this.transform.position.x - 0.3f, p.y, this.transform.position.z);
                if(this.transform.position.x < p.x + dir*2)
                {
                    this.transform.position = new Vector3(p.x + dir * 2, p.y, this.transform.position.z);
                }

            }
        }
        // Same rule mirrored for a camera left of the target.
        if (this.transform.position.x <p.x + dir*2)
        {
            if (this.transform.position.x < p.x + dir * 2 - 5)
            {
                this.transform.position = new Vector3(p.x + dir * 2, p.y, this.transform.position.z);
            }
            else
            {
                this.transform.position = new Vector3(this.transform.position.x + 0.3f, p.y, this.transform.position.z);
                if(this.transform.position.x > p.x + dir*2)
                {
                    this.transform.position = new Vector3(p.x + dir * 2, p.y, this.transform.position.z);
                }

            }
        }

        // When x already equals the target, neither branch above ran, so this one keeps y on the
        // player.
        if (this.transform.position.x == p.x + dir * 2)
        {
            this.transform.position = new Vector3(p.x + dir * 2, p.y, this.transform.position.z);
        }
    }
}
