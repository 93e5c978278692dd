using UnityEngine;
using DG.Tweening;

public class TitleMoji : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Slides the title into place half a second after the scene starts.
        transform.DOLocalMove(new Vector3(0f, 2.74f, 0), 1f).SetDelay(0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
