/*
 * First click step: EyeScript checks for the removed SpriteRenderer, and removing the collider
 * stops further clicks.
 */
using UnityEngine;

public class SnakeScript : MonoBehaviour
{
    public AudioClip splash;

    void OnMouseDown()
    {
        GetComponent<AudioSource>().PlayOneShot(splash, .9f);
        Destroy(gameObject.GetComponent<SpriteRenderer>());
        Destroy(gameObject.GetComponent<BoxCollider>());
    }
}
