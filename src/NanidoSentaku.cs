using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Difficulty select: the cursor runs from 4 (top) down to 1, W moves up, S down, Return loads that choice.
/// </summary>
public class NanidoSentaku : MonoBehaviour
{
    [SerializeField] private GameObject nannido;
    int cursor = 4;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {

            // Guards stop the cursor at 4 and 1 so it never leaves the list.
            if (cursor == 1 || cursor == 2 || cursor == 3)
            {
                cursor += 1;
            }

        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            if (cursor == 4 || cursor == 3 || cursor == 2)
            {
                cursor -= 1;
            }
        }
        if (cursor == 4)
        {
            nannido.transform.position = new Vector3(-2.38f, 2.0f, 0);
            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene("Main2");
            }
        }
        if (cursor == 3)
        {
            nannido.transform.position = new Vector3(-2.38f, 0.7f, 0);
            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene("Main3");
            }
        }
        if (cursor == 2)
        {
            nannido.transform.position = new Vector3(-2.38f, -0.3f, 0);

            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene("Main4");
            }
        }
        if (cursor == 1)
        {
            nannido.transform.position = new Vector3(-4f, -1.60f, 0);
            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene("miniGame2");
            }
        }
        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
