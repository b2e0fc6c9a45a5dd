/*
 * Debug tool that shows the camera's aspect ratio every frame and lets a typed value override it.
 * Pressing R or calling reset_aspect returns the camera to its automatic aspect.
 */
using UnityEngine;
using UnityEngine.UI;

public class camera_ascpect_test : MonoBehaviour
{
    // Use this for initialization
    public Camera cam;
    public Text input;
    public float current_aspect;
    public Text cur_asp_text;
    void Start()
    {
        input.text = "0.777";
    }
    void Update()
    {
        current_aspect = cam.aspect;
        cur_asp_text.text = cam.aspect.ToString();
        if (Input.GetKeyDown(KeyCode.R))
        {
            reset_aspect();
        }
    }
    public void make_new_aspect()
    {
        // Invariant culture makes the dot the decimal separator; text that is not a number throws.
        cam.aspect = (float)System.Convert.ToDouble(input.text, System.Globalization.CultureInfo.InvariantCulture);
    }
    public void reset_aspect()
    {
        cam.ResetAspect();
    }

}
