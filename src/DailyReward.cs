using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily reward panel: once a calendar day it gives daily_gems and shows the amount. The last
/// day given is kept in PlayerPrefs under "DailyRewardDay".
/// </summary>
public class DailyReward : MonoBehaviour
{
	public Text amount_text;
	const long daily_gems = 10;

	public void checkDailyReward()
	{
		string today = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		if (PlayerPrefs.GetString("DailyRewardDay") == today)
			return;
		PlayerPrefs.SetString("DailyRewardDay", today);
		STATIC_ATTR.gems += daily_gems;
		amount_text.text = "+" + daily_gems;
		gameObject.SetActive(true);
		plates_event_agregator.saveflag = 1;
	}
}
