using UnityEngine;
using UnityEngine.UI;

public class random_text : MonoBehaviour 
{
	public Text txt;
	private float timer = 1f;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (timer > 0f) 
		{
			timer -= Time.deltaTime;
		} 
		else 
		{
			timer = 1f;
			// The maximum is excluded, so values run 1..139999, once per second.
			txt.text = Random.Range (1, 140000).ToString ();
		}
	}
}
