using UnityEngine;
using DG.Tweening;

public class MoveEnnFloor : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Path offsets are relative to the start, tracing a 7-unit square back to the origin every
        // 10s, looped forever.
        DOTween.Sequence().Append(
           transform.DOLocalPath(
                new Vector3[] {
                new Vector3(0, -7, 0),
                new Vector3(7, -7, 0),
                new Vector3(7,  0, 0),
                 new Vector3(0,  0, 0)
                },
                10f, PathType.Linear, PathMode.TopDown2D, 10, null).SetRelative()
        ).SetEase(Ease.Linear).SetLoops(-1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
