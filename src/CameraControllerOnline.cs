/*
 * Keeps an orthographic camera trailing the online player it was given and handles two global
 * keys. Each Update sets the zoom from S, quits on Escape, then moves x toward a point two units
 * ahead of the player's facing and copies the player's y. The player field must be set before the
 * first Update; PlayerControllerOnline does this when it creates the camera.
 */
using UnityEngine;
using Photon.Pun;

public class CameraControllerOnline : MonoBehaviourPunCallbacks
{
    public GameObject player;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // While S is held, orthographicSize 10 shows twice the world height of the default 5.
        // Releasing S restores 5 on the next frame.
        if (Input.GetKey(KeyCode.S))
        {
            GetComponent<Camera>().orthographicSize = 10;
        }
        else
        {
            GetComponent<Camera>().orthographicSize = 5;
        }
        if (Input.GetKey("escape"))
        {
            Application.Quit();
        }

        // key is 1 after D and -1 after A in PlayerControllerOnline, so the target x is player x
        // plus or minus 2.
        int key = player.GetComponent<PlayerControllerOnline>().key;
        Vector3 playerPos = player.transform.position;
       
        if (transform.position.x > playerPos.x + key*2) 
        { 
            // A camera more than 5 units past the target snaps to it. Otherwise it steps 0.3 per
            // Update and is clamped so it never overshoots. Example: player x 10, key 1, target
            // 12; a camera at 14 moves to 13.7, and a camera at 18 jumps to 12.
            if( transform.position.x > playerPos.x + (key*2) + 5) {
                transform.position = new Vector3(playerPos.x + (key*2),playerPos.y,transform.position.z);
            }
            else
            {
                transform.position = new Vector3(transform.position.x-0.3f,playerPos.y,transform.position.z);
                if(transform.position.x < playerPos.x +(key*2)){
                    transform.position = new Vector3(playerPos.x + (key*2),playerPos.y,transform.position.z);
                }
            }
        }
        if(transform.position.x < playerPos.x + (key*2)){
            if(transform.position.x < playerPos.x + (key*2) - 5){
                transform.position = new Vector3(playerPos.x + (key*2),playerPos.y,transform.position.z);
               
            }
            
            else{ 
                  transform.position = new Vector3(transform.position.x+0.3f,playerPos.y,transform.position.z);
                if(transform.position.x > playerPos.x +(key*2)){
                    transform.position = new Vector3(playerPos.x + (key*2),playerPos.y,transform.position.z);
                
                }
            }    
        }
        // When x already equals the target, neither branch above ran, so y is still updated here.
        if(transform.position.x == playerPos.x + key*2)
        {
            transform.position = new Vector3(playerPos.x + (key*2),playerPos.y,transform.position.z);
        }
    }
}
