/*
 * Boss enemy that bobs between two heights and takes damage from bullet hits until it deactivates.
 * Every frame it finds the nearest and farthest Player-tagged objects for its bullets to aim at.
 * Only the master client fires: every two seconds it picks a random pattern, either a
 * curved-bullet burst, one big bullet or one homing bullet. Photon spawns each bullet on every
 * client.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bossAi : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// At 6 damage per bullet, 4000 health takes 667 hits.
    /// </summary>
    public int maxhealth = 4000;
    public int currenthealth;
    public HealthBar healthBar;

    float firstPatterntime = 2f;
    /// <summary>
    /// True while heading toward position1, the upper end; position2 is the lower end.
    /// </summary>
    public bool up;
    private float distancey;

    public Vector3 position1;
    public Vector3 position2;

    public GameObject curvebullet;
    public GameObject bigBullet;
    public GameObject guidebullet;

    int mode;
    /// <summary>
    /// True while a pattern coroutine is waiting, so only one pattern is scheduled at a time.
    /// </summary>
    bool firstPatternDelay = false;
    List<GameObject> enemies = new List<GameObject>();

    float degree = 0;

    private float lowestdistance;
    public GameObject lowest;
    public GameObject biggest;
    private float biggestdistance;


    void Awake()
    {
        currenthealth = maxhealth;
        healthBar.Sethealth(maxhealth);
    }

    // Start is called before the first frame update
    void Start()
    {
        currenthealth = maxhealth;
        healthBar.Sethealth(maxhealth);
    }

    // Update is called once per frame
    void Update()
    {
        print("hi");
        findclose();
        healthBar.Sethealth(currenthealth);
        move();
        degree += Time.deltaTime * 10;

        if (degree > 360)
        {
            degree = 0;
        }

        // With int arguments Range excludes the upper bound, so mode is 1, 2 or 3. It is rerolled
        // every frame, and a pattern uses whatever value holds when its wait ends.
        mode = Random.Range(1, 4);

        Die();
        if (firstPatternDelay == false)
        {
            // Non-master clients never schedule patterns, though they still move, track targets
            // and take damage.
            if (!PhotonNetwork.IsMasterClient) return;

            print("gi");
            firstPatternDelay = true;

            StartCoroutine(bossPattern());
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "bullet")
        {
            currenthealth -= 6;
            Destroy(other);
        }
    }

    IEnumerator bossPattern()
    {
        yield return new WaitForSeconds(firstPatterntime);

        // Cleared before firing, so the next Update schedules another pattern two seconds later.
        firstPatternDelay = false;

        if (mode == 1)
        {
            // Five volleys 0.1 seconds apart, each with six bullets 60 degrees apart, give 30
            // bullets. Each volley reads degree when it fires, so later volleys are turned
            // slightly.
            Invoke("bosspatternfirst", 0);
            Invoke("bosspatternfirst", 0.1f);
            Invoke("bosspatternfirst", 0.2f);
            Invoke("bosspatternfirst", 0.3f);
            Invoke("bosspatternfirst", 0.4f);
        }

        if (mode == 2)
        {
            bigshoot();
        }

        if (mode == 3)
        {
            guideshoot();
        }
    }

    void move()
    {
        // The direction flips 0.2 units short of each end.
        if (transform.position.y >= position1.y - 0.2)
        {
            up = false;
        }

        if (transform.position.y <= position2.y + 0.2)
        {
            up = true;
        }

        if (up == true)
        {
            distancey = transform.position.y - position1.y;
            // Within one unit below position1 the boss moves at a speed equal to the remaining
            // gap, easing in: 0.5 below gives 0.5 units a second upward. Farther away it climbs at
            // 1 unit a second.
            if (distancey > -1f)
            {
                transform.Translate(0, -distancey * Time.deltaTime, 0);
            }
            else
            {
                transform.Translate(0, 1 * Time.deltaTime, 0);
            }
        }

        if (up == false)
        {
            distancey = transform.position.y - position2.y;
            // The same easing applies toward position2 from above; otherwise the boss descends at
            // 1 unit a second.
            if (distancey < 1f)
            {
                transform.Translate(0, -distancey * Time.deltaTime, 0);
            }
            else
            {
                transform.Translate(0, -1 * Time.deltaTime, 0);
            }
        }
    }

    private void bosspatternfirst()
    {
        print("curveshoot");
        PhotonNetwork.Instantiate("CurveBullet", transform.position, Quaternion.Euler(0, 0, 0 + degree));
        PhotonNetwork.Instantiate("CurveBullet", transform.position, Quaternion.Euler(0, 0, 60 + degree));
        PhotonNetwork.Instantiate("CurveBullet", transform.position, Quaternion.Euler(0, 0, 120 + degree));
        PhotonNetwork.Instantiate("CurveBullet", transform.position, Quaternion.Euler(0, 0, 180 + degree));
        PhotonNetwork.Instantiate("CurveBullet", transform.position, Quaternion.Euler(0, 0, 240 + degree));
        PhotonNetwork.Instantiate("CurveBullet", transform.position, Quaternion.Euler(0, 0, 300 + degree));
    }

    void bigshoot()
    {
        PhotonNetwork.Instantiate("bigBullet", transform.position, Quaternion.Euler(0, 0, 0));
    }

    void guideshoot()
    {
        PhotonNetwork.Instantiate("guidebullet", transform.position, Quaternion.Euler(0, 0, 0));
    }

    void findclose()
    {
        lowestdistance = 1000;
        enemies = new List<GameObject>();
        // A 1000 by 1000 box centred on the boss gathers every collider in range.
        Collider2D[] colliders = Physics2D.OverlapBoxAll(transform.position, new Vector2(1000f, 1000f), 0);

        foreach (Collider2D col in colliders)
        {
            if (col.tag == "Player")
            {
                enemies.Add(col.gameObject);
            }
        }
        
        for (int i = 0; i < enemies.Count; i++)
        {
            // Starting from 1000, the first player closer than that becomes lowest, and any closer
            // player replaces it. If no players are found, lowest and biggest keep their old
            // values.
            if (Vector2.Distance(transform.position, enemies[i].transform.position) < lowestdistance)
            {
                lowestdistance = Vector2.Distance(transform.position, enemies[i].transform.position);
                lowest = enemies[i];
            }
            
        }

        biggestdistance = 0;
        enemies = new List<GameObject>();
        foreach (Collider2D col in colliders)
        {
            if (col.tag == "Player")
            {
                enemies.Add(col.gameObject);
            }
        }
        
        for (int i = 0; i < enemies.Count; i++)
        {
            // Starting from 0, the farthest player ends up in biggest.
            if (Vector2.Distance(transform.position, enemies[i].transform.position) > biggestdistance)
            {
                biggestdistance = Vector2.Distance(transform.position, enemies[i].transform.position);
                biggest = enemies[i];
            }
        }
    }

    void Die()
    {
        if (currenthealth <= 0)
        {
            // Deactivating also stops Update and any running coroutines, so no further patterns
            // fire.
            this.gameObject.SetActive(false);
        }
    }


    [PunRPC]
    void setbiggest(GameObject enemy)
    {
        biggest = enemy;
    }

    [PunRPC]
    void setlowest(GameObject enemy)
    {
        lowest = enemy;
    }
}
