/*
 * Decides the ingredient minigame by watching FishScript.done, which only turns true after snake,
 * eye and fish are clicked in that order. Finishing before the timer's whole-second value reaches
 * 0 wins, and reaching 0 first loses, with vibration. GameOver then updates the saved counters and
 * loads the transition scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IngredientEndGame : MonoBehaviour
{
    private Timer timer;
    private Text text;
    private bool won, lost;
    private FishScript fish;
    private float vibrateTime;

    void Awake()
    {
        timer = GameObject.Find("timer").GetComponent<Timer>();
        text = GetComponent<Text>();

        fish = GameObject.Find("fish").GetComponent<FishScript>();
    }

    void Start()
    {
        vibrateTime = 0;
        text.text = "";
	}
	
	void Update()
    {
        // With 1.8 s left the cast gives 1, so done still wins; at 0.8 the cast already gives 0.
        if ((int) timer.timerDuration > 0 && fish.done)
        {
            text.text = "You Win";

            won = true;

            StartCoroutine("GameOver");
            enabled = false;
        }
        else if ((int) timer.timerDuration <= 0 && !fish.done)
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
        else if (won)
        {
            PlayerPrefs.SetInt("Games Completed", PlayerPrefs.GetInt("Games Completed") + 1);
        }

        SceneManager.LoadScene("TransitionScene");
    }
}
