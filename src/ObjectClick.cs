/*
 * Counts ghosts through OnClick, which plays a click sound on each call. Reaching 20 while the
 * timer is above 0 wins, and the timer reaching 0 with fewer loses, with vibration. winText shows
 * the result, and GameOver updates the saved counters before loading the transition scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class ObjectClick : MonoBehaviour
{
    public float ghosts;
    public AudioClip click;

    public Text winText;

    private Timer timer;

    private bool won, lost;

    private float vibrateTime;

    void Awake()
    {
        timer = GameObject.Find("timer").GetComponent<Timer>();
    }

    void Start()
    {
        winText.text = "";
        vibrateTime = 0;
    }

    void Update()
    {
        // These compare the raw float rather than its int cast, so the loss waits until the timer
        // actually drops to 0 or below.
        if (ghosts >= 20 && timer.timerDuration > 0)
        {
            winText.text = "You Win";

            won = true;

            StartCoroutine("GameOver");
            enabled = false;
        }
        else if (ghosts < 20 && timer.timerDuration <= 0)
        {
            winText.text = "You Lose";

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

    public void OnClick()
    {
        ghosts++;

        GetComponent<AudioSource>().PlayOneShot(click, 0.9f);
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
