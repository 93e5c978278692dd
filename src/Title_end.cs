using UnityEngine;

/// <summary>
/// Pressing Escape quits the application.
/// </summary>
public class Title_end : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
