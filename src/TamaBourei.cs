/*
 * Enemy shot that moves by 0.2 times its heading (lookx, looky) every frame. It reverses its x
 * motion on touching Kabe and its y motion on touching Floor. It destroys itself after 7 seconds.
 */
using UnityEngine;

public class TamaBourei : MonoBehaviour
{
    public float lookx;
    public float looky;
    float delta;
    float span = 7;
    int reflextionx = 1;
    int reflextiony = 1;

    // Start is called before the first frame update
    void Start()
    {
        delta = 0;
    }
   
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Kabe")
        {
            reflextionx *= -1;
        }
        if(other.gameObject.tag == "Floor")
        {
            reflextiony *= -1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The step is per frame and not scaled by deltaTime.
        transform.Translate(lookx*reflextionx*0.2f, looky*reflextiony*0.2f, 0);
        delta += Time.deltaTime;
        if (delta > span)
        {
            Destroy(gameObject);
        }
    }
}
