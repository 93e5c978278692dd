using UnityEngine;
using Photon.Pun;

public class Maincamera : MonoBehaviourPunCallbacks
{
    // Start is called before the first frame update
    void Start()
    {
        // Spawns this client's networked player at a random point within ±3 units of the origin.
        Vector3 pos = new Vector3(Random.Range(-3f, 3f), Random.Range(-3f, 3f));
        PhotonNetwork.Instantiate("PlayerOnline", pos, Quaternion.identity);
        // Resumes the message queue paused before the scene load, so network messages are only
        // handled once the scene and player exist.
        PhotonNetwork.IsMessageQueueRunning = true;
    }

    public override void OnJoinedRoom()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
