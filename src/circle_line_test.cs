/*
 * Draws a skill's circular timer ring with a LineRenderer around this object and can show the
 * remaining time as mm:ss. Every frame it reads shared timers from timer_for_tapskills. While the
 * current timer is positive the ring is a partial arc sized by the fraction of time, and at zero
 * it is a full circle. The base radius depends on skill_index and scales with
 * scale_gui.skills_scale_factor. Skill 6 can also pulse its radius through the growth timer, which
 * sets and clears the shared TimeTravel_ACTIVATED flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class circle_line_test : MonoBehaviour
{
	[Tooltip("Set lower to add more points")]public float theta_scale = 0.01f;
	[Tooltip("Thickness of line")]public float width = 0.05f;
	int size;
	[Tooltip("Color of circle line while skill using")]public Color color_use = Color.white;
	[Tooltip("Color of circle line while skill cooldown")]public Color color_cd = Color.white;
	[Tooltip("Color of circle line when skill full charged and ready to use")]public Color color_fullcharged = Color.white;
	public float radius = 0.5f;
	public LineRenderer lineRenderer;
	private int timesize = 0;
	private float theta;
	public bool cooldown;
	public bool tap_cooldown;
	public int skill_index;
	private int[] current_full_timer;
	public int timer_status;
	public float current_timer;
	public Text timer_text;
	private int minutes, seconds;
	private int initial_flag;
	private void Awake () 
	{
		// Points for a full turn: with theta_scale 0.01, 2π/0.01 ≈ 628.3, which truncates to 628,
		// and one more point closes the loop, giving 629.
		float buffer = (2.0f * Mathf.PI) / theta_scale;
		size = (int) buffer + 1;
		
		if (lineRenderer == null) 
		{
			lineRenderer = gameObject.AddComponent<LineRenderer> ();
		}
		lineRenderer.material = Resources.Load ("timeline", typeof(Material)) as Material;
		// radius_backup2 keeps this unscaled per-skill radius, while radius_backup holds the
		// scaled value in use.
		switch (skill_index) 
		{
		case 0:
		case 4:
		case 5:
		case 9:
			radius_backup = 0.6f;
			break;
		case 1:
		case 3:
		case 6:
		case 8:
			radius_backup = 0.7333333f;
			break;
		case 2:
		case 7:
			radius_backup = 0.9333333f;
			break;
		}
		radius_backup2 = radius_backup;
	}
void Update () 
{
	// Rescaling runs only when the stored value is stale. Skill 6 keeps its current radius here
	// because the growth pulse may be setting it.
	if (scale_gui.skills_scale_factor == 1f && radius_backup != radius_backup2) 
	{
		radius_backup = radius_backup2;
		if (skill_index != 6) 
		{
			radius = radius_backup;
		}
	} 
	else if (scale_gui.skills_scale_factor != 1f && radius_backup != radius_backup2 * scale_gui.skills_scale_factor) 
	{
		radius_backup = radius_backup2 * scale_gui.skills_scale_factor;
		if (skill_index != 6) 
		{
			radius = radius_backup;
		}
	}
	// Once time travel is off, skill 6 snaps back to the scaled base radius.
	if (skill_index == 6 && timer_for_tapskills.TimeTravel_ACTIVATED == 0 && radius != radius_backup) 
	{
		radius = radius_backup;
	}
	if (timer_text != null) 
	{
		if (timer_for_tapskills.TimersCurrent [skill_index] != 0) 
		{
			// Skill 4 shows its time only in status 3 and otherwise leaves the text unchanged.
			// Skills 7 and 8 show it only in status 2 and otherwise clear it. Every other skill
			// shows it whenever its timer is nonzero.
			if (skill_index != 4 && skill_index != 7 && skill_index != 8) 
			{
				renew_timer ();
			}
			else if (skill_index == 4)
			{
				if (timer_status == 3) 
				{
					renew_timer ();
				}
			}
			else if (skill_index == 7 || skill_index == 8) 
			{
				if (timer_status == 2) 
				{
					renew_timer ();
				}
				else 
				{
					timer_text.text = string.Empty;
				}
			}
		} 
		else
		{
			timer_text.text = string.Empty;
		}
	}
	current_timer = timer_for_tapskills.TimersCurrent [skill_index];
	lineRenderer.SetWidth (width, width);
	
	// Status 2 measures against the duration table and status 3 against the cooldown table; any
	// other status keeps the previous table.
	if (timer_status == 2) 
	{
		current_full_timer = timer_for_tapskills.Timers_duration;
	} 
	else if (timer_status == 3) 
	{
		current_full_timer = timer_for_tapskills.Timers_cd_duration;
	}
	if(timer_for_tapskills.TimersCurrent[skill_index] > 0)
	{
		
		// When not on cooldown, the arc shrinks with the remaining share of duration plus bonus.
		// On cooldown, it grows with the share of the cooldown that has elapsed.
		if (cooldown == false)
		{
			timesize = (int)(size * (timer_for_tapskills.TimersCurrent[skill_index] / (current_full_timer[skill_index] + timer_for_tapskills.skill_duration_bonus_time(skill_index))));
		}
		else
		{
			timesize = (int)(size * ((current_full_timer[skill_index] - timer_for_tapskills.TimersCurrent[skill_index]) / current_full_timer[skill_index]));
			
		} 
		
		// The extra vertex holds the exact fractional end point, so the arc's end moves smoothly
		// instead of jumping from one whole point to the next.
		lineRenderer.SetVertexCount(timesize + 1);
		for(int point = 0; point < timesize; point++)
		{
				theta = count_theta (point);
			draw_point (lineRenderer, theta, point);
		}
		if (cooldown == false) 
		{
			theta = count_theta (size * (timer_for_tapskills.TimersCurrent [skill_index] / (current_full_timer [skill_index]  + timer_for_tapskills.skill_duration_bonus_time(skill_index))));
		} 
		else 
		{
			theta = count_theta (size * ((current_full_timer [skill_index] - timer_for_tapskills.TimersCurrent [skill_index]) / current_full_timer [skill_index]));
		}
		draw_point (lineRenderer, theta, timesize);
	}
	else if(timer_for_tapskills.TimersCurrent[skill_index] == 0)
	{
		lineRenderer.SetVertexCount(size + 1);
		for(int point = 0; point < size + 1; point++)
		{
				theta = count_theta (point);
			draw_point (lineRenderer, theta, point);
		}
	}
	// growth_timer bounces between about 0 and 1, so the radius oscillates between 1.0 and roughly
	// 1.2 times radius_backup; a timer of 0.5 gives 1.1.
	if (growth_timer_flag != 0 )
	{
		if (growth_timer > 1f) 
		{
			growth_timer_flag = 2;
		} 
		else if (growth_timer < 0f) 
		{
			growth_timer_flag = 1;
		}
		if (growth_timer_flag == 1)
		{
			growth_timer += Time.deltaTime;
		} 
		else if (growth_timer_flag == 2)
		{
			growth_timer -= Time.deltaTime;
		}
		growth_multiplier = 1f + (growth_timer/5f);
		radius = growth_multiplier * radius_backup;
	}
}
private float count_theta(float i)
{
	// The angle starts at π/2, the top of the circle, and increases counterclockwise; point size
	// lands one full turn later, back at the top.
	return (i / size) * 2.0f * Mathf.PI + Mathf.PI / 2;
}
private void draw_point(LineRenderer line, float theta, int i)
{
	float dx, dy;
	dx = radius * Mathf.Cos (theta);
	dy = radius * Mathf.Sin (theta);
	dx += gameObject.transform.position.x;
	dy += gameObject.transform.position.y;
	lineRenderer.SetPosition (i, new Vector3 (dx, dy, -9));
}

//////////////////line growth////////////////////
private float radius_backup, radius_backup2;
private float growth_timer, growth_multiplier;
public int growth_timer_flag;

	public void start_growth_timer()
	{
		growth_timer = 0f;
		growth_timer_flag = 1;
		timer_for_tapskills.TimeTravel_ACTIVATED = 1;
	}
	public void stop_growth_timer()
	{
		growth_timer_flag = 0;
		radius = radius_backup;
		timer_for_tapskills.TimeTravel_ACTIVATED = 0;
	}
	///////timer////////
	private void renew_timer()
	{
		// The cast truncates before the division: 125.7 seconds becomes 125, which is 2 minutes
		// and 5 seconds, shown as 02:05.
		minutes = (int) timer_for_tapskills.TimersCurrent [skill_index] / 60;
		seconds = (int) timer_for_tapskills.TimersCurrent [skill_index] - minutes * 60;
		timer_text.text = minutes.ToString("00") + ":" + seconds.ToString("00");
	}

	/// <summary>
	/// Runs the Awake setup again at most once through this method; Unity's own Awake call never
	/// sets initial_flag.
	/// </summary>
	public void awake_now()
	{
		if (initial_flag == 0) 
		{
			initial_flag = 1;
			Awake ();
		}
	}
}
