// Stand-in for Photon PUN 2 (the game's server, a host not rebuilt here): one local client and an
// in-process list of rooms. Each callback goes at once to every active MonoBehaviourPunCallbacks;
// an RPC calls the [PunRPC] methods on this client, which is every client of the room.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Photon.Realtime;
using UnityEngine;

namespace Photon.Pun
{
    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute
    {
    }

    public enum RpcTarget
    {
        All,
    }

    public class PhotonView : MonoBehaviour
    {
        /// <summary>Only the views that PhotonNetwork.Instantiate makes are this client's own.</summary>
        public bool IsMine { get; internal set; }

        /// <summary>Like Photon's serializer, refuses a scene object as an argument before anything is called.</summary>
        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            var unsent = parameters.FirstOrDefault(p => p is UnityEngine.Object);
            if (unsent != null)
            {
                throw new InvalidOperationException("cannot serialize(): " + unsent.GetType());
            }
            foreach (var mb in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                var method = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == methodName && m.IsDefined(typeof(PunRPC)));
                method?.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, parameters, null);
            }
        }
    }

    public class MonoBehaviourPun : MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
    }

    public class MonoBehaviourPunCallbacks : MonoBehaviourPun
    {
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinedLobby() { }
        public virtual void OnCreatedRoom() { }
        public virtual void OnCreateRoomFailed(short returnCode, string message) { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnLeftRoom() { }
    }

    public interface IPunObservable
    {
        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
    }

    public struct PhotonMessageInfo
    {
    }

    /// <summary>The values one side sends and the other receives, in order.</summary>
    public class PhotonStream
    {
        readonly Queue<object> values;

        public PhotonStream(bool write, Queue<object> values)
        {
            IsWriting = write;
            this.values = values;
        }

        public bool IsWriting { get; }

        public void SendNext(object obj)
        {
            values.Enqueue(obj);
        }

        public object ReceiveNext()
        {
            return values.Dequeue();
        }
    }

    public class ServerSettings
    {
        public AppSettings AppSettings = new AppSettings();
    }

    public static class PhotonNetwork
    {
        static readonly HashSet<string> rooms = new HashSet<string>();

        public static bool IsConnected { get; private set; }
        public static bool InRoom { get; private set; }
        public static string NickName { get; set; }
        public static bool IsMessageQueueRunning { get; set; } = true;
        public static ServerSettings PhotonServerSettings { get; private set; } = new ServerSettings();

        static void Callback(Action<MonoBehaviourPunCallbacks> call)
        {
            foreach (var target in World.Live().SelectMany(g => g.components.OfType<MonoBehaviourPunCallbacks>()).ToList())
            {
                call(target);
            }
        }

        public static bool ConnectUsingSettings()
        {
            IsConnected = true;
            Callback(c => c.OnConnectedToMaster());
            return true;
        }

        public static bool JoinLobby()
        {
            Callback(c => c.OnJoinedLobby());
            return true;
        }

        /// <summary>Makes the room if it is new, then joins it; false while out of the server or already in a room.</summary>
        public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
        {
            if (!IsConnected || InRoom)
            {
                return false;
            }
            if (rooms.Add(roomName))
            {
                Callback(c => c.OnCreatedRoom());
            }
            InRoom = true;
            Callback(c => c.OnJoinedRoom());
            return true;
        }

        public static bool LeaveRoom(bool becomeInactive = true)
        {
            InRoom = false;
            Callback(c => c.OnLeftRoom());
            return true;
        }

        public static void Disconnect()
        {
            IsConnected = false;
            InRoom = false;
        }

        /// <summary>Clones the prefab registered under that name; its PhotonView is this client's own.</summary>
        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation)
        {
            if (!InRoom)
            {
                return null;
            }
            var go = UnityEngine.Object.Instantiate(World.prefabs[prefabName], position, rotation);
            go.GetComponent<PhotonView>().IsMine = true;
            return go;
        }

        internal static void Reset()
        {
            rooms.Clear();
            IsConnected = false;
            InRoom = false;
            NickName = null;
            IsMessageQueueRunning = true;
            PhotonServerSettings = new ServerSettings();
        }
    }
}
