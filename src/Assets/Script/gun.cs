using UnityEngine;

public class gun : MonoBehaviour
{
    public int speed = 8;

    Rigidbody bulletBody;
    GameObject target;
    
    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.Find("dodung");
        bulletBody = GetComponent<Rigidbody>();
        Destroy(this.gameObject, 5f);
    }

    // Update is called once per frame
    void Update()
    {
        // The bullet moves along local x, so it flies the way its spawn rotation points.
        transform.Translate(new Vector3(speed*Time.deltaTime, 0, 0));
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // This only removes the bullet; any damage is applied by the script on the object that was
        // hit.
        if (other.tag == "enemy")
        {
            Destroy(this.gameObject);
        }
    }
}
