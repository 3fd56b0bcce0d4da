// Plain stand-in for Photon PUN (Photon.Pun) and its server: one client, rooms kept in this process,
// callbacks and RPCs called at once on this client.
using System.Collections.Generic;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.Serialization;

namespace Photon.Pun
{
    public static class PhotonNetwork
    {
        public static int SendRate, SerializationRate;
        public static Player LocalPlayer = new();
        public static Room CurrentRoom;
        public static bool IsConnected;
        public static bool IsMasterClient => CurrentRoom?.MasterClient == LocalPlayer;
        static readonly Dictionary<string, Room> rooms = new();

        // For the host: a new client, and a server with no rooms.
        public static void Reset()
        {
            LocalPlayer = new();
            CurrentRoom = null;
            IsConnected = false;
            rooms.Clear();
        }

        public static bool ConnectUsingSettings()
        {
            IsConnected = true;
            Callbacks(c => c.OnConnectedToMaster());
            return true;
        }

        /// <summary>
        /// Photon's server turns a join away once a room holds MaxPlayers, but this stub never
        /// checks the count and ignores the lobby argument. A player who joins the same room twice
        /// is added to Players a second time.
        /// </summary>
        public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
        {
            if (!rooms.TryGetValue(roomName, out var room))
                rooms[roomName] = room = new Room { Name = roomName, MaxPlayers = roomOptions.MaxPlayers, MasterClient = LocalPlayer };
            room.Players.Add(LocalPlayer);
            CurrentRoom = room;
            Callbacks(c => c.OnJoinedRoom());
            return true;
        }

        public static void Disconnect()
        {
            if (CurrentRoom?.Players.Remove(LocalPlayer) == true && CurrentRoom.PlayerCount == 0) rooms.Remove(CurrentRoom.Name);
            CurrentRoom = null;
            IsConnected = false;
            Callbacks(c => c.OnDisconnected(DisconnectCause.DisconnectByClientLogic));
        }

        static void Callbacks(System.Action<MonoBehaviourPunCallbacks> call)
        {
            foreach (var callbacks in Object.FindObjectsOfType<MonoBehaviourPunCallbacks>()) call(callbacks);
        }

        public static void LoadLevel(string levelName) => Assets.LoadScene(levelName);

        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation)
        {
            var copy = Assets.Instantiate(prefabName);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.GetComponent<PhotonView>().Owner = LocalPlayer;
            copy.SetActive(true);
            return copy;
        }
    }

    public enum RpcTarget { All, AllBuffered }

    public class PunRPC : System.Attribute { }

    public class PhotonView : Component
    {
        public Player Owner;
        public bool IsMine => Owner is null ? PhotonNetwork.IsMasterClient : Owner == PhotonNetwork.LocalPlayer;

        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            PhotonNetwork.CurrentRoom?.Rpcs.Add((this, methodName, target));
            foreach (var behaviour in gameObject.GetComponents<MonoBehaviour>())
                if (behaviour.Method(methodName)?.IsDefined(typeof(PunRPC), false) == true) behaviour.Call(methodName, parameters);
        }
    }

    public class MonoBehaviourPunCallbacks : MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnDisconnected(DisconnectCause cause) { }
    }
}
