/*
 * On click, the eye is removed only after the object named snake has lost its SpriteRenderer;
 * otherwise the wrong sound plays.
 */
using UnityEngine;

public class EyeScript : MonoBehaviour
{
    public AudioClip splash, wrong;
    public GameObject snake;

    void OnMouseDown()
    {
        if (GameObject.Find("snake").GetComponent<SpriteRenderer>() == null)
        {
            GetComponent<AudioSource>().PlayOneShot(splash, .9f);
            Destroy(gameObject.GetComponent<SpriteRenderer>());
            // Without the collider, OnMouseDown stops firing.
            Destroy(gameObject.GetComponent<BoxCollider>());
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(wrong, .9f);
        }
    }
}
