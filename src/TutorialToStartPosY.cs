/*
 * Resets this RectTransform's local y to 0, keeping x and z; GoToStartPosY fetches the component
 * itself if Start has not run.
 */
using UnityEngine;
using UnityEngine.UI;
public class TutorialToStartPosY : MonoBehaviour {
    RectTransform rect;
    // Use this for initialization
    void Start () {
        rect = gameObject.GetComponent<RectTransform>();
    }
    public void GoToStartPosY()
    {
        if (rect == null) Start();
        rect.transform.localPosition = new Vector3 (rect.transform.localPosition.x, 0, rect.transform.localPosition.z);
    }
}
