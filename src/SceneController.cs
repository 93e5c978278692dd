/*
 * Loads the Menu scene on every frame in which Return and Left Shift are both held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        if(Input.GetKey(KeyCode.Return) && Input.GetKey(KeyCode.LeftShift))
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
