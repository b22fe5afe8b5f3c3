/*
 * Moves by tilt times 0.5 each frame; without deltaTime, the speed follows the frame rate.
 */
using UnityEngine;

public class TileGame2 : MonoBehaviour
{
    private float speed;

    void Start()
    {
        speed = .5f;
    }

    void Update()
    {
        transform.Translate(Input.acceleration.x * speed, Input.acceleration.y * speed, 0);
    }
}
