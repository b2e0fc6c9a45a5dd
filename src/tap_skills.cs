using System;
using UnityEngine;

/// <summary>
/// The effects of the ten tap skills, by skill index in the order of check_skills_icons, and by the
/// skill's level. timer_for_tapskills starts them when a skill is used and ends them after its
/// duration. spawner and Mercenaries read the multipliers in STATIC_ATTR.
/// </summary>
public static class tap_skills
{
	public static int skill_level(int skill_index)
	{
		switch (skill_index)
		{
			case 0: return STATIC_ATTR.rain_of_blades_level;
			case 1: return STATIC_ATTR.vorpal_sword_level;
			case 2: return STATIC_ATTR.smash_level;
			case 3: return STATIC_ATTR.call_to_arms_level;
			case 4: return STATIC_ATTR.wrath_of_sky_level;
			case 5: return STATIC_ATTR.cash_magnet_level;
			case 6: return STATIC_ATTR.timetravel_level;
			case 7: return STATIC_ATTR.fury_level;
			case 8: return STATIC_ATTR.banner_of_light_level;
			default: return STATIC_ATTR.rain_of_gold_level;
		}
	}

	/// <summary>
	/// Level 1 values: vorpal sword ×2 tap damage, smash 30% crit chance, call to arms ×2 and banner
	/// of light ×1.5 mercenary damage, wrath of sky 15% of the monster's full HP, cash magnet ×2
	/// coins, fury ×2 below roll 5000, ×3 below 9000, else ×4 (of 0..10000).
	/// </summary>
	public static void start_skill(int skill_index)
	{
		int level = skill_level(skill_index);
		switch (skill_index)
		{
			case 1: STATIC_ATTR.vorpal_sword_multiplier = 1f + level; break;
			case 2: STATIC_ATTR.smash_multiplier = 20f + 10f * level; break;
			case 3: STATIC_ATTR.call_to_arms_multiplier = 1f + level; break;
			case 4: wrath_of_sky(0.1 + 0.05 * level); break;
			case 5: STATIC_ATTR.cash_magnet_multiplier = 1f + level; break;
			case 7:
				STATIC_ATTR.fury_x3_value = 5000;
				STATIC_ATTR.fury_x4_value = Mathf.Max(5000, 9500 - 500 * level);
				break;
			case 8: STATIC_ATTR.banner_of_light_multiplier = 1f + 0.5f * level; break;
		}
	}

	/// <summary>Back to off: 1 for the multipliers, 0 where spawner and Mercenaries read 0 as off.</summary>
	public static void end_skill(int skill_index)
	{
		switch (skill_index)
		{
			case 1: STATIC_ATTR.vorpal_sword_multiplier = 1f; break;
			case 2: STATIC_ATTR.smash_multiplier = 0f; break;
			case 3: STATIC_ATTR.call_to_arms_multiplier = 0f; break;
			case 5: STATIC_ATTR.cash_magnet_multiplier = 1f; break;
			case 7: STATIC_ATTR.fury_x3_value = 0; STATIC_ATTR.fury_x4_value = 0; break;
			case 8: STATIC_ATTR.banner_of_light_multiplier = 1f; break;
		}
	}

	/// <summary>One hit of rain of blades: a tap for the player, as robofinger's.</summary>
	public static void rain_of_blades_hit()
	{
		STATIC_ATTR.spwnr.robofinger_attack();
		rain_of_gold_clicks();
	}

	/// <summary>
	/// The strike shows the wrath-of-sky effect and takes a share of the monster's full HP. A strike
	/// that reaches 0 kills, as a tap does.
	/// </summary>
	static void wrath_of_sky(double share)
	{
		spawner sp = STATIC_ATTR.spwnr;
		double strike = Math.Ceiling(spawner.monster_hp_backup * share);
		sp.Boom_wrathofthesky.SetActive(true);
		sp.dmg_shower.generate_damage_text(strike);
		if (spawner.monster_hp - strike > 0)
		{
			spawner.monster_hp = spawner.monster_hp - strike;
		}
		else if (spawner.monster_hp > 0)
		{
			spawner.monster_hp = 0;
			spawner.monsters_killed++;
		}
	}

	/// <summary>
	/// While rain of gold is on, each click drops a coin by chance: 15% at level 1 and 5% more per
	/// level. A coin holds one monster's reward of the highest level reached.
	/// </summary>
	public static void rain_of_gold_clicks()
	{
		spawner sp = STATIC_ATTR.spwnr;
		if (sp.Tap_skills_timer.Timers[9].timer_status != 2 || UnityEngine.Random.Range(0, 100) >= 10 + 5 * STATIC_ATTR.rain_of_gold_level) return;
		Vector3 position = sp.transform.position;
		coin gold = sp.CoinPrefab.Spawn(new Vector2(position.x + UnityEngine.Random.Range(-2f, 2f), position.y + UnityEngine.Random.Range(1f, 3f)), Quaternion.identity);
		gold.transform.parent = sp.transform;
		gold.money_on_coin = spawner.count_x1_reward_for_ads();
	}
}
