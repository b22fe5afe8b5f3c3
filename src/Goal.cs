/*
 * Decides a reach-the-goal minigame: collobj's CollisionTest reports whether the Player entered
 * its trigger. Doing so while the timer's whole-second value is above 0 wins, and the timer
 * reaching 0 without it loses. The result shows in this Text, a loss also vibrates, and GameOver
 * updates the saved counters before loading the transition scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Goal : MonoBehaviour
{
    private Text text;
    private Timer timer;
    private CollisionTest colltest;
    public GameObject collobj;
    private bool won, lost;
    private float vibrateTime;

    void Awake()
    {
        text = GetComponent<Text>();
        timer = GameObject.Find("Timer").GetComponent<Timer>();

        colltest = collobj.GetComponent<CollisionTest>();
    }

    void Setup()
    {
        won = true;
        lost = true;

        text.text = "";

        vibrateTime = 0;
    }

    void Update()
    {
        // Each result stops Update, so GameOver starts once.
        if ((int) timer.timerDuration > 0 && colltest.collided)
        {
            text.text = "You Win";

            won = true;

            StartCoroutine("GameOver");
            enabled = false;
        }
        else if ((int) timer.timerDuration <= 0 && !colltest.collided)
        {
            text.text = "You Lose";

            while (vibrateTime < 5)
            {
                Handheld.Vibrate();
                vibrateTime += Time.deltaTime;
            }

            lost = true;

            StartCoroutine("GameOver");
            enabled = false;
        }
    }

    IEnumerator GameOver()
    {
        // The coroutine keeps running after the component disables itself in Update.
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
