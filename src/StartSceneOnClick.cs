/*
 * Stretches this object over the camera view and loads sceneName when a new touch's ray hits any
 * 3D collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartSceneOnClick : MonoBehaviour
{
    public string sceneName;

    void Start()
    {
        // The orthographic size is half the view height; width follows screen aspect.
        float height = Camera.main.orthographicSize * 2f;
        float width = height * Screen.width / Screen.height;

        transform.localScale = new Vector3(width, height, 0);
    }

    void Update()
    {
        // Only the first touch is checked, because i < 1 limits the loop to index 0; the ray may
        // hit any collider, not only this object's.
        for (int i = 0; i < 1 && i < Input.touchCount; i++)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
            RaycastHit hit;

            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if (Physics.Raycast(ray, out hit))
                {
                    SceneManager.LoadScene(sceneName);
                }
            }
        }
    }
}
