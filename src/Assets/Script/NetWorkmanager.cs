/*
 * Photon lobby flow: Connect starts the connection, the master-server callback sets the nickname
 * and joins or creates a shared room of four, and joining swaps the panels. Update shows the
 * player count and loads the Main scene once the room is full, and Escape disconnects.
 * StartTogether lets the owner of this view start everyone early through a buffered RPC.
 */
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.UI;

public class NetWorkmanager : MonoBehaviourPunCallbacks
{
    public InputField NicknameInput;
    public GameObject DisconnectPanel;
    bool inroom;
    public static string name;
    public GameObject ConnectPanel;
    public Text howInRoom;
    private void Awake()
    {
        // Sets how many updates per second are sent and serialized for networked objects.
        PhotonNetwork.SendRate = 60;
        PhotonNetwork.SerializationRate = 30;
    }
    
    private void Start()
    {
        Debug.Log(photonView);
        Debug.Log(photonView.IsMine);
    }

    public void Connect() => PhotonNetwork.ConnectUsingSettings();
    public override void OnConnectedToMaster()
    {
        Debug.Log("good");
        PhotonNetwork.LocalPlayer.NickName = NicknameInput.text;
        // Every client uses the same room name, so the first client creates the room and later
        // ones join it until four players are present.
        PhotonNetwork.JoinOrCreateRoom("Room", new RoomOptions { MaxPlayers = 4 }, null);
            
    }

    public override void OnJoinedRoom()
    {
        DisconnectPanel.SetActive(false);
        inroom = true;
        ConnectPanel.SetActive(true);
        if (photonView.IsMine != true)
        {
            // Clients that do not own this view lose the panel's second child, so only the owner
            // sees it.
            ConnectPanel.transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    
    // Update is called once per frame
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)&&PhotonNetwork.IsConnected)
        {
            PhotonNetwork.Disconnect();
            ConnectPanel.SetActive(false);
            inroom = false;

        }
        
        if (inroom && PhotonNetwork.CurrentRoom.PlayerCount == PhotonNetwork.CurrentRoom.MaxPlayers)
        {
            PhotonNetwork.LoadLevel("Main");
        }
        if (inroom)
        {
            // Shows, for example, "2/4" when two players are in a room of four.
            howInRoom.text = PhotonNetwork.CurrentRoom.PlayerCount.ToString() + "/" + PhotonNetwork.CurrentRoom.MaxPlayers;
        }
        
            
    }

    public override void OnDisconnected(DisconnectCause cause)
    {
        DisconnectPanel.SetActive(true);
        inroom = false;
    }

    public void StartTogether()
    {
        Debug.Log(photonView);
        Debug.Log(photonView.IsMine);
        if (photonView.IsMine == true)
        {
            
            // AllBuffered also delivers the call to clients that join the room later.
            photonView.RPC("startgame",RpcTarget.AllBuffered);
        }
    }

    [PunRPC]
    public void startgame()
    {
        PhotonNetwork.LoadLevel("Main");
    }
}
