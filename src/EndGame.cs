/*
 * Decides the ghost-clearing minigame by reading SpawnGhost's live count each frame. Clearing
 * every ghost while the timer still reads 0 or more wins, and the timer's whole-second value
 * hitting 0 first loses. lost is public so DeleteGhost can stop removing ghosts after a loss.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndGame : MonoBehaviour
{
    private Text text;
    private Timer timer;
    private SpawnGhost spawnGhost;
    private float ghostsRem;
    private bool won;
    public bool lost;
    private bool ghostsInitialized;

    void Awake()
    {
        text = GetComponent<Text>();

        timer = GameObject.Find("Timer").GetComponent<Timer>();

        spawnGhost = GameObject.Find("Ghost Spawner").GetComponent<SpawnGhost>();
    }

    void Start()
    {
        ghostsInitialized = false;
        won = false;
        lost = false;

        text.text = "";
    }

    void Update()
    {
        // SpawnGhost's count stays 0 until its Update runs, so the first 0 read is replaced by 1
        // to avoid an instant win; if that first 0 comes from real clearing, the win is only
        // delayed one frame.
        if (spawnGhost.ghostsRem == 0 && !ghostsInitialized)
        {
            ghostsRem = 1;
            ghostsInitialized = true;
        }
        else
        {
            ghostsRem = spawnGhost.ghostsRem;
        }

        if ((int) timer.timerDuration >= 0 && ghostsRem == 0 && !lost)
        {
            text.text = "You Win";

            won = true;

            StartCoroutine("GameOver");
            enabled = false;
        }
        else if ((int) timer.timerDuration == 0 && !won)
        {
            text.text = "You Lose";

            lost = true;

            StartCoroutine("GameOver");
            enabled = false;
        }
        else if (!lost && !won)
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
