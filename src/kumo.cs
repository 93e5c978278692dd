using UnityEngine;

/// <summary>
/// Drifts right by 0.01 units every frame.
/// </summary>
public class kumo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(0.01f, 0, 0); 
    }
}
