/*
 * Sets the Rigidbody2D to the public velocity every physics step, overriding forces and
 * collisions.
 */
using UnityEngine;

public class GhostMovement : MonoBehaviour
{
    private Rigidbody2D body2d;
    public Vector2 velocity = Vector2.zero;

    void Awake ()
    {
        body2d = GetComponent<Rigidbody2D>();
	}

    void FixedUpdate()
    {
        body2d.velocity = velocity;
    }
}
