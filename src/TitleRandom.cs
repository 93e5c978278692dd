using UnityEngine;
using DG.Tweening;

public class TitleRandom : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Slides in with the same 0.5s delay and 1s length as the title.
        transform.DOLocalMove(new Vector3(0.72f, -0.44f, 0), 1f).SetDelay(0.5f);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
