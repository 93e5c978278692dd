/*
 * A target part that reports its first "Tama2" trigger hit to the MatoController on its root
 * object.
 */
using UnityEngine;

public class mato2 : MonoBehaviour
{
    bool Hitted;
    void Start()
    {
        Hitted = false;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Tama2" && !Hitted)
        {
            // Set before the call and never cleared, so this part calls matokae at most once.
            Hitted = true;
            transform.root.gameObject.GetComponent<MatoController>().matokae();
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
