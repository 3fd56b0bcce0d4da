/*
 * Single-player character with no networking. Each frame it reads input to run by moving the
 * transform, double-jump with animation triggers, flip the sprite and trigger an attack animation.
 * An enemy bullet costs one health and gives two seconds of invincibility.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Experimental.PlayerLoop;
using UnityEngine.Serialization;

public class jaymecontroller : MonoBehaviour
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
    public int health = 3;
    public bool invincibility;

    void Start()
    {
        playerbody = GetComponent<Rigidbody2D>();
        renderer = GetComponent<SpriteRenderer>();
        ani = GetComponent<Animator>();
    }

    void Update()
    {
        print(jumpcount);
        
        ani.SetBool("onair", onair);
        
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Two jumps are allowed until the next collision resets jumpcount. Velocity is zeroed
            // first, so each jump gives the same lift.
            if (jumpcount == 0)
            {
                playerbody.velocity = Vector2.zero;
                
                playerbody.AddForce(new Vector2(0, jumpforce));
                    
                ani.SetTrigger("jumping");
                
                jumpcount++;
            }
            
            else if (jumpcount == 1)
            {
                playerbody.velocity = Vector2.zero;
                
                playerbody.AddForce(new Vector2(0, jumpforce));

                ani.SetTrigger("doublejumping");

                jumpcount++;
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            ani.SetTrigger("Attack");
        }
        
        float move = Input.GetAxis("Horizontal");
        
        if (Input.GetAxisRaw("Horizontal")  < 0)
        {
            // Inside this branch the axis is negative, so the flip is true only when the raw axis
            // is exactly -1.
            renderer.flipX = Input.GetAxisRaw("Horizontal") == -1;
            ani.SetBool("running", true);
        }
        
        if (Input.GetAxisRaw("Horizontal")  > 0)
        {
            // A positive axis always makes this false, so the sprite faces its default side.
            renderer.flipX = Input.GetAxisRaw("Horizontal") == -1;
            ani.SetBool("running", true);
        }
        
        if (Input.GetAxisRaw("Horizontal") == 0)
        {
            ani.SetBool("running", false);
        }
        

        float velocityX = speed*move;
        Vector3 direction = new Vector3(velocityX, 0, 0);
        // Moves the transform directly instead of setting Rigidbody velocity; a full axis gives 15
        // units a second.
        transform.Translate(direction*Time.deltaTime);
    }
    
    private void OnCollisionEnter2D(Collision2D other)
    {
        // Any collision restores both jumps.
        jumpcount = 0;
        onair = false;
    }

    void OnCollisionExit2D(Collision2D other)
    {
        onair = true;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "enemybullet")
        {
            print("hi1");
            // A hit while invincible costs nothing; otherwise health drops by one and the 2-second
            // window starts.
            if (invincibility != true)
            {
                print("hi2");
                health--;
                
                StartCoroutine("invincibilitytodamage");
            }
        }
    }

    IEnumerator invincibilitytodamage()
    {
        invincibility = true;
        yield return new WaitForSeconds(2f);
        invincibility = false;
    }
    IEnumerator invincibilitytodash()
    {
        invincibility = true;
        yield return new WaitForSeconds(.3f);
        invincibility = false;
    }
}
