using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    //how long is the timer for
    public float timerDuration;

    //how long to wait after the level loads before the countdown starts
    public float timerDelay;
    public bool delay;

    //so the game only ends when the timer hits 0 after it starts
    public bool timerStarted;

    private Text text;

    void Awake()
    {
        text = GetComponent<Text>();
    }

    void Setup()
    {
        timerStarted = false;
    }

    void Update()
    {
        // Counting stops once the duration is below zero, so it ends slightly negative, e.g.
        // -0.016.
        if (timerDuration >= 0 && Time.timeSinceLevelLoad >= timerDelay)
        {
            timerStarted = true;

            timerDuration -= Time.deltaTime;

            // Truncation shows 0 for the whole last second.
            text.text = ((int) timerDuration).ToString();
        }
    }
}
