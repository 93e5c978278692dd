/*
 * Moves a projectile horizontally by 0.2 units on each Update, in the direction given by Nlook
 * times reflextion. Touching a Kabe reverses its direction, and a second Kabe destroys it. The
 * projectile is also destroyed after 10 seconds of life, or after 0.2 seconds of contact with
 * objects not on the ignore list.
 */
using UnityEngine;

public class Tama1Online : MonoBehaviour
{
    private int reflextion = 1;
    private float span = 10;
    private float span2 = 0.2f;
    private int reflextionKazu = 0;
    private float delta = 0;
    private float delta2 = 0;
    /// <summary>
    /// FireTama and FireTama2 in PlayerControllerOnline set Nlook to the player's key, 1 or -1.
    /// </summary>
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
         if(other.gameObject.tag != "Tama" && other.gameObject.tag != "Tama2" && other.gameObject.tag != "Flag" && other.gameObject.tag != "Floor" && other.gameObject.tag != "Kabe"){
                // delta2 is never reset, so contact time adds up across separate touches until it
                // passes 0.2 seconds.
                delta2 += Time.deltaTime;
                if(delta2 > span2){
                    Destroy(this.gameObject);
                }
            }
    }
    // Update is called once per frame
    void Update()
    {
        delta += Time.deltaTime;
        if(delta > span){
            Destroy(this.gameObject);
        }

        
        
        // The second Kabe hit ends the projectile, so it bounces once.
        if(reflextionKazu == 2){
            Destroy(this.gameObject);
        }
        transform.Translate(Nlook*reflextion*0.2f, 0, 0);
    }
}
