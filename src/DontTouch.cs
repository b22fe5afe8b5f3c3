/*
 * Stretches this object over the camera view and sets touched when a new touch's ray hits any 3D
 * collider after the shared Timer has started; touched is not reset here.
 */
using UnityEngine;

public class DontTouch : MonoBehaviour
{
    public bool touched;
    private Timer timer;

    void Start()
    {
        // For example, orthographic size 5 on a 1080 by 1920 screen gives height 10 and width
        // 5.625.
        float height = Camera.main.orthographicSize * 2f;
        float width = height * Screen.width / Screen.height;

        transform.localScale = new Vector3(width, height, 0);

        touched = false;

        timer = GameObject.Find("Timer").GetComponent<Timer>();
    }

    void Update()
    {
        for (int i = 0; i < Input.touchCount; ++i)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
            RaycastHit hit;

            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if (Physics.Raycast(ray, out hit) && timer.timerStarted)
                {
                    touched = true;
                }
            }
        }
    }
}
