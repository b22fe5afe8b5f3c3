/*
 * Runs a stay-still minigame: Start records the device's acceleration as a baseline, and once the
 * shared Timer has started, moving any axis more than 0.07 from it loses. Holding still until the
 * timer's whole-second value reaches 0 wins. A loss shows the monster face with its sound and
 * vibrates, and GameOver then updates the saved counters and loads the transition scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DontMove : MonoBehaviour
{
    private Text text;
    private Timer timer;
    private bool lost, won;
    private float accelx, accely, accelz;
    private float vibrateTime;
    private GameObject monster, monsterFace;

    void Awake()
    {
        text = GetComponent<Text>();

        monster = GameObject.Find("monster");
        monsterFace = GameObject.Find("monster face");

        timer = GameObject.Find("Timer").GetComponent<Timer>();
    }

    void Start()
    {
        lost = false;
        won = false;

        text.text = "";

        vibrateTime = 0;

        accelx = Input.acceleration.x;
        accely = Input.acceleration.y;
        accelz = Input.acceleration.z;
    }

    /// <summary>
    /// Re-runs Start when the scene at build index 3 loads, clearing the flags and taking a fresh
    /// baseline.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (level == 3)
        {
            Start();
        }
    }

    void Update()
    {
        if (timer.timerStarted)
        {
            // Once lost is true the first branch fails and the else keeps it true, so a loss
            // sticks. Example: with baseline x 0.10, a reading of 0.18 passes 0.17 and loses.
            if (!(Input.acceleration.x > accelx + .07f ||
            Input.acceleration.x < accelx - .07f ||
            Input.acceleration.y > accely + .07f ||
            Input.acceleration.y < accely - .07f ||
            Input.acceleration.z > accelz + .07f ||
            Input.acceleration.z < accelz - .07f) && !lost && !won)
                lost = false;
            else if (!won)
                lost = true;

            // Timer stops counting just below 0 and the int cast truncates toward zero, so this
            // matches for any value under 1, such as 0.6.
            if ((int) timer.timerDuration == 0 && !lost)
            {
                text.text = "You Win";

                won = true;

                StartCoroutine("GameOver");
                enabled = false;
            }
            else if ((int) timer.timerDuration > 0 && lost)
            {
                monsterFace.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                Destroy(monster);

                if (!monsterFace.GetComponent<AudioSource>().isPlaying)
                {
                    monsterFace.GetComponent<AudioSource>().Play();
                }

                text.text = "You Lose";

                while (vibrateTime < 5)
                {
                    Handheld.Vibrate();
                    vibrateTime += Time.deltaTime;
                }

                StartCoroutine("GameOver");
                enabled = false;
            }
            else
            {
                text.text = "";
            }
        }
        else
        {
            // Movement before the countdown starts is not counted.
            lost = false;
        }
    }

    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(3);

        if (lost)
        {
            PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") - 1);
        }
        else if (won)
        {
            PlayerPrefs.SetInt("Games Completed", PlayerPrefs.GetInt("Games Completed") + 1);
        }

        SceneManager.LoadScene("TransitionScene");
    }
}
