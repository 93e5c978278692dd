using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows Srank text when the clear time is at or under ATime, Brank otherwise.
/// </summary>
public class Cleartext2 : MonoBehaviour
{
    GameObject timer;
    private float clearTime;
    [SerializeField]private float ATime;
    [SerializeField] private string Srank;
    [SerializeField] private string Brank;
    // Start is called before the first frame update
    void Start()
    {
        timer = GameObject.Find("TimerController");
        clearTime = timer.GetComponent<Timer>().time;
    
    }

    // Update is called once per frame
    void Update()
    {
        // Inclusive bound, so a time equal to ATime gets Srank.
        if(clearTime <= ATime)
        {
            this.GetComponent<Text>().text = Srank;
        }
        else
        {
            this.GetComponent<Text>().text = Brank;
        }
    }
}
