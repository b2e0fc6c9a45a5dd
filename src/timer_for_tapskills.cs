using UnityEngine;

/// <summary>
/// Runs the ten tap skills by their circles' timer_status: 1 just used, 2 on for its duration,
/// 3 cooling down, 0 ready. The effects themselves are in tap_skills.
/// </summary>
public class timer_for_tapskills : MonoBehaviour
{
	/// <summary>1 while time travel grows its circle; set and cleared by circle_line_test.</summary>
	public static int TimeTravel_ACTIVATED = 0;
	/// <summary>Seconds left of each skill's duration or cooldown; 0 when ready.</summary>
	public static float[] TimersCurrent = new float[10];
	/// <summary>Whole seconds per skill, in the order of check_skills_icons. Wrath of sky (4) and
	/// time travel (6) have no duration and go straight to their cooldown.</summary>
	public static int[] Timers_duration = {30, 30, 30, 30, 0, 30, 0, 20, 30, 20};
	public static int[] Timers_cd_duration = {300, 300, 600, 600, 300, 900, 1200, 600, 600, 900};
	/// <summary>The ten skill buttons' circles, by skill index.</summary>
	public circle_line_test[] Timers = new circle_line_test[10];
	private float rain_of_blades_hit_timer;

	/// <summary>
	/// Each level after the first adds 2 s to a skill that has a duration. For example, level 3
	/// gives 4 s more.
	/// </summary>
	public static float skill_duration_bonus_time(int skill_index)
	{
		if (Timers_duration[skill_index] == 0 || tap_skills.skill_level(skill_index) < 1) return 0;
		return (tap_skills.skill_level(skill_index) - 1) * 2f;
	}

	void Update()
	{
		for (int i = 0; i < Timers.Length; i++)
		{
			circle_line_test circle = Timers[i];
			if (circle.timer_status == 1)
			{
				tap_skills.start_skill(i);
				if (Timers_duration[i] == 0)
				{
					start_cooldown(i);
				}
				else
				{
					TimersCurrent[i] = Timers_duration[i] + skill_duration_bonus_time(i);
					circle.timer_status = 2;
					circle.cooldown = false;
					if (i == 0) rain_of_blades_hit_timer = 0;
				}
			}
			else if (circle.timer_status == 2)
			{
				TimersCurrent[i] -= Time.deltaTime;
				if (TimersCurrent[i] <= 0)
				{
					tap_skills.end_skill(i);
					start_cooldown(i);
				}
				else if (i == 0)
				{
					// Rain of blades hits 4 times a second plus once more per level.
					rain_of_blades_hit_timer -= Time.deltaTime;
					while (rain_of_blades_hit_timer <= 0)
					{
						rain_of_blades_hit_timer += 1f / (4 + tap_skills.skill_level(0));
						tap_skills.rain_of_blades_hit();
					}
				}
			}
			else if (circle.timer_status == 3)
			{
				TimersCurrent[i] -= Time.deltaTime;
				if (TimersCurrent[i] <= 0)
				{
					make_ready(i);
				}
			}
		}
	}

	void start_cooldown(int skill_index)
	{
		TimersCurrent[skill_index] = Timers_cd_duration[skill_index];
		Timers[skill_index].timer_status = 3;
		Timers[skill_index].cooldown = true;
	}

	void make_ready(int skill_index)
	{
		TimersCurrent[skill_index] = 0;
		Timers[skill_index].timer_status = 0;
		Timers[skill_index].cooldown = false;
	}

	/// <summary>Time travel's circle stops growing and the other skills take presses again.</summary>
	public void i_said_stop_growth_timer()
	{
		Timers[6].stop_growth_timer();
	}

	public void zeroing_current_timer(int skill_index)
	{
		TimersCurrent[skill_index] = 0;
	}

	/// <summary>True while any skill cools down, so Zero Hour has something to end.</summary>
	public bool check_skill_need_for_cd()
	{
		for (int i = 0; i < Timers.Length; i++)
			if (Timers[i].timer_status == 3) return true;
		return false;
	}

	/// <summary>Zero Hour: every cooling skill is ready at once.</summary>
	public void zero_hour()
	{
		for (int i = 0; i < Timers.Length; i++)
			if (Timers[i].timer_status == 3) make_ready(i);
	}
}
