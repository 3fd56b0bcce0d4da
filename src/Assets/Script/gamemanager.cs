/*
 * Spawns the scene's networked actors. Every client creates its own player three seconds after
 * load, and only the master client creates the single boss at (0, 5) after four seconds. Releasing
 * Escape quits the application.
 */
using Photon.Pun;
using UnityEngine;

public class gamemanager : MonoBehaviourPunCallbacks
{
    
    public GameObject blueguy;
    public GameObject dudong;
    
    static bool spawn = false;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("spawnplayer", 3f);
        
        print("hi");
        if (PhotonNetwork.IsMasterClient == true)
        {
            Invoke("spawndodung", 4f);  
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            
            Application.Quit();
        }
    }

    void spawnplayer()
    {
       PhotonNetwork.Instantiate("blueguy", new Vector3(0, 0, 0), Quaternion.identity);
    }

    void spawndodung()
    {
        PhotonNetwork.Instantiate("dodung", new Vector3(0, 5, 0), Quaternion.identity);
    }

}
