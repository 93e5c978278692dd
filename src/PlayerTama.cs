using UnityEngine;

/// <summary>
/// Player shot: moves 0.3 units per frame along local x and disappears after 0.5 s.
/// </summary>
public class PlayerTama : MonoBehaviour
{
    float span = 0.5f;
    float delta;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        delta += Time.deltaTime;
        if(delta > span)
        {
            Destroy(this.gameObject);
        }
        transform.Translate(new Vector3(0.3f, 0, 0));
    }
}
