using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FADE : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Fades a full-screen image to clear over 0.7s once, revealing the scene.
        DOTween.Sequence().Append(GetComponent<Image>().DOFade(0, 0.7f));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
