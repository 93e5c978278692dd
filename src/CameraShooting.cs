using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scrolls the camera at velX per second; holding Backspace for 2 s goes back to the Menu.
/// </summary>
public class CameraShooting : MonoBehaviour
{
    [SerializeField]
    private float velX ;
    float span = 2f;
    float delta = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.Backspace))
        {
            // The held time is reset on release, so only one hold counts toward the 2 s.
            delta += Time.deltaTime;
            if(delta > span)
            {
                SceneManager.LoadScene("Menu");
            }
        }
        else
        {
            delta = 0;
        }
        transform.position += new Vector3(velX * Time.deltaTime, 0, 0);
    }
}
