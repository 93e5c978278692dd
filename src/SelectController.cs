/*
 * Menu cursor with two pages chosen by a. Page 1 is the main menu, where E loads Main or Nannido,
 * or EX when exMode is on. Page 2 is the minigame page, where E loads miniGame or Ranking. A and D
 * switch between the pages. i is the cursor on both pages. ClearGO sets i and exMode from outside.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectController : MonoBehaviour
{
    public int i = 1;
    public int a = 1;
    public AudioClip clip1;
    public bool exMode;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (a == 1)//メニュー
        {
            // GetKey is true on every frame a key is held. So holding W or S moves i each frame
            // and restarts the sound each frame. The clamp below keeps i at 1 or 2.
            if (Input.GetKey(KeyCode.A))
            {
                GetComponent<AudioSource>().Play();
                a = 2;

            }

            if (Input.GetKey(KeyCode.W) && !exMode)
            {
                GetComponent<AudioSource>().Play();
                i -= 1;
            }

            if (Input.GetKey(KeyCode.S) && !exMode)
            {

                GetComponent<AudioSource>().Play(); i += 1;
            }

            if (i < 1)
            {
                i = 1;
            }
            if (i > 2)
            {
                i = 2;
            }
            //カーソルの移動
            if (i == 1)
            {
                transform.position = new Vector3(-3f, -1f, 0);
            }
            if (i == 2)
            {
                transform.position = new Vector3(-2f, -2.5f, 0);
            }


            // With exMode on, E always loads EX, whatever i is; ClearGO holds i at 2 then.
            if (Input.GetKeyDown(KeyCode.E))
            {
                if (!exMode)
                {
                    if (i == 1)
                    {
                        Debug.Log("Main1");
                        AudioSource.PlayClipAtPoint(clip1, new Vector3(0f, -3.0f, 0f));
                        SceneManager.LoadScene("Main");
                    }

                    if (i == 2)
                    {
                        Debug.Log("Main2");
                        AudioSource.PlayClipAtPoint(clip1, new Vector3(0f, -3.0f, 0f));
                        SceneManager.LoadScene("Nannido");
                    }
                }
                else if (exMode)
                {
                    AudioSource.PlayClipAtPoint(clip1, new Vector3(0f, -3.0f, 0f));
                    SceneManager.LoadScene("EX");
                }
            }
        }

        else if (a == 2)//ミニゲーム
        {
            // Switching from page 1 to page 2 with A takes effect on the next frame because of the
            // else-if. i carries over between pages, so i 2 lands on the Ranking entry.
            if (Input.GetKey(KeyCode.D))
            {
                GetComponent<AudioSource>().Play();
                a = 1;
            }
            if (i == 1)
            {
                transform.position = new Vector3(-7.4f, -3f, 0);
                if (Input.GetKeyDown(KeyCode.W))
                {
                    i = 2;
                    GetComponent<AudioSource>().Play();
                }
                if (Input.GetKeyDown(KeyCode.E))
                {
                    GetComponent<AudioSource>().Play();
                    SceneManager.LoadScene("miniGame");
                }


            }
            else if (i == 2)//カーソル更新
            {
                transform.position = new Vector3(-7.4f, -2f, 0);
                if (Input.GetKeyDown(KeyCode.S))
                {
                    i = 1;
                    GetComponent<AudioSource>().Play();
                }
                if (Input.GetKeyDown(KeyCode.E))
                {
                    GetComponent<AudioSource>().Play();
                    SceneManager.LoadScene("Ranking");
                }
            }

        }
    }
}
