using UnityEngine;
using DG.Tweening;

public class TitleBGM : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Fades the title music in to 0.15 volume over 3 seconds.
        GetComponent<AudioSource>().DOFade(0.15f, 3f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
