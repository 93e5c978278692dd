using UnityEngine;
using DG.Tweening;

public class MoveFloor : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Same square loop as MoveEnnFloor but 15 units wide; the path ends at 0,0 so every loop
        // starts where the last one ended.
        this.transform.DOLocalPath(
                new Vector3[] {
                new Vector3(0, -15, 0),
                new Vector3(15, -15, 0),
                new Vector3(15,  0, 0),
                 new Vector3(0,  0, 0)
                },
                10f, PathType.Linear, PathMode.TopDown2D, 10, null).SetRelative().SetEase(Ease.Linear).SetLoops(-1);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
