/*
 * Runs a hold-to-win minigame on a screen-sized object: while mouse button 0 is held, time counts
 * up and the Timer text shows its whole seconds. Reaching 5 wins. Letting go after the hold has
 * started loses, which stops the camera's audio, plays this object's sound and swaps the
 * background sprite. GameOver then updates the saved counters and loads the transition scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TouchAndHold : MonoBehaviour
{
    private Text timerText;
    private float time;
    private bool held;
    private bool lost, won;
    private Text tdlg;
    private GameObject bg;
    public Sprite bgchange;
    private float vibrateTime;

    void Awake ()
    {
        timerText = GameObject.Find("Timer").GetComponent<Text>();
        tdlg = GameObject.Find("Touch/DLG").GetComponent<Text>();
        bg = GameObject.Find("background");

        float height = Camera.main.orthographicSize * 2f;
        float width = height * Screen.width / Screen.height;

        transform.localScale = new Vector3(width, height, 0);
    }

    void Start()
    {
        tdlg.text = "Touch";
        time = 0;
        timerText.text = time.ToString();

        held = false;
        won = false;
        lost = false;

        vibrateTime = 0;
    }

    void OnLevelWasLoaded(int level)
    {
        // Re-runs Start when the scene at build index 5 loads, resetting the text, time and flags.
        if (level == 5)
        {
            Start();
        }
    }

    void Update()
    {
        if (!lost)
        {
            // time can pass 5 by one frame, for example 4.99 + 0.02 = 5.01, which the win check
            // below accepts.
            if (Input.GetMouseButton(0) && time <= 5)
            {
                held = true;

                time += Time.deltaTime;

                tdlg.text = "Don't Let Go";
                timerText.text = ((int)time).ToString();
            }
            else
                held = false;
        }

        if (time >= 5)
        {
            tdlg.text = "You Win";
            won = true;

            StartCoroutine("GameOver");
            enabled = false;
        }
        else if (!held && time > 0)
        {
            // This branch needs time > 0, so the round waits for the first hold; holding 3.2 s and
            // then releasing leaves time at 3.2 and loses.
            tdlg.color = new Color(1, 1, 1);
            tdlg.text = "You Lose";

            while (vibrateTime < 5)
            {
                Handheld.Vibrate();
                vibrateTime += Time.deltaTime;
            }

            Camera.main.GetComponent<AudioSource>().Stop();

            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }

            bg.GetComponent<SpriteRenderer>().sprite = bgchange;

            lost = true;

            StartCoroutine("GameOver");
            enabled = false;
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
