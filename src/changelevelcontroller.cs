/*
 * Shows shortcut buttons that jump ten or a hundred levels back or forward. While the static
 * showtimer is positive, only the side picked by left_or_right is shown, each button labelled with
 * its target level. When the timer runs out, all four are hidden. Start must run before Update so
 * the label texts are found.
 */
using UnityEngine;
using UnityEngine.UI;

public class changelevelcontroller : MonoBehaviour {

    public GameObject left_10;
    public GameObject left_100;
    public GameObject right_10;
    public GameObject right_100;
    Text left_10_text;
    Text left_100_text;
    Text right_10_text;
    Text right_100_text;
    public static int left_or_right = 0;//0 - left, 1 - right
    public static float showtimer = 0;
	// Use this for initialization
	void Start ()
    {
        left_10_text = left_10.transform.GetChild(0).GetComponent<Text>();
        left_100_text = left_100.transform.GetChild(0).GetComponent<Text>();
        right_10_text = right_10.transform.GetChild(0).GetComponent<Text>();
        right_100_text = right_100.transform.GetChild(0).GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {

        // Buttons are allowed unless the player is at max_level and max_level is a multiple of 5;
        // level 40 with max 40 hides them, level 40 with max 41 does not.
        if ((STATIC_ATTR.level < STATIC_ATTR.max_level) || (STATIC_ATTR.max_level % 5 != 0))
        {
            if (showtimer > 0)
            {
                if (left_or_right == 0)
                {
                    right_10.SetActive(false);
                    right_100.SetActive(false);
                    // Back targets must be level 1 or higher: at level 15, level 5 is offered and
                    // −85 is not.
                    if (STATIC_ATTR.level - 10 >= 1)
                    { left_10.SetActive(true); left_10_text.text = (STATIC_ATTR.level - 10).ToString("0"); }
                    else left_10.SetActive(false);
                    if (STATIC_ATTR.level - 100 >= 1)
                    { left_100.SetActive(true); left_100_text.text = (STATIC_ATTR.level - 100).ToString("0"); }
                    else left_100.SetActive(false);
                }
                else if (left_or_right == 1)
                {
                    left_10.SetActive(false);
                    left_100.SetActive(false);
                    // Forward targets must stay strictly below max_level: at level 95 with max
                    // 120, 105 is offered and 195 is not.
                    if (STATIC_ATTR.level + 10 < STATIC_ATTR.max_level)
                    { right_10.SetActive(true); right_10_text.text = (STATIC_ATTR.level + 10).ToString("0"); }
                    else { right_10.SetActive(false); }
                    if (STATIC_ATTR.level + 100 < STATIC_ATTR.max_level)
                    { right_100.SetActive(true); right_100_text.text = (STATIC_ATTR.level + 100).ToString("0"); }
                    else { right_100.SetActive(false); }
                }
            }
            else
            {
                left_10.SetActive(false);
                left_100.SetActive(false);
                right_10.SetActive(false);
                right_100.SetActive(false);
            }
        }
        else
        {
            left_10.SetActive(false);
            left_100.SetActive(false);
            right_10.SetActive(false);
            right_100.SetActive(false);
        }
        // The timer counts down after the checks, so the buttons disappear on the frame after it
        // reaches zero or less.
        if(showtimer>0)
            showtimer -= Time.deltaTime;
	}
}
