using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a hint, with an extra line for clear times of 110 or less.
/// </summary>
public class Cleartext : MonoBehaviour
{
    GameObject timer;
    private float clearTime;
    // Start is called before the first frame update
    void Start()
    {
        timer = GameObject.Find("TimerController");
        clearTime = timer.GetComponent<Timer>().time;
    }

    // Update is called once per frame
    void Update()
    {
        // Inclusive: exactly 110 still gets the extra line.
        if(clearTime <= 110)
        {
            this.GetComponent<Text>().text = "タイトル画面でJを押すとらんだむちゃんの服装が変更できます！" + "\n" + "また、Lを押すと…";
        }
        else
        {
            this.GetComponent<Text>().text = "タイトル画面でJを押すとらんだむちゃんの服装が変更できます！";
        }
        
    }
}
