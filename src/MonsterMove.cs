/*
 * Slides right at 2 units per second until x reaches 5; the last step can pass 5.
 */
using UnityEngine;

public class MonsterMove : MonoBehaviour
{
    void Update()
    {
        Vector3 newpos = transform.position;

        newpos.x += 2 * Time.deltaTime;

        if(transform.position.x < 5)
            transform.position = newpos;
    }
}
