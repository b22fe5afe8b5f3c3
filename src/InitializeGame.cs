/*
 * Starts a fresh run with three lives and zero completed games, saved in PlayerPrefs.
 */
using UnityEngine;

public class InitializeGame : MonoBehaviour
{
    void Start()
    {
        PlayerPrefs.SetInt("Lives", 3);
        PlayerPrefs.SetInt("Games Completed", 0);
    }
}
