/*
 * Networked player character. Only the owning client reads input: it moves and double-jumps the
 * Rigidbody2D, dashes using recharging charges, aims and fires networked bullets, and pulls the
 * camera after itself. Remote copies only mirror facing and position through RPCs. Enemy bullets
 * cost a heart and start a short blinking invincibility, and health regrows by one every 20
 * seconds. Zero health or touching a Die trigger destroys the player on every client.
 */
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using UnityEngine.Experimental.PlayerLoop;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class bluegaycontroller : MonoBehaviourPunCallbacks
{
    public float speed = 15f;
    public float jumpforce = 800f;
    public float dashforce = 300f;
    public int jumpcount;
    Rigidbody2D playerbody;
    SpriteRenderer renderer;
    public GameObject angleObj;
    Animator ani;
    bool onair;
    /// <summary>
    /// Current dash charges; Dash refills one every three seconds, up to two.
    /// </summary>
    private int dashcount = 2;
    private bool Dashing = false;
    public int health = 3;
    /// <summary>
    /// Static, so one value is shared by every instance of this class, owned or remote.
    /// </summary>
    public static bool forward = true;
    public GameObject bullet;
    public GameObject bulletposition;
    
    public Transform rotation;
    public GameObject Camera;
    private float distancex;
    private float distancey;

    float dashtime;
    public GameObject UI;
    public Text dash;
    AudioSource ass;
    public AudioClip shooting;
    public bool invincibility;
    /// <summary>
    /// Must hold at least three heart objects, indexed 0 to 2 by the hit and heal code.
    /// </summary>
    public List<GameObject> heart = new List<GameObject>();
    /// <summary>
    /// Lets only one 20-second heal timer run at a time.
    /// </summary>
    bool heal = true;
    public SpriteRenderer playerimage;
    
    public Text Nickname;


    void Awake()
    {
        Camera = GameObject.Find("Main Camera");
        // The owner shows its own nickname; remote copies show the nickname of the player who owns
        // this view.
        Nickname.text = photonView.IsMine ? PhotonNetwork.LocalPlayer.NickName : photonView.Owner.NickName;
    }
    void Start()
    {
        playerbody = GetComponent<Rigidbody2D>();
        renderer = GetComponent<SpriteRenderer>();
        ani = GetComponent<Animator>();
        ass = gameObject.AddComponent<AudioSource>();
        StartCoroutine("CheckAlive");
        // Remote copies hide this UI, so only the owner's HUD shows.
        if (!photonView.IsMine)
        {
            UI.SetActive(false);
            print("I'm not Mine");
        }

    }

    void Update()
    {
        move();
        
        if (photonView.IsMine)
        {
            distancex = transform.position.x - Camera.transform.position.x;
            // The +5 makes the camera settle five units above the player.
            distancey = transform.position.y - Camera.transform.position.y + 5;

            Vector3 direction = new Vector3(distancex / 10, distancey / 10, 0);

            // Each frame the camera covers a tenth of the remaining offset, so it eases in: 10
            // units behind moves it 1 unit, then 0.9, and so on.
            Camera.transform.Translate(direction);
           
           
            // Resets z to -10 so the camera stays in front of the 2D scene.
            Camera.transform.position =
                new Vector3(Camera.transform.position.x, Camera.transform.position.y, -10);

            dash.text = "DASH Count: " + dashcount;
        }

        if (heal == true)
        {
            // healing sets heal back to true after its 20 seconds, which starts the next cycle
            // here.
            StartCoroutine(healing());
            heal = false;
        }
        // Runs every frame on every copy, not only the owner's.
        Die();
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // Any collision, including with walls or other players, restores both jumps.
        jumpcount = 0;
        onair = false;
    }



    void OnCollisionExit2D(Collision2D other)
    {
        onair = true;
    }

    /// <summary>
    /// Direction comes from the sign of move only: positive dashes right at 20, negative dashes
    /// left at -20, and zero does nothing and spends no charge. Gravity is off for the 0.3-second
    /// dash and is set to 2 afterwards. Dashing stops move from overwriting the dash velocity.
    /// </summary>
    IEnumerator Indash(float move)
    {
        if (move > 0)
        {
            StartCoroutine("invincibilitytodash");
            ani.SetTrigger("dash");
            Dashing = true;
            playerbody.velocity = new Vector3(20, 0, 0);
            playerbody.gravityScale = 0;
            dashcount--;
            yield return new WaitForSeconds(.3f);

            Dashing = false;
            playerbody.velocity = new Vector3(0, 0, 0);
            playerbody.gravityScale = 2;
        }

        else if (move < 0)
        {
            StartCoroutine("invincibilitytodash");
            ani.SetTrigger("dash");
            Dashing = true;
            playerbody.velocity = new Vector3(-20, 0, 0);
            playerbody.gravityScale = 0;
            dashcount--;
            yield return new WaitForSeconds(.3f);

            Dashing = false;
            playerbody.velocity = new Vector3(0, 0, 0);
            playerbody.gravityScale = 2;
        }
    }

    void Dash(float move)
    {
        // Recharge example: with one charge used, just over 3 seconds of frames brings the count
        // back to 2 and resets the timer. While the count is at 2, the timer does not advance.
        if (dashcount < 2)
        {
            dashtime += Time.deltaTime;
        }

        if (dashtime > 3f && dashcount < 2)
        {
            dashcount++;
            dashtime = 0;
        }

        
            // Called only from move, so only the owner dashes; a zero axis value makes the started
            // dash do nothing.
            if (Input.GetKeyDown(KeyCode.LeftShift) && dashcount > 0)
            {
                StartCoroutine(Indash(move));
            }
        

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        print(other.tag);
        // Health changes only on the owning client.
        if (other.tag == "enemybullet"&&photonView.IsMine)
        {
            print(invincibility);
            if (invincibility != true)
            {
                health--;
                // Hide all three hearts, then show the first health of them: dropping from 3 to 2
                // leaves hearts 0 and 1 visible.
                for (int i = 0; i < 3; i++)
                {
                    heart[i].SetActive(false);
                }

                for (int i = 0; i < health; i++)
                {
                    heart[i].SetActive(true);
                }
                
            }
            
        }

        if (other.tag == "enemybullet")
        {
            // Runs on every copy, whether or not the player was already invincible, and each hit
            // starts another blinking run.
            StartCoroutine("invincibilitytodamage");
        }

        if (other.tag == "Die"&&photonView.IsMine)
        {
            observing.cameramoving = true;
            // Buffered, so clients that join later also destroy this player.
            photonView.RPC("DestroyP",RpcTarget.AllBuffered);
        }
    }

    void Die()
    {
        if (health<=0)
        {
            observing.cameramoving = true;
            // The RPC reaches all clients, and the direct call destroys this copy at once.
            photonView.RPC("DestroyP", RpcTarget.AllBuffered);
            DestroyP();
        }
    }

    IEnumerator invincibilitytodamage()
    {
        print("맞음");
        invincibility = true;
        
        // Ten 0.1-second steps, about one second in all, alternate between transparent and opaque;
        // the last step (i = 9) leaves the sprite visible.
        for (int i = 0; i < 10; i++)
        {
            if (i % 2 == 0)
            {
                yield return new WaitForSeconds(.1f);
                playerimage.color = new Color(255, 255, 255, 0);
            }
            else if (i % 2 == 1)
            {
                yield return new WaitForSeconds(.1f);
                playerimage.color = new Color(255, 255, 255, 255);
            }
        }
        invincibility = false;
    }

    IEnumerator healing()
    {
        yield return new WaitForSeconds(20f);
        // Restores at most one heart every 20 seconds, capped at three.
        if (health != 3)
        {
            health++;
            for (int i = 0; i < 3; i++)
            {
                heart[i].SetActive(false);
            }

            for (int i = 0; i < health; i++)
            {
                heart[i].SetActive(true);
            }
        }
        heal = true;

    }
    
    IEnumerator CheckAlive()
    {
        while (true)
        {
        yield return new WaitForSeconds(1f);
        if (health > 0 && photonView.IsMine)
        {
        // While alive, the owner sends its position to every copy once a second, and ImAlive
        // applies it on the remote copies.
        photonView.RPC("ImAlive", RpcTarget.All, gameObject.transform.position);
        }
        }
    }

    IEnumerator invincibilitytodash()
    {
        print("무적");
        invincibility = true;
        yield return new WaitForSeconds(.2f);
        invincibility = false;
    }
    void move()
    {
        if (photonView.IsMine)
        {
            if (Input.GetAxisRaw("Horizontal") != 0)
            {
                // Sent to all clients and buffered on every frame a horizontal key is held, so
                // every copy faces the same way.
                photonView.RPC("Flip", RpcTarget.AllBuffered, Input.GetAxisRaw("Horizontal"));
                
            }
            


            ani.SetBool("onair", onair);

            if (Input.GetKeyDown(KeyCode.Space))
            {
                // jumpcount allows two jumps before the next collision. Zeroing velocity first
                // gives each jump the same lift, whatever the current fall speed.
                if (jumpcount == 0)
                {
                    playerbody.velocity = Vector2.zero;

                    playerbody.AddForce(new Vector2(0, jumpforce));

                    jumpcount++;
                }

                else if (jumpcount == 1)
                {
                    playerbody.velocity = Vector2.zero;

                    playerbody.AddForce(new Vector2(0, jumpforce));

                    jumpcount++;
                }
            }


            if (Input.GetMouseButtonDown(0))
            {
                ass.clip = shooting;
                ass.Play();
                // Photon spawns the "bullet" prefab on every client at the muzzle's current
                // position and rotation.
                PhotonNetwork.Instantiate("bullet", bulletposition.transform.position, bulletposition.transform.rotation);
            }


            float move = Input.GetAxis("Horizontal");

            if (Input.GetAxisRaw("Horizontal") < 0)
            {
                renderer.flipX = Input.GetAxisRaw("Horizontal") == -1;
                ani.SetBool("running", true);
                // Left-facing muzzle: 1.005 units left of the player and 1.51 above, rotated 180
                // degrees.
                bulletposition.transform.position =
                    new Vector3(transform.position.x - 1.005f, transform.position.y + 1.51f,
                        bulletposition.transform.position.z);
                bulletposition.transform.rotation = Quaternion.Euler(0, 0, 180);
                forward = false;
                ani.SetBool("running", true);
            }

            if (Input.GetAxisRaw("Horizontal") == 0)
            {
                bulletposition.transform.position = new Vector3(bulletposition.transform.position.x,
                    transform.position.y + 1.51f, bulletposition.transform.position.z);
                if (forward == false)
                {
                    bulletposition.transform.rotation = Quaternion.Euler(0, 0, 180);
                }

                if (forward == true)
                {
                    bulletposition.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
            }

            if (Input.GetAxisRaw("Horizontal") > 0)
            {
                renderer.flipX = Input.GetAxisRaw("Horizontal") == -1;
                ani.SetBool("running", true);
                bulletposition.transform.position =
                    new Vector3(transform.position.x + 1.005f, transform.position.y + 1.51f,
                        bulletposition.transform.position.z);
                bulletposition.transform.rotation = Quaternion.Euler(0, 0, 0);
                if (Input.GetKeyDown(KeyCode.W))
                {
                    // The W-held block further down also runs in this frame and sets the final
                    // muzzle position and angle.
                    bulletposition.transform.position =
                        new Vector3(transform.position.x - .845f, transform.position.y + 2.53f,
                            bulletposition.transform.position.z);
                    bulletposition.transform.rotation = Quaternion.Euler(0, 0, 44);
                }

                forward = true;
            }

            if (Input.GetAxisRaw("Horizontal") == 0)
            {
                ani.SetBool("running", false);
            }


            Dash(move);

            // Diagonal upward aim: 133 degrees when facing left and 44 when facing right, with the
            // muzzle 0.845 units to that side and 2.53 above the player.
            if (Input.GetKey(KeyCode.W))
            {
                ani.SetBool("up", true);
                if (forward == false)
                {
                    bulletposition.transform.position =
                        new Vector3(transform.position.x - .845f, transform.position.y + 2.53f,
                            bulletposition.transform.position.z);
                    bulletposition.transform.rotation = Quaternion.Euler(0, 0, 133);
                }

                if (forward == true)
                {
                    bulletposition.transform.position =
                        new Vector3(transform.position.x + .845f, transform.position.y + 2.53f,
                            bulletposition.transform.position.z);
                    bulletposition.transform.rotation = Quaternion.Euler(0, 0, 44);
                }
            }

            if (Input.GetKeyUp(KeyCode.W))
            {
                ani.SetBool("up", false);
            }

            float velocityX = speed * move;

            // Skipped while dashing so walking speed does not replace the dash velocity. Vertical
            // velocity is kept, so gravity and jumps still act.
            if (Dashing != true)
            {
                playerbody.velocity = new Vector3(velocityX, playerbody.velocity.y, 0);
            }
            
        }
    }

    [PunRPC]
    void Flip(float axis)
    {
        renderer.flipX = axis == -1;
    }

    [PunRPC]
    void DestroyP()
    {
        Destroy(this.gameObject);
    }

    void stop()
    {
        playerbody.velocity = Vector2.zero;
    }
    [PunRPC]
    


    void ImAlive(Vector3 position)
    {
        if(!photonView.IsMine)
           transform.position = position;
    }
}
