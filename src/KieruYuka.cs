using UnityEngine;
using DG.Tweening;

public class KieruYuka : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Fades out over 1s, stays hidden 2s, fades back in over 1s, and repeats forever.
        DOTween.Sequence().Append(GetComponent<SpriteRenderer>().DOFade(0, 1f)).AppendInterval(2).Append(GetComponent<SpriteRenderer>().DOFade(1, 1f)).SetLoops(-1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
