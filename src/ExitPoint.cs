using UnityEngine;
using UnityEngine.SceneManagement;
using Photon.Pun;

public class ExitPoint : MonoBehaviourPunCallbacks
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Any object tagged Player touching the exit, local or remote, sends this client back to the
    /// menu.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (PhotonNetwork.InRoom)
            {
                // Leaves the room and then loads the menu scene.
                PhotonNetwork.LeaveRoom(true);
                SceneManager.LoadScene("MenuOnline");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
