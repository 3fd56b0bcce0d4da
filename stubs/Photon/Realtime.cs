// Plain stand-in for Photon Realtime (Photon.Realtime): players, rooms and their options, as the stand-in server keeps them.
using System.Collections.Generic;
using Photon.Pun;

namespace Photon.Realtime
{
    public class Player
    {
        public string NickName;
    }

    public class Room
    {
        public string Name;
        public int MaxPlayers;
        public Player MasterClient;
        public List<Player> Players = new();
        public int PlayerCount => Players.Count;
        // Each RPC sent to the server in this room, with its target.
        public List<(PhotonView view, string method, RpcTarget target)> Rpcs = new();
    }

    public class RoomOptions
    {
        public int MaxPlayers;
    }

    public class TypedLobby { }

    public enum DisconnectCause { None, DisconnectByClientLogic }
}
