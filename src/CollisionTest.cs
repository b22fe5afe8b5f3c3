/*
 * Latches collided to true once a 2D trigger is entered by an object named Player, and never
 * resets it.
 */
using UnityEngine;

public class CollisionTest : MonoBehaviour
{
    public bool collided;

    void Start()
    {
        collided = false;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "Player")
            collided = true;
    }
}
