// Stand-in for Photon Realtime (the game's server, a host not rebuilt here): the plain settings
// types that src/ hands to PhotonNetwork.
namespace Photon.Realtime
{
    public class RoomOptions
    {
        public int MaxPlayers;
    }

    public class TypedLobby
    {
        public static readonly TypedLobby Default = new TypedLobby();
    }

    public class AppSettings
    {
        public string AppIdChat = "";
    }
}
