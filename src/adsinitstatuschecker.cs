/*
 * Debug label that writes the ad SDK's initialized, showing, supported and test-mode flags on
 * every frame. AdsInit initializes ads with the configured game ID and test mode turned off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class adsinitstatuschecker : MonoBehaviour 
{
	public static bool adsisInit = false;
	Text text_field;
	void Start()
	{
		text_field = GetComponent<Text> ();
	}
	void Update()
	{
		text_field.text = 
			"Ads.isInit: " + Advertisement.isInitialized.ToString() + 
			"\nAds.isShowing: " + Advertisement.isShowing.ToString() + 
			"\nAds.isSupported: " + Advertisement.isSupported.ToString() + 
			"\nAds.testMode: " + Advertisement.testMode.ToString();

	}
	public void AdsInit()
	{
		Advertisement.Initialize(Advertisement.gameId, false);
	}
}
