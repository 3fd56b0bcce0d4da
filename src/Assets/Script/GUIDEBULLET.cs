/*
 * Homing enemy bullet. On spawn it locks onto the player the boss reports as farthest and turns to
 * face it. It then flies along its local up axis and turns toward that target a little each frame.
 * It removes itself after three seconds or when it touches a Player-tagged collider.
 */
using UnityEngine;

public class GUIDEBULLET : MonoBehaviour
{
    public int speed = 6;

    public GameObject boss;
    
    GameObject target;
    // Start is called before the first frame update
    void Start()
    {
        // "dodung(Clone)" is the name Unity gives an instantiated copy of the dodung prefab, and
        // Start needs that object to carry bossAi.
        boss = GameObject.Find("dodung(Clone)");
        Destroy(this.gameObject, 3f);
        target = boss.GetComponent<bossAi>().biggest;
        print(boss.GetComponent<bossAi>().lowest);
        if (target != null)
        {

            

            float angle = Mathf.Atan2(transform.position.y - target.transform.position.y, transform.position.x - target.transform.position.x) * Mathf.Rad2Deg;

            // Adding 90 degrees makes local up, the axis Update moves along, point from the bullet
            // toward the target instead of away from it.
            transform.rotation = Quaternion.AngleAxis(angle + 90, Vector3.forward);
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
        if (target != null)
        {
            Quaternion rotation
                = Quaternion.AngleAxis(Mathf.Atan2(transform.position.y - target.transform.position.y,
                                           transform.position.x - target.transform.position.x) * Mathf.Rad2Deg + 90,
                    Vector3.forward);

            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag =="Player")
        {
            Destroy(this.gameObject);
        }
    }
}
