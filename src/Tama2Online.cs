/*
 * Reacts only to collisions on its object. A Kabe touch flips reflextion and counts the hit, and
 * 0.2 seconds of total contact with any object not on the ignore list destroys the object. Update
 * is empty, so this script neither moves the object nor limits its lifetime, and reflextion and
 * Nlook have no effect here.
 */
using UnityEngine;

public class Tama2Online : MonoBehaviour
{
    private int reflextion = 1;
    private float span = 10;
    private float span2 = 0.2f;
    private int reflextionKazu = 0;
    private float delta = 0;
    private float delta2 = 0;
    public float Nlook;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other){
        if(other.gameObject.tag == "Kabe"){
            reflextion*=-1;
            reflextionKazu += 1;
        }
    }
    private void OnTriggerStay2D(Collider2D other){
         // Contact time adds up across separate touches because delta2 is never reset.
         if(other.gameObject.tag != "Tama" && other.gameObject.tag != "Tama2" && other.gameObject.tag != "Flag" && other.gameObject.tag != "Floor" && other.gameObject.tag != "Kabe"){
                delta2 += Time.deltaTime;
                if(delta2 > span2){
                    Destroy(this.gameObject);
                }
            }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
