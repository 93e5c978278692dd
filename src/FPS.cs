using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Caps the frame rate at 50 when this starts.
/// </summary>
public class FPS : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 50;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
