/*
 * While the ghost round is not lost, each new touch casts a 3D ray from the main camera and
 * destroys the first object it hits, whatever that object is.
 */
using UnityEngine;

public class DeleteGhost : MonoBehaviour
{
    private EndGame endgame;

    void Awake()
    {
        // The slash makes Find look up a child by its hierarchy path.
        endgame = GameObject.Find("Win/Game Over").GetComponent<EndGame>();
    }

    void Update()
    {
        if (!endgame.lost)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                RaycastHit hit;

                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(ray, out hit))
                    {
                        Destroy(hit.transform.gameObject);
                    }
                }
            }
        }
    }
}
