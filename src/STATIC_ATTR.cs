using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's state, kept in statics that every script reads and writes, as a new game starts.
/// </summary>
public class STATIC_ATTR : MonoBehaviour
{
	public static double money;
	public static long gems;
	public static double sunstones;
	public static int level = 1;
	public static int max_level = 1;
	public static int hearts_maximum = 3;
	public static int hearts_current = hearts_maximum;
	public static int check_or_change_counter = 10;
	public static int change_block_flag, chest_monster_flag, bosskiled_levelcomplete_flag, buff_activated_flag;
	public static int show_warnings_flag = 1;
	public static int just_ucheck_show_warnings_flag, always_continue_flag, achievment_ready_to_claim_flag;
	public static int current_bg_index, monsterdeath_sound_category, monstergrowl_sound_category;
	public static int DEBUGDEBUGSOOKA, crits_write_pos, sunstone_chest_chance_level, fury_x3_value, fury_x4_value;

	public static int rain_of_blades_level, vorpal_sword_level, smash_level, call_to_arms_level, wrath_of_sky_level;
	public static int cash_magnet_level, timetravel_level, fury_level, banner_of_light_level, rain_of_gold_level;

	public static float sound = 1, music = 1;
	public static float vorpal_sword_multiplier = 1, smash_multiplier = 0, call_to_arms_multiplier = 0;
	public static float cash_magnet_multiplier = 1, banner_of_light_multiplier = 1;
	public static float sunstone_crit_damage_mltpr = 1, sunstone_ppl_damage_mltpr = 1, sunstone_tap_damage_mltpr = 1;
	public static float sunstone_coin_drop_mltpr = 1, sunstone_less_bosshp_mltpr = 1;

	public static double click_damage = 1, tapgun_bonus_total, total_dps_count, passive_money_for_show, total_coins_collected;
	public static long click_counter_count, total_monsters_killed;
	public static long achvmnt_maxlevel = 1, achvmnt_chestsOpen, achvmnt_BossesDefeated, achvmnt_BonusesCatched, achvmnt_TapsTotal;
	public static long achvmnt_SoldiersUpgradesCount, achvmnt_ResetWorldCount, achvmnt_CriticalHitsCount, achvmnt_CriticalHitsInSecond;
	public static long achvmnt_BoomsUsed, achvmnt_FreeBoostUsed, achvmnt_TasksComplete;
	public static double achvmnt_sunstonesTotalCollected, achvmnt_TapDamageMaxAtOnce, achvmnt_PplDPSMax, achvmnt_SpendTimeInGame;

	public static int tapgun_pplzdamage_bonus_percent;
	public static int i_found_a_penny_cost = 10, restore_all_hearts_cost = 15, restore_one_heart_cost = 5;
	public static int boom_cost = 10, zero_hour_cost = 20, robofinger_cost = 25;

	/// <summary>
	/// Ring of the OA dates of the latest crits; spawner writes it at crits_write_pos.
	/// </summary>
	public static double[] crit_hits_time = new double[20];
	public static int[] nextGemRewardClaimIndex = new int[18];
	public static int[] tapgun_bonuses_bought_flags = new int[10];
	public static Vector2 money_text_position = new Vector2(0f, 7.5f);

	public static spawner spwnr;
	public static sound_buy BuySound;
	public static sound_skillused SkillUsedSound;
	public static sound_buttons SoundButtons;
	public static sound_tasksachieves TasksAchieves;

	public GameObject nextlevelanimtion_gameobject;
	public MercUpgradeInfo mercupgradeinfo;
	/// <summary>
	/// Seconds that the next-level animation plays before it hides itself.
	/// </summary>
	const float nextlevelanimation_length = 2.5f;
	float nextlevelanimation_timer;

	/// <summary>
	/// Loads the saved game before any other script reads the state, then finds the spawner and
	/// the sound players on this object.
	/// </summary>
	void Awake()
	{
		SaveLoad.LoadGame();
		spwnr = GameObject.FindGameObjectWithTag("spawnertag").GetComponent<spawner>();
		BuySound = GetComponent<sound_buy>();
		SkillUsedSound = GetComponent<sound_skillused>();
		SoundButtons = GetComponent<sound_buttons>();
		TasksAchieves = GetComponent<sound_tasksachieves>();
	}

	/// <summary>
	/// Keeps the achievement statistics that have a source, and ends the next-level animation
	/// after a first-time boss win, so that music and hit sounds come back.
	/// </summary>
	void Update()
	{
		achvmnt_maxlevel = max_level;
		achvmnt_TapsTotal = click_counter_count;
		if (Mercenaries.allmercs_damage > achvmnt_PplDPSMax) achvmnt_PplDPSMax = Mercenaries.allmercs_damage;
		achvmnt_SpendTimeInGame += Time.deltaTime;
		long crits_in_second = crits_within_one_second();
		if (crits_in_second > achvmnt_CriticalHitsInSecond) achvmnt_CriticalHitsInSecond = crits_in_second;

		if (bosskiled_levelcomplete_flag == 1 && nextlevelanimtion_gameobject.activeSelf)
		{
			nextlevelanimation_timer += Time.deltaTime;
			if (nextlevelanimation_timer >= nextlevelanimation_length)
			{
				nextlevelanimation_timer = 0;
				nextlevelanimtion_gameobject.SetActive(false);
				bosskiled_levelcomplete_flag = 0;
			}
		}

		if (plates_event_agregator.saveflag == 1)
		{
			plates_event_agregator.saveflag = 0;
			SaveLoad.SaveGame();
		}
	}

	/// <summary>
	/// The most crits of the ring that fall within one second of each other.
	/// </summary>
	static long crits_within_one_second()
	{
		long most = 0;
		foreach (double start in crit_hits_time)
		{
			if (start == 0) continue;
			long count = 0;
			foreach (double other in crit_hits_time)
				if (other >= start && other - start <= 1.0 / 86400) count++;
			if (count > most) most = count;
		}
		return most;
	}

	void OnApplicationQuit()
	{
		SaveLoad.SaveGame();
	}

	/// <summary>
	/// The short form of every price and damage shown: whole numbers below 1000, then three
	/// digits with K, M, B, T and then aa, ab, …, az, ba, … For example, 1234567 gives "1.23M".
	/// </summary>
	public static string double_to_string(double value)
	{
		if (value < 1000) return Math.Floor(value).ToString("0", CultureInfo.InvariantCulture);
		int group = (int)Math.Floor(Math.Log10(value) / 3);
		double scaled = value / Math.Pow(10, group * 3);
		if (scaled >= 1000) { scaled /= 1000; group++; }
		else if (scaled < 1) { scaled *= 1000; group--; }
		string digits;
		if (scaled < 10) digits = (Math.Floor(scaled * 100 + 1e-9) / 100).ToString("0.00", CultureInfo.InvariantCulture);
		else if (scaled < 100) digits = (Math.Floor(scaled * 10 + 1e-9) / 10).ToString("0.0", CultureInfo.InvariantCulture);
		else digits = Math.Floor(scaled + 1e-9).ToString("0", CultureInfo.InvariantCulture);
		string suffix;
		if (group <= 4) suffix = new[] { "", "K", "M", "B", "T" }[group];
		else suffix = "" + (char)('a' + (group - 5) / 26) + (char)('a' + (group - 5) % 26);
		return digits + suffix;
	}

	public static void doubleToString2(double value, ref Text text)
	{
		text.text = double_to_string(value);
	}

	public static Color color_to_float(int r, int g, int b)
	{
		return new Color(r / 255f, g / 255f, b / 255f);
	}
}
