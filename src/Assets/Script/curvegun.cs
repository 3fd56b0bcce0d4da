using UnityEngine;

public class curvegun : MonoBehaviour
{
    public int speed = 20;

    Rigidbody bulletBody;
    // Start is called before the first frame update
    void Start()
    {
        bulletBody = GetComponent<Rigidbody>();
        Destroy(this.gameObject, 2f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(speed*Time.deltaTime, 0, 0));
        // Turning -20 degrees/s while moving along local x bends the path clockwise. Over its 2 s
        // life the bullet turns about 40 degrees.
        transform.Rotate(new Vector3(0, 0, -20 * Time.deltaTime));
    }
}
