using UnityEngine;

/// <summary>
/// Enemy bullet: moves by muki every frame and removes itself after span seconds.
/// </summary>
public class tekitama2 : MonoBehaviour
{
    /// <summary>
    /// Step per frame, set by the enemy that fires it (0.3 long for most shots).
    /// </summary>
    public Vector3 muki;
    float span = 7f;
    float delta;

    // Update is called once per frame
    void Update()
    {
        transform.Translate(muki);
        delta += Time.deltaTime;
        if (delta > span)
        {
            Destroy(gameObject);
        }
    }
}
