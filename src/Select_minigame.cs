/*
 * Two-entry cursor. S moves i to 2 and W moves it back to 1, with the position redrawn each frame.
 * E loads miniGame1 from entry 1 or Menu from entry 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Select_minigame : MonoBehaviour
{
    int i = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (i == 1)
        {
            transform.position = new Vector3(-1.79f, -0.94f, 0);
            if (Input.GetKeyDown(KeyCode.S))
            {
                GetComponent<AudioSource>().Play();
                i = 2;
            }
            if (Input.GetKeyDown(KeyCode.E))
            {
                SceneManager.LoadScene("miniGame1");
            }
        }
        // This is a separate if, not else-if, so after S sets i to 2 this block moves the cursor
        // in the same frame.
        if (i == 2)
        {
            transform.position = new Vector3(-4.49f, -2.28f, 0);
            if (Input.GetKeyDown(KeyCode.W))
            {
                GetComponent<AudioSource>().Play();
                i = 1;
            }
            if (Input.GetKeyDown(KeyCode.E))
            {
                SceneManager.LoadScene("Menu");
            }
        }


    }
}
