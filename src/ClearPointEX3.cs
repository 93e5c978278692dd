using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene named by erea when the player enters the trigger; an empty or unknown name fails
/// at load time.
/// </summary>
public class ClearPointEX3 : MonoBehaviour
{
    [SerializeField] private string erea;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            SceneManager.LoadScene(erea);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
