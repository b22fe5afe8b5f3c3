/*
 * Spawns ghosts at random spots and counts the objects tagged Ghost each frame into ghostsRem.
 */
using UnityEngine;

public class SpawnGhost : MonoBehaviour
{
    public GameObject prefab;
    private GameObject[] ghosts;
    public float ghostsRem;

	void Awake ()
    {
        // The bound is redrawn on every check, which gives 10 to 15 ghosts.
        for (int iCount = 0; iCount < Random.Range(10f, 15f); iCount++)
        {
            Vector3 newPos = new Vector3(Random.Range(-2f, 2f), Random.Range(-3f, 3f), -1f);

            Instantiate(prefab, newPos, Quaternion.identity);
        }
	}

    void Update()
    {
        ghosts = GameObject.FindGameObjectsWithTag("Ghost");
        ghostsRem = ghosts.Length;
    }
}
