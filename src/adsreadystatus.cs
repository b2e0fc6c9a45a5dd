/*
 * Debug label that polls Vungle for an available ad on a 0.1-second countdown rather than on every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class adsreadystatus : MonoBehaviour 
{
	public static bool adsisready = false;
	Text text_field;
	float timer = 0.1f;
	void Start()
	{
		text_field = GetComponent<Text>();
	}
	void Update()
	{
	if (timer >= 0)
	{
		timer -= Time.deltaTime;	
	}
	if(timer < 0)
	{
		timer = 0.1f;
		text_field.text =  "Ads.isready: " + Vungle.isAdvertAvailable().ToString();
	}
	}
}
