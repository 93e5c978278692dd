using UnityEngine;

/// <summary>
/// Spawns clouds at x -30 at random intervals with random height and scale.
/// </summary>
public class KumoController : MonoBehaviour
{
    public GameObject KumoPrefab;
    public float itiy;
    private float span;
    private float delta;
    
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        delta += Time.deltaTime;
        // A fresh random span each frame makes spawn gaps irregular, roughly 0.1 to 1 second.
        span = Random.Range(0.1f,1.0f);
        if (delta> span)
        {
            delta = 0;
            GameObject Kumo = Instantiate(KumoPrefab);
            // Integer overload: heights -10 to 59, upper bound exclusive.
            int height = Random.Range(-10, 60);
            float magni = Random.Range(1.0f,itiy);
            Kumo.transform.position = new Vector3(-30, height, 0f);
            // Scale is 0.1 times a factor from 1 to itiy, e.g. itiy 5 gives 0.1 to 0.5.
            Kumo.transform.localScale = new Vector3(0.1f*magni,0.1f*magni, 1f);
        }
    }
}
