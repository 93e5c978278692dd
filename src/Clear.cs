using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the clear time read once from TimerController at start.
/// </summary>
public class Clear : MonoBehaviour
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
        // One decimal place, e.g. 83.46 shows as 83.5.
        this.GetComponent<Text>().text = "Clear Time is …" + clearTime.ToString("F1");
    }
}
