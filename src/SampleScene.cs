using UnityEngine;
using Photon.Pun;
using Photon.Realtime;

/// <summary>
/// Minimal test flow: connect, join or create a single room named room, then spawn a Player.
/// </summary>
public class SampleScene : MonoBehaviourPunCallbacks
{
    // Start is called before the first frame update
    void Start()
    {
        PhotonNetwork.ConnectUsingSettings();
    }

    public override void OnConnectedToMaster()
    {
        // Called on every master connection, so it also rejoins after coming back to the master
        // server.
        PhotonNetwork.JoinOrCreateRoom("room", new RoomOptions(), TypedLobby.Default);
    }

    public override void OnJoinedRoom()
    {
        Vector3 pos = new Vector3(Random.Range(-3f, 3f), Random.Range(-3f, 3f));
        // Runs only after joining, because PhotonNetwork.Instantiate needs to be in a room.
        PhotonNetwork.Instantiate("Player", pos, Quaternion.identity);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
