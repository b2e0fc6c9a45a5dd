using UnityEngine;
using UnityEngine.UI;

public class DailyReward : MonoBehaviour
{
	public Text amount_text;

	public void checkDailyReward()
	{
	}
}
