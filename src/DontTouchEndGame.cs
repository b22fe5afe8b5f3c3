/*
 * Decides the don't-touch minigame: a touch flagged by the ScreenCollider's DontTouch marks the
 * round lost, and the round is won if the timer's whole-second value reaches 0 first. A loss
 * vibrates, plays the monkey's sound, stops the camera's audio and turns the monkey sprite opaque
 * white. GameOver then updates the saved counters and loads the transition scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DontTouchEndGame : MonoBehaviour
{
    private Text text;
    private Timer timer;
    private DontTouch dontTouch;
    private GameObject monkey;
    private bool lost,won;
    private float vibrateTime;

    void Awake()
    {
        text = GetComponent<Text>();

        monkey = GameObject.Find("monkey");

        timer = GameObject.Find("Timer").GetComponent<Timer>();

        dontTouch = GameObject.Find("ScreenCollider").GetComponent<DontTouch>();
    }

    void Start()
    {
        // The flag is cleared here because DontTouch never resets it.
        dontTouch.touched = false;
        vibrateTime = 0;
        text.text = "";
    }

    /// <summary>
    /// Re-runs Start when the scene at build index 4 loads.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (level == 4)
        {
            Start();
        }
    }

    void Update()
    {
        if (dontTouch.touched)
        {
            lost = true;
        }

        // Win is tested first, so once the timer shows 0 a loss can no longer happen; the int cast
        // makes any value under 1 count as 0.
        if ((int)timer.timerDuration == 0 && !lost)
        {
            text.text = "You Win";

            won = true;

            StartCoroutine("GameOver");
            enabled = false;
        }
        else if ((int)timer.timerDuration > 0 && lost)
        {
            text.text = "You Lose";

            while (vibrateTime < 5)
            {
                Handheld.Vibrate();
                vibrateTime += Time.deltaTime;
            }

            if (!monkey.GetComponent<AudioSource>().isPlaying)
            {
                monkey.GetComponent<AudioSource>().Play();
            }

            Camera.main.GetComponent<AudioSource>().Stop();

            monkey.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

            lost = true;

            StartCoroutine("GameOver");
            enabled = false;
        }
        else if(!lost && !won)
        {
            text.text = "";
        }
    }

    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(3);

        if (lost)
        {
            PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") - 1);
        }
        else if(won)
        {
            PlayerPrefs.SetInt("Games Completed", PlayerPrefs.GetInt("Games Completed") + 1);
        }

        SceneManager.LoadScene("TransitionScene");
    }
}
