using UnityEngine;

public class DailyReward : MonoBehaviour
{
	public void checkDailyReward()
	{
	}
}
