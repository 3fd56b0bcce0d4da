/*
 * Pans the camera with the arrow-key axes at speed units per second, only while the shared static
 * flag cameramoving is true.
 */
using UnityEngine;

public class observing : MonoBehaviour
{
    public static bool cameramoving = false;
    public float speed = 10f;

    // Update is called once per frame
    void Update()
    {
        if (cameramoving == true)
        {
            transform.Translate(new Vector3(Input.GetAxis("Horizontal") * speed * Time.deltaTime,
                Input.GetAxis("Vertical") * speed * Time.deltaTime, 0));
        }
    }
}
