using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Touching this with the Player tag loads the Clear scene.
/// </summary>
public class ClearPoint2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Only objects tagged Player trigger the scene change.
        if (col.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("Clear");
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
