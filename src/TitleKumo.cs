using UnityEngine;
using DG.Tweening;

public class TitleKumo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Cloud loop: fade in while drifting (2, 2) over 20s, fade out, then jump back (-2, -2).
        Sequence seq = DOTween.Sequence();
        seq.Append(GetComponent<SpriteRenderer>().DOFade(1, 5));
        // Join runs the drift with the fade-in, so the fade-out starts only after the full 20s
        // move.
        seq.Join(transform.DOMove(new Vector3(2f, 2f, 0), 20).SetRelative().SetEase(Ease.Linear));
        seq.Append(GetComponent<SpriteRenderer>().DOFade(0, 5));
        // Returning by the same relative amount keeps the cloud from creeping away loop after
        // loop.
        seq.Append(transform.DOMove(new Vector3(-2f, -2f, 0), 0.1f).SetRelative().SetEase(Ease.Linear));
        seq.SetLoops(-1);
        seq.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
