/*
 * Blinks the Text: rounding a once-per-second PingPong snaps alpha to 0 or 1, for half a second
 * each.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashingText : MonoBehaviour
{
    private Text text;
    private float speed;
    private Color color;

	void Start ()
    {
        text = GetComponent<Text>();
        speed = 2f;
        color = text.color;

    }
	
	void Update ()
    {
        color.a = Mathf.Round(Mathf.PingPong(Time.time * speed, 1));
        text.color = color;
    }
}
