/*
 * Checks the online lobby and stage, the Photon sample scene and three chat helpers through
 * PhotonNetwork state, scene loads and positions. PlayerOnlinePrefab assembles the networked
 * player with its camera, shots and sprites, and BuildOnline1 builds the stage scene around it.
 * EnterOnline1 follows the lobby's order: connect, join or create a room, pause the message queue,
 * load Online1, then run one frame so the player is spawned.
 */
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The online lobby and stage, the Photon sample and the chat helpers.</summary>
public class OnlineTests : Scene
{
    static GameObject PlayerOnlinePrefab()
    {
        // Gravity scale 3 and the PhotonView are set on the prefab so every spawned clone carries
        // them.
        var prefab = Host.Prefab("PlayerOnline");
        prefab.tag = "Player";
        prefab.AddComponent<Rigidbody2D>().gravityScale = 3;
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<PhotonView>();
        var player = prefab.AddComponent<PlayerControllerOnline>();
        var camera = Host.Prefab("PlayerCamera");
        camera.tag = "PlayerCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraControllerOnline>();
        Host.Set(player, "cameraPrefab", camera);
        player.TamaPrefab = Host.Prefab("Tama1");
        player.TamaPrefab.AddComponent<Tama1Online>();
        player.Tama2Prefab = Host.Prefab("Tama2");
        player.Tama2Prefab.AddComponent<Tama1Online>();
        var animation = prefab.AddComponent<AnimationOnline>();
        // Each AnimationOnline sprite field gets a sprite named after it, so the tests can tell
        // which one is shown by name.
        foreach (var sprite in new[] { "stay", "stay2", "Jump", "Jump2" })
        {
            Host.Set(animation, sprite, new Sprite { name = sprite });
        }
        return prefab;
    }

    static void BuildOnline1()
    {
        // The stage is given a hukucon-tagged HukuController with j 2, the value a costume choice
        // leaves in MenuTests.
        Make<HukuController>("HukuController", "hukucon").j = 2;
        var camera = Make<AudioListener>("Main Camera", "MainCamera");
        camera.gameObject.AddComponent<Maincamera>();
        PlayerOnlinePrefab();
    }

    static PlayerControllerOnline EnterOnline1()
    {
        Host.Scene("Online1", BuildOnline1);
        PhotonNetwork.ConnectUsingSettings();
        PhotonNetwork.JoinOrCreateRoom("Room1", new RoomOptions { MaxPlayers = 2 }, TypedLobby.Default);
        // The queue is paused before the load, as the lobby does, and the spawn test expects the
        // stage to have resumed it.
        PhotonNetwork.IsMessageQueueRunning = false;
        Host.Load("Online1");
        Host.Frame();
        return GameObject.Find("PlayerOnline(Clone)").GetComponent<PlayerControllerOnline>();
    }

    [Fact]
    public void LobbyConnectsAndEOnARoomJoinsItAndLoadsOnline1WithTheQueuePaused()
    {
        var select = Make<AudioSource>("RoomSelect").gameObject.AddComponent<RoomSelect>();
        Host.Frame();
        Assert.True(PhotonNetwork.IsConnected);
        // The nickname is six characters followed by a number from 1 to 99998.
        Assert.InRange(int.Parse(PhotonNetwork.NickName.Substring(6)), 1, 99998);
        Press(KeyCode.W);
        // W on the top row leaves the selector at y 1.14, and five S presses then one W end at
        // -0.9.
        Assert.Equal(1.14f, select.transform.position.y);
        Press(KeyCode.S, KeyCode.S, KeyCode.S, KeyCode.S, KeyCode.S, KeyCode.W);
        Assert.Equal(-0.9f, select.transform.position.y);
        Host.Frame(KeyCode.E);
        Assert.True(PhotonNetwork.InRoom);
        Assert.False(PhotonNetwork.IsMessageQueueRunning);
        Assert.Equal("Online1", SceneManager.GetActiveScene().name);
        // While already in a room, a second JoinOrCreateRoom returns false.
        Assert.False(PhotonNetwork.JoinOrCreateRoom("Room2", new RoomOptions(), TypedLobby.Default));
    }

    [Fact]
    public void LobbyRowFourDisconnectsAndGoesToMenu()
    {
        Make<AudioSource>("RoomSelect").gameObject.AddComponent<RoomSelect>();
        // Three S presses reach the fourth row, which disconnects instead of joining.
        Press(KeyCode.S, KeyCode.S, KeyCode.S);
        Host.Frame(KeyCode.E);
        Assert.False(PhotonNetwork.IsConnected);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OnlinePlayerSpawnsWithItsCameraWalksJumpsAndFires()
    {
        var player = EnterOnline1();
        Assert.True(player.photonView.IsMine);
        Assert.True(PhotonNetwork.IsMessageQueueRunning);
        // The local player brings its own camera, so the scene's main camera listener is disabled.
        Assert.False(GameObject.FindWithTag("MainCamera").GetComponent<AudioListener>().enabled);
        var x = player.transform.position.x;
        // Ten D frames at a target rate of 50 move the player 1.3, and the stay2 sprite is shown.
        Application.targetFrameRate = 50;
        Host.Frames(10, KeyCode.D);
        Assert.Equal(x + 1.3f, player.transform.position.x, 3);
        Assert.Equal("stay2", player.GetComponent<SpriteRenderer>().sprite.name);
        var camera = GameObject.FindObjectOfType<CameraControllerOnline>();
        Assert.Same(player.gameObject, camera.player);
        Host.Frames(40, KeyCode.S);
        // The camera follows 2 units ahead of the player in x, with orthographic size 10.
        Assert.Equal(player.transform.position.x + 2, camera.transform.position.x, 3);
        Assert.Equal(10, camera.GetComponent<Camera>().orthographicSize);
        Host.Frame(KeyCode.Space, KeyCode.Mouse0);
        Assert.Equal(12.5f, player.GetComponent<Rigidbody2D>().velocity.y);
        var shot = GameObject.Find("Tama1(Clone)");
        // The shot starts 1 unit ahead of the player and moves 0.2 on the next frame.
        Assert.Equal(player.transform.position.x + 1, shot.transform.position.x, 3);
        Host.Frame();
        Assert.Equal(player.transform.position.x + 1.2f, shot.transform.position.x, 3);
        Host.Frame(KeyCode.Escape);
        Assert.True(Host.Quitted);
    }

    [Fact]
    public void ARemotePlayerIgnoresInput()
    {
        EnterOnline1();
        // A clone made directly from the prefab is not owned, so it must not add a camera or react
        // to keys.
        var remote = Object.Instantiate(PlayerOnlinePrefab()).GetComponent<PlayerControllerOnline>();
        Host.Frame();
        var x = remote.transform.position.x;
        Host.Frames(5, KeyCode.D);
        Host.Frame(KeyCode.Space, KeyCode.Mouse0);
        Assert.False(remote.photonView.IsMine);
        Assert.Single(GameObject.FindGameObjectsWithTag("PlayerCamera"));
        Assert.Equal(x, remote.transform.position.x);
        Assert.Equal(0, remote.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void JumpTurnsWithGravityAndFlagsSetTheCheckpoint()
    {
        var player = EnterOnline1();
        // After a Tama2 touch, the next jump goes down at -12.5 and the player's y scale flips to
        // -1.
        Touch(player.gameObject, "OnTriggerEnter2D", new GameObject("Tama2") { tag = "Tama2" });
        Host.Frame(KeyCode.Space);
        Assert.Equal(-12.5f, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Equal(-1, player.transform.localScale.y);
        var flag = Make<ParticleSystem>("FlagOnline", "Flag");
        flag.gameObject.AddComponent<AudioSource>();
        flag.gameObject.AddComponent<FlagOnline>();
        flag.transform.position = new Vector3(30, 2, 0);
        Touch(flag.gameObject, "OnTriggerEnter2D", player.gameObject);
        // Touching FlagOnline sets the checkpoint to its x of 30 and plays its effect and sound.
        Assert.Equal(30, player.CheckPos.x);
        Assert.True(flag.isPlaying && flag.GetComponent<AudioSource>().isPlaying);
        flag.transform.position = new Vector3(50, 2, 0);
        // A touch from the player's side, with the flag moved to 50, also updates the checkpoint,
        // and R returns the player there.
        Touch(player.gameObject, "OnTriggerEnter2D", flag.gameObject);
        Host.Frame(KeyCode.R);
        Assert.Equal(50, player.transform.position.x);
    }

    [Fact]
    public void TheOnlinePlayerRidesAMoveFloorAtItsSizeUntilItLeaves()
    {
        var player = EnterOnline1();
        var moving = new GameObject("MoveFloor") { tag = "MoveFloor" };
        moving.transform.localScale = new Vector3(2, 4, 1);
        var floor = new GameObject("Floor") { tag = "Floor" };
        floor.transform.parent = moving.transform;
        // On a Floor under a MoveFloor scaled 2 by 4, the player's world y scale stays 1.
        Touch(player.gameObject, "OnTriggerStay2D", floor);
        Host.Frame();
        Assert.Equal(1, player.transform.lossyScale.y, 5);
        // Leaving the floor unparents the player, so a later floor move leaves its x unchanged and
        // its local y scale back at 1.
        Touch(player.gameObject, "OnTriggerExit2D", floor);
        var x = player.transform.position.x;
        moving.transform.position = new Vector3(10, 0, 0);
        Assert.Null(player.transform.parent);
        Assert.Equal(x, player.transform.position.x);
        Assert.Equal(1, player.transform.localScale.y, 5);
    }

    [Fact]
    public void ExitPointLeavesTheRoomAndLoadsMenuOnline()
    {
        var player = EnterOnline1();
        // Touching ExitPoint leaves the room and loads MenuOnline.
        var exit = Make<ExitPoint>("ExitPoint");
        Touch(exit.gameObject, "OnTriggerEnter2D", player.gameObject);
        Host.Frame();
        Assert.False(PhotonNetwork.InRoom);
        Assert.Equal("MenuOnline", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SampleSceneSpawnsItsPlayerWhoseHueAndMovingReachTheCopy()
    {
        var prefab = Host.Prefab("Player");
        prefab.AddComponent<PhotonView>();
        prefab.AddComponent<GamePlayer>();
        // SampleScene spawns an owned Player clone on its first frame; the copy made afterwards is
        // not owned.
        Make<SampleScene>("SampleScene");
        Host.Frame();
        var owner = GameObject.Find("Player(Clone)");
        Assert.True(owner.GetComponent<PhotonView>().IsMine);
        var copy = Object.Instantiate(prefab);
        var x = owner.transform.position.x;
        Host.Frames(30, KeyCode.D);
        // Thirty D frames move the owner 3 units, after which its color has red 0 and green 1.
        Assert.Equal(x + 3, owner.transform.position.x, 3);
        var color = owner.GetComponent<SpriteRenderer>().color;
        Assert.Equal(0, color.r, 3);
        Assert.Equal(1, color.g, 3);
        // The owner writes into a PhotonStream over a shared queue and the copy reads from the
        // same queue, carrying the color across without a network. The copy's x stays 0 after
        // reading.
        var sent = new System.Collections.Generic.Queue<object>();
        ((IPunObservable)owner.GetComponent<GamePlayer>()).OnPhotonSerializeView(new PhotonStream(true, sent), new PhotonMessageInfo());
        ((IPunObservable)copy.GetComponent<GamePlayer>()).OnPhotonSerializeView(new PhotonStream(false, sent), new PhotonMessageInfo());
        var copied = copy.GetComponent<SpriteRenderer>().color;
        Assert.Equal((color.r, color.g, color.b), (copied.r, copied.g, copied.b));
        Assert.Equal(0, copy.transform.position.x);
    }

    [Fact]
    public void ChannelSelectorShowsItsChannelAndAClickAsksChatGuiToShowIt()
    {
        var chat = Make<ChatGui>("ChatGui");
        chat.CurrentChannelText = Make<Text>("CurrentChannel");
        var button = Make<ChannelSelector>("Button");
        var label = Make<Text>("Label");
        label.transform.parent = button.transform;
        // SetChannel writes the name into the child Label, and a click passes it on to ChatGui's
        // CurrentChannelText.
        button.SetChannel("general");
        Assert.Equal("general", label.text);
        button.OnPointerClick(new PointerEventData());
        Assert.Equal("general", chat.CurrentChannelText.text);
    }

    [Fact]
    public void ChatAppIdWarningShowsUntilAnAppIdIsSet()
    {
        var checker = Make<ChatAppIdCheckerUI>("Checker");
        checker.Description = Make<Text>("Description");
        Host.Frame();
        Assert.StartsWith("<Color=Red>WARNING:</Color>", checker.Description.text);
        // Once a chat app id is set, the next frame clears the warning.
        PhotonNetwork.PhotonServerSettings.AppSettings.AppIdChat = "chat-app-id";
        Host.Frame();
        Assert.Equal("", checker.Description.text);
    }

    [Fact]
    public void IgnoreUiRaycastTakesRaycastsOnlyWhileActiveInTheHierarchy()
    {
        var panel = new GameObject("Panel");
        var filter = Make<IgnoreUiRaycastWhenInactive>("Button");
        filter.transform.parent = panel.transform;
        // The filter accepts raycasts while its parent is active and refuses them once the panel
        // is deactivated, though the filter's own object is still active.
        Assert.True(filter.IsRaycastLocationValid(new Vector2(0, 0), null));
        panel.SetActive(false);
        Assert.False(filter.IsRaycastLocationValid(new Vector2(0, 0), null));
    }
}
