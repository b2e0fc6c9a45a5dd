/*
 * Click handler for a skill button that works with the circle_line_test on its second child and
 * the shared timer_for_tapskills state. With time travel off, a ready skill (status 0) starts:
 * skill 6 begins its growth pulse, skill 4 needs a living monster, and skill 8 also resets the
 * pplz animation timer. With time travel on, pressing skill 6 stops it, and pressing a skill in
 * status 3 ends time travel and restarts that skill.
 */
using UnityEngine;
using UnityEngine.UI;

public class tapskills_button_test : MonoBehaviour 
{
	private GameObject go;
	private Text txt;
	private circle_line_test circlelinetest;
	private pplz pplz_controller;
	// Use this for initialization
	void Start () 
	{
		// Depends on child order: child 3 holds the label and child 1 holds the circle_line_test.
		txt = gameObject.transform.GetChild (3).GetComponent<Text> ();
		circlelinetest = gameObject.transform.GetChild (1).GetComponent<circle_line_test> ();
		go = GameObject.FindGameObjectWithTag ("tapskillstimer");
		// The pplz lookup runs only for skill 8, the only case that uses pplz_controller.
		if (circlelinetest.skill_index == 8) 
		{
			pplz_controller = GameObject.FindGameObjectWithTag ("pplz").GetComponent<pplz> ();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void button_test()
	{
		if (timer_for_tapskills.TimeTravel_ACTIVATED == 0) 
		{
			if (circlelinetest.timer_status == 0 && circlelinetest.skill_index == 6) 
			{
				if (circlelinetest.growth_timer_flag == 0) 
				{
					circlelinetest.start_growth_timer ();
					STATIC_ATTR.SkillUsedSound.Play_SkillUsedSound ();
				}
			} 
			else if (circlelinetest.timer_status == 0) 
			{
				// Skill 6 never reaches this switch, and indices above 9 do nothing.
				switch (circlelinetest.skill_index) 
				{
				case 4:
					if ((double)spawner.monster_hp > 0d) 
					{
						use_skill ();
					}
					break;
				case 8:
					use_skill ();
					pplz_controller.animate_timer = 0f;
					break;
				case 0:
				case 1:
				case 2:
				case 3:
				case 5:
				case 7:
				case 9:
					use_skill ();
					break;
				}
			}
		} 
		else if (circlelinetest.skill_index == 6) 
		{
			circlelinetest.stop_growth_timer ();
		} 
		else if (circlelinetest.timer_status == 3) 
		{
			// Counts 2 toward task 7. It then ends time travel and sets skill 6's timer status to
			// 1, and this skill returns to status 1 with its current timer zeroed.
			tasks.task_increase_value (7, 2d);
			STATIC_ATTR.SkillUsedSound.Play_SkillUsedSound ();
			timer_for_tapskills tapskills_timer = go.GetComponent<timer_for_tapskills> ();
			tapskills_timer.i_said_stop_growth_timer ();
			tapskills_timer.Timers [6].timer_status = 1;
			circlelinetest.timer_status = 1;
			circlelinetest.cooldown = false;
			tapskills_timer.zeroing_current_timer (circlelinetest.skill_index);
		}
	}

	/// <summary>
	/// Marks the skill as used with status 1, counts 1 toward task 7 and plays the skill sound.
	/// </summary>
	private void use_skill()
	{
		circlelinetest.timer_status = 1;
		tasks.task_increase_value (7, 1d);
		STATIC_ATTR.SkillUsedSound.Play_SkillUsedSound ();
	}
}
