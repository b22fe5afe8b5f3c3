/*
 * Shows the saved lives and completed-game count between minigames and reacts to the first touch
 * whose ray hits any 3D collider. With lives left and fewer than 10 wins, it loads a random scene
 * from scenes. At 0 lives it shows GAME OVER, plays its sound and returns to TitleScene, and at 10
 * wins it shows YOU WIN and returns there too.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class TransitionControl : MonoBehaviour
{
    private Text lives, gamesWon;

    public string[] scenes;

    void Start()
    {
        lives = GameObject.Find("Lives").GetComponent<Text>();
        gamesWon = GameObject.Find("GamesWon").GetComponent<Text>();

        lives.text = "Lives: " + PlayerPrefs.GetInt("Lives");
        gamesWon.text = "Games Won: " + PlayerPrefs.GetInt("Games Completed");

        //set the background up correctly
        float height = Camera.main.orthographicSize * 2f;
        float width = height * Screen.width / Screen.height;

        transform.localScale = new Vector3(width, height, 0);
    }

    void Update()
    {
        //change the scene
        if (PlayerPrefs.GetInt("Lives") > 0 && PlayerPrefs.GetInt("Games Completed") < 10)
        {
            for (int i = 0; i < 1 && i < Input.touchCount; i++)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                RaycastHit hit;

                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(ray, out hit))
                    {
                        // The int overload of Random.Range excludes its max, so indices run from 0
                        // to Length - 1.
                        SceneManager.LoadScene(scenes[Random.Range(0, scenes.Length)]);
                    }
                }
            }
        }
        else if (PlayerPrefs.GetInt("Lives") <= 0)
        {
            // This branch is reached with 0 lives even at 10 wins, since lives are tested first;
            // GetInt returns 0 for a missing key, so a missing Lives value also lands here.
            lives.text = "GAME OVER!";

            // The isPlaying check runs every frame, so the sound starts once instead of
            // restarting.
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }

            for (int i = 0; i < 1 && i < Input.touchCount; i++)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                RaycastHit hit;

                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(ray, out hit))
                    {
                        SceneManager.LoadScene("TitleScene");
                    }
                }
            }
        }
        else if (PlayerPrefs.GetInt("Games Completed") >= 10)
        {
            lives.text = "YOU WIN!";

            for (int i = 0; i < 1 && i < Input.touchCount; i++)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                RaycastHit hit;

                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(ray, out hit))
                    {
                        SceneManager.LoadScene("TitleScene");
                    }
                }
            }
        }
    }
}
