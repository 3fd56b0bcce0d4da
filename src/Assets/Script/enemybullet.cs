/*
 * Holds one public findPlayer method whose body is empty.
 */
using UnityEngine;

public class enemybullet : MonoBehaviour
{

    public void findPlayer()
    {
       
    }
}
