using UnityEngine;

/// <summary>
/// Trigger that starts the lava rising; needs an object named UpFloor carrying MagmaEX.
/// </summary>
public class UpFloorController : MonoBehaviour
{
    GameObject upfloor;
    // Start is called before the first frame update
    void Start()
    {
        upfloor = GameObject.Find("UpFloor");
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            upfloor.GetComponent<MagmaEX>().upfloor();

        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
