using UnityEngine;
using UnityEngine.UI;

public class bug_catcher_counter : MonoBehaviour 
{
	// Use this for initialization
	Text text_field;
	public float timer;
	void Start () 
	{
		text_field = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(timer>0f)
		{
		timer-=Time.deltaTime;
		}
		if(timer<0f)
		{
			timer = 1f;
			// Refreshed once per second after the first wait, and printed without decimals.
			text_field.text = "Bugs:" + antidoublespawnbug.bug_catcher_counter.ToString("0");
		}
	}
}
