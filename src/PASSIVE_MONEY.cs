/*
 * Popup that counts a passive-earnings figure up from zero to STATIC_ATTR.passive_money_for_show
 * over about two seconds and shows it with a leading plus. After Timer runs out, or when Xit is
 * called, it runs the daily-reward check and hides itself. With no saved data, or while the static
 * checkreward is below 1, it does the same handoff immediately.
 */
using UnityEngine;
using UnityEngine.UI;

public class PASSIVE_MONEY : MonoBehaviour 
{
	public static double checkreward = -1f;
	public DailyReward dailyreward;
	public Text earncount_here;
	private double max;
	private double current_show_value;
	public float Timer = 5f;
	private double current_show_value_prev = -5555f;
	private float count_timer = 2f;

	void Start()
	{
		if (!PlayerPrefs.HasKey ("SaveData")) 
		{
			dailyreward.checkDailyReward ();
			gameObject.SetActive (false);
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if (checkreward < 1f) 
		{
			dailyreward.checkDailyReward ();
			gameObject.SetActive (false);
		}
		max = STATIC_ATTR.passive_money_for_show;
		if (Timer == 5f) 
		{
			count_timer = 2f;
		}
		if (count_timer > 0f) 
		{
			// Linear ramp: with max 1000, a count_timer of 2 gives 0, 1 gives 500, and 0 or less
			// gives 1000.
			current_show_value = max - max * count_timer/2;
		} 
		else 
		{
			current_show_value = max;
		}
		Timer -= Time.deltaTime;
		count_timer -= Time.deltaTime;
		if (Timer < 0f) 
		{

			dailyreward.checkDailyReward ();
			gameObject.SetActive (false);
		}

		// The text is rebuilt only when the value changes; the -5555 starting value forces the
		// first write.
		if (current_show_value_prev != current_show_value) 
		{
			STATIC_ATTR.doubleToString2 (current_show_value, ref earncount_here);
			earncount_here.text = "+" + earncount_here.text;
			current_show_value_prev = current_show_value;
		}
	}
	public void Xit()
	{
		dailyreward.checkDailyReward ();
		gameObject.SetActive (false);

	}
}
