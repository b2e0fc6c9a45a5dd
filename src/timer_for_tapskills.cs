using UnityEngine;

public class timer_for_tapskills : MonoBehaviour
{
	public static int TimeTravel_ACTIVATED;
	public static float[] TimersCurrent = new float[10];
	public static int[] Timers_duration = new int[10];
	public static int[] Timers_cd_duration = new int[10];
	public circle_line_test[] Timers = new circle_line_test[10];

	public static float skill_duration_bonus_time(int skill_index)
	{
		return 0;
	}

	public void i_said_stop_growth_timer()
	{
	}

	public void zeroing_current_timer(int skill_index)
	{
	}

	public bool check_skill_need_for_cd()
	{
		return false;
	}

	public void zero_hour()
	{
	}
}
