using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Difficulty cursor: a runs from 4 (top) down to 1, W moves up, S down, Return loads that choice.
/// </summary>
public class NanidoSentaku : MonoBehaviour
{
    [SerializeField] private GameObject nannido;
    int a = 4;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {

            // Guards stop a at 4 and 1 so the cursor never leaves the list.
            if (a == 1 || a == 2 || a == 3)
            {
                a += 1;
            }

        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            if (a == 4 || a == 3 || a == 2)
            {
                a -= 1;
            }
        }
        if (a == 4)
        {
            nannido.transform.position = new Vector3(-2.38f, 2.0f, 0);
            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene("Main2");
            }
        }
        if (a == 3)
        {
            nannido.transform.position = new Vector3(-2.38f, 0.7f, 0);
            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene("Main3");
            }
        }
        if (a == 2)
        {
            nannido.transform.position = new Vector3(-2.38f, -0.3f, 0);

            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene("Main4");
            }
        }
        if (a == 1)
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
