/*
 * Follows the same click rule as the eye, one step later: the fish is removed only once the object
 * named eye has no SpriteRenderer, and done then tells IngredientEndGame the sequence is finished.
 */
using UnityEngine;

public class FishScript : MonoBehaviour
{
    public AudioClip splash, wrong;
    public GameObject eye;
    public bool done;

    void Start()
    {
        done = false;
    }

    void OnMouseDown()
    {
        if (GameObject.Find("eye").GetComponent<SpriteRenderer>() == null)
        {
            GetComponent<AudioSource>().PlayOneShot(splash, .9f);
            Destroy(gameObject.GetComponent<SpriteRenderer>());
            Destroy(gameObject.GetComponent<BoxCollider>());

            done = true;
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(wrong, .9f);
        }
    }
}
