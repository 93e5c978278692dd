using UnityEngine;

/// <summary>
/// Holds no logic.
/// </summary>
public class CheckPoint : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
