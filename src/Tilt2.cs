/*
 * Moves by tilt like TileGame2 at 0.23; below y -3.5 the vertical step uses Abs, so it cannot move
 * down.
 */
using UnityEngine;

public class Tilt2 : MonoBehaviour
{
    private float speed;

    void Start()
    {
        speed = .23f;
    }

    void Update()
    {
        if (transform.position.y >= -3.5)
            transform.Translate(Input.acceleration.x * speed, Input.acceleration.y * speed, 0);
        else
            transform.Translate(Input.acceleration.x * speed, Mathf.Abs(Input.acceleration.y) * speed, 0);
}
}
