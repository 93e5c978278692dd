using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the EX2 scene as soon as an object tagged Player enters the trigger.
/// </summary>
public class ClearPointEX2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("EX2");
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
