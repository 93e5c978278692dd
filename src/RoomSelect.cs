/*
 * Drives an online room-selection menu. Start connects to Photon if no connection exists, and
 * OnConnectedToMaster then joins the lobby. In Update, W and S move a cursor through options 1 to
 * 4 and place this object beside the chosen option. Holding E on options 1 to 3 joins or creates
 * that two-player room; option 4 disconnects and returns to Menu. OnJoinedRoom pauses the message
 * queue before loading Online1. Maincamera resumes the queue after spawning the player, so no
 * network messages are handled between the two scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine.UI;


public class RoomSelect : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// i is the cursor position and is clamped to 1 through 4 later in each Update.
    /// </summary>
    int i = 1;
    // Start is called before the first frame update
    void Start()
    {
        if (!PhotonNetwork.IsConnected)
        {
            PhotonNetwork.ConnectUsingSettings();

            Debug.Log("Photonに接続しました。");

            if (string.IsNullOrEmpty(PhotonNetwork.NickName))
            {
                // Random.Range with int arguments excludes the upper bound, so nicknames run from
                // player1 to player99998.
                PhotonNetwork.NickName = "player" + Random.Range(1, 99999);
            }
        }
    }
    
     public override void OnConnectedToMaster()//Photonサーバーに接続
    {
        if(PhotonNetwork.IsConnected){
        PhotonNetwork.JoinLobby();}           
    }

    public override void OnJoinedLobby()
    {
        Debug.Log("ロビーに入りました");
    }

     public override void OnCreatedRoom()
    {
        base.OnCreatedRoom();

        Debug.Log("ルーム作成に成功しました");
    }
    
    public override void OnLeftRoom() {

        Debug.Log("OnLeftRoom");
    }

    public override void OnCreateRoomFailed(short returnCode, string message)
    {
        Debug.Log("ルーム作成に失敗しました: " + message);
    }

    public void OnDisconnectedFromPhoton()
    {
        Debug.Log("Disconnected from Photon.");
    }
    
     // URL https://doc.photonengine.com/ja-jp/pun/current/lobby-and-matchmaking/joinorcreateroom
    public override void OnJoinedRoom()//ルームに入った時に呼ばれる処理
    {
        Debug.Log("入室に成功しました");
        // Messages stay queued during the scene load and are processed only after Maincamera sets
        // IsMessageQueueRunning back to true.
        PhotonNetwork.IsMessageQueueRunning = false;
        SceneManager.LoadScene("Online1");
    }
    public void OnFailedToConnectToPhoton(object parameters)
    {
        Debug.Log("OnFailedToConnectToPhoton. StatusCode: " + parameters);
    }
    

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.W)){
            	GetComponent<AudioSource>().Play();
            i += -1;
        }if(Input.GetKeyDown(KeyCode.S)){
            	GetComponent<AudioSource>().Play();
            i += 1;
        }
       
       // GetKey is true on every frame that E is held, so the join or disconnect call repeats for
       // as long as the key is down.
       if(Input.GetKey(KeyCode.E)){ 
        if(i == 1){
			// ルームオプション.最大人数=2
			PhotonNetwork.JoinOrCreateRoom("Room1", new RoomOptions() { MaxPlayers = 2 }, TypedLobby.Default);

		}if(i == 2){
        	// ルームオプション.最大人数=2
			PhotonNetwork.JoinOrCreateRoom("Room2", new RoomOptions() { MaxPlayers = 2 }, TypedLobby.Default);

        }if(i == 3){
            // ルームオプション.最大人数=2
			PhotonNetwork.JoinOrCreateRoom("Room3", new RoomOptions() { MaxPlayers = 2 }, TypedLobby.Default);

        }if(i == 4){
            PhotonNetwork.Disconnect();
            SceneManager.LoadScene("Menu");
        }}
        // The clamp keeps the cursor on the first or last option; for example, pressing S on
        // option 4 gives 5, which is reset to 4.
        if(i < 1){
            i = 1;
        }if(i > 4){
            i = 4;
        }
        if(i == 1){
            transform.position = new Vector3(-1.89f,1.14f,0);
        }if(i == 2){
            transform.position = new Vector3(-1.89f,0f,0);
        }if(i == 3){
            transform.position = new Vector3(-1.89f,-0.9f,0);
        }if(i == 4){
            transform.position = new Vector3(-3.64f,-1.93f,0);
        }

    }
    
    }
