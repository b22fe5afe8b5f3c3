/*
 * Steers sideways by tilt while sinking 0.12 units every frame.
 */
using UnityEngine;

public class Tilt : MonoBehaviour
{
    private float speed;

    void Start()
    {
        speed = .3f;
    }

    void Update () {
        transform.Translate(Input.acceleration.x * speed, -.12f, 0);
	}
}
