/*
 * On-screen frame timer. Update smooths frame time by moving 10% toward each new delta and
 * deactivates the object once showTime runs out. OnGUI draws milliseconds and FPS at the top left.
 * fps_turnOn restores ten seconds and reactivates the object.
 */
using UnityEngine;

public class fps : MonoBehaviour 
{
	float deltaTime = 0.0f;
	public float showTime = 10f;

	void Update()
	{

		if(showTime > 0)
		{
			showTime -= Time.deltaTime;
		}else gameObject.SetActive(false);
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}

	void OnGUI()
	{
		int w = Screen.width, h = Screen.height;
		GUIStyle style = new GUIStyle();

		// Integer math: a height of 1080 gives 2160/100 = 21 pixels for both the label height and
		// the font size.
		Rect rect = new Rect(0, 0, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 2 / 100;
		style.normal.textColor = new Color (0.0f, 0.0f, 0.5f, 1.0f);
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		GUI.Label(rect, text, style);
	}
	public void fps_turnOn()
	{
		showTime = 10f;
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive (true);
		}
	}
}
