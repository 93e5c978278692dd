using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class KieruMoji : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Blinking text: 1s fade in, 1s hold, 1s fade out, repeated forever.
        DOTween.Sequence().Append(
        GetComponent<Text>().DOFade(1, 1f)
        ).AppendInterval(1).Append(GetComponent<Text>().DOFade(0, 1f)).SetLoops(-1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
