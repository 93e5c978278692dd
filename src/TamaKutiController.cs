using UnityEngine;

/// <summary>
/// Child trigger of the player that turns firing off while it overlaps anything and back on when
/// something leaves.
/// </summary>
public class TamaKutiController : MonoBehaviour
{
    GameObject obj;
    // Start is called before the first frame update
    void Start()
    {
        obj = this.transform.parent.gameObject;
    }

    void OnTriggerStay2D(Collider2D col)
    {
        obj.GetComponent<PlayerController>().Hantei1();
    }

    void OnTriggerExit2D(Collider2D col)
    {
        // This runs on any exit, so firing is re-enabled even if another collider is still
        // overlapping.
        obj.GetComponent<PlayerController>().Hantei2();
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
