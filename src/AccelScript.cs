/*
 * Moves the object each frame by the device's x and y acceleration.
 */
using UnityEngine;

public class AccelScript : MonoBehaviour
{
    void Update()
    {
        transform.Translate(Input.acceleration.x * Time.deltaTime, Input.acceleration.y * Time.deltaTime, 0);
    }
}
