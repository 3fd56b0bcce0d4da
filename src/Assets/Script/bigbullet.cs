/*
 * Slow boss bullet aimed once, in Start, at the player nearest the boss. Update then moves it
 * along its local negative x axis, and it expires after five seconds.
 */
using UnityEngine;

public class bigbullet : MonoBehaviour
{
    public int speed = 5;
    public GameObject boss;
    

    // Start is called before the first frame update
    void Start()
    {
        boss = GameObject.Find("dodung(Clone)");
        Destroy(this.gameObject, 5f);
        print(boss.GetComponent<bossAi>().lowest);
        if (boss.GetComponent<bossAi>().lowest != null)
        {
            float angle = Mathf.Atan2(transform.position.y - boss.GetComponent<bossAi>().lowest.transform.position.y,
                transform.position.x - boss.GetComponent<bossAi>().lowest.transform.position.x) * Mathf.Rad2Deg;
            // Without the +90 used by the homing bullet, it is local negative x, not up, that
            // points toward the target.
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(-speed * Time.deltaTime, 0, 0));
    }


}
