/*
 * Start and Update are empty, so this component runs no code.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
