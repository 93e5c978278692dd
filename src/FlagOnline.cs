using UnityEngine;
using Photon.Pun;

public class FlagOnline   : MonoBehaviourPunCallbacks
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Sets the touching online player's checkpoint to this flag and plays its effects.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col){
        if(col.gameObject.tag == "Player" ){
            col.GetComponent<PlayerControllerOnline>().CheckPos = gameObject.transform.position;
            GetComponent<ParticleSystem>().Play();
            GetComponent<AudioSource>().Play();


        }
    }

    /// <summary>
    /// Sets the checkpoint on exactly two Player-tagged objects, so it needs at least two in the
    /// scene or indexing throws.
    /// </summary>
    [PunRPC]
    void CheackPoint(){
        GameObject[] Players = GameObject.FindGameObjectsWithTag("Player");
        Players[0].GetComponent<PlayerControllerOnline>().CheckPos = gameObject.transform.position;
            Players[1].GetComponent<PlayerControllerOnline>().CheckPos = gameObject.transform.position;
            GetComponent<ParticleSystem>().Play();
            GetComponent<AudioSource>().Play();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
