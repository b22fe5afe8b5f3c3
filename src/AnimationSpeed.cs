/*
 * Runs a stirring minigame: each OnMouseDown on this object raises stirSpeed, and Update speeds up
 * the stick's stir clip as it climbs. Reaching 25 before the timer runs out wins, and the timer
 * reaching 0 first loses, with vibration. GameOver then updates the saved counters and loads the
 * transition scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AnimationSpeed : MonoBehaviour
{
    private Timer timer;
    public Animation anim;
    public float stirSpeed;

    public Text winText;
    private bool won, lost;
    private float vibrateTime;

    void Awake()
    {
        timer = GameObject.Find("timer").GetComponent<Timer>();

        anim = GameObject.Find("stick").GetComponent<Animator>().GetComponent<Animation>();
    }

    void Start()
    {
        vibrateTime = 0;

        winText.text = "";
    }

    void Update()
    {
        // The checks run in rising order and each overwrites the last, so the highest threshold
        // reached decides: stirSpeed 18 gives 1.5. Below 5 the speed is left as it was.
        if (stirSpeed >= 5)
        {
            anim["stir"].speed = 0.5f;
        }
        if (stirSpeed >= 10)
        {
            anim["stir"].speed = 1;
        }
        if (stirSpeed >= 17)
        {
            anim["stir"].speed = 1.5f;
        }
        if (stirSpeed >= 22)
        {
            anim["stir"].speed = 2;
        }
        // Each result stops Update, so GameOver starts once.
        if (stirSpeed >= 25 && timer.timerDuration > 0)
        {
            winText.text = "You Win";

            won = true;

            StartCoroutine("GameOver");
            enabled = false;
        }
        else if (stirSpeed < 25 && timer.timerDuration <= 0)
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

    void OnMouseDown()
    {
        stirSpeed++;
    }

    IEnumerator GameOver()
    {
        // Disabling the component in Update does not stop this coroutine, so it still runs after
        // the 3 second wait.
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
