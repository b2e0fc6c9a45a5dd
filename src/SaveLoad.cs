using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Keeps the game as JSON under the PlayerPrefs key "SaveData" (the key PASSIVE_MONEY checks):
/// the lasting statics named in kept_fields, the mercenaries' bought passive skills, the spawner's
/// buff start time, the tap-gun plate's level, the mercenaries' DPS and the time of saving.
/// </summary>
public static class SaveLoad
{
	/// <summary>
	/// The statics saved and loaded under their own names. check_or_change_counter is kept as
	/// spawner writes it (10 - counter); spawner.Start converts it back.
	/// </summary>
	static readonly FieldInfo[] kept_fields = new[] {
		"money", "gems", "sunstones", "level", "max_level", "check_or_change_counter", "hearts_current", "hearts_maximum",
		"rain_of_blades_level", "vorpal_sword_level", "smash_level", "call_to_arms_level", "wrath_of_sky_level",
		"cash_magnet_level", "timetravel_level", "fury_level", "banner_of_light_level", "rain_of_gold_level",
		"tapgun_bonuses_bought_flags", "tapgun_pplzdamage_bonus_percent", "nextGemRewardClaimIndex",
		"click_counter_count", "total_dps_count", "total_monsters_killed", "total_coins_collected",
		"achvmnt_maxlevel", "achvmnt_chestsOpen", "achvmnt_BossesDefeated", "achvmnt_BonusesCatched", "achvmnt_TapsTotal",
		"achvmnt_SoldiersUpgradesCount", "achvmnt_ResetWorldCount", "achvmnt_CriticalHitsCount",
		"achvmnt_CriticalHitsInSecond", "achvmnt_BoomsUsed", "achvmnt_FreeBoostUsed", "achvmnt_TasksComplete",
		"achvmnt_sunstonesTotalCollected", "achvmnt_TapDamageMaxAtOnce", "achvmnt_PplDPSMax", "achvmnt_SpendTimeInGame",
		"buff_activated_flag"
	}.Select(name => typeof(STATIC_ATTR).GetField(name))
	.Concat(new[] { "mercs_count", "mercs_incarnation" }.Select(name => typeof(Mercenaries).GetField(name))).ToArray();

	/// <summary>
	/// The last values seen on the scene's spawner and tap-gun plate, so that a scene without them
	/// (delete_saves_scene) still saves them.
	/// </summary>
	static System.DateTime buff_use_date;
	static int tapgun_level = 1;

	public static void SaveGame()
	{
		Dictionary<string, object> save = new Dictionary<string, object>();
		foreach (FieldInfo field in kept_fields)
			save[field.Name] = field.GetValue(null);
		int[] bought = new int[Mercenaries.mercs_passiveskillsboughtflags.Length];
		System.Buffer.BlockCopy(Mercenaries.mercs_passiveskillsboughtflags, 0, bought, 0, bought.Length * sizeof(int));
		save["mercs_passiveskillsboughtflags"] = bought;
		spawner spwnr = Object.FindObjectOfType<spawner>();
		if (spwnr != null) buff_use_date = spwnr.buff_use_date;
		tap_skills_plate plate = Object.FindObjectOfType<tap_skills_plate>();
		if (plate != null) tapgun_level = plate.skill_level;
		save["buff_use_date"] = buff_use_date;
		save["tapgun_level"] = tapgun_level;
		save["mercs_dps"] = Mercenaries.allmercs_damage;
		save["save_time"] = System.DateTime.Now;
		PlayerPrefs.SetString("SaveData", JsonSerializer.Serialize(save));
	}

	/// <summary>
	/// Reads the whole save before changing anything, so a damaged save leaves the new game as it
	/// is. Then pays the offline earnings: the ordinary monsters of the saved level that the saved
	/// DPS kills in the time away, each at count_reward_for_passive_kills.
	/// </summary>
	public static void LoadGame()
	{
		if (!PlayerPrefs.HasKey("SaveData")) return;
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
		int[,] bought = new int[17, 8];
		System.DateTime buff_date, save_time;
		int plate_level;
		double dps;
		try
		{
			using (JsonDocument document = JsonDocument.Parse(PlayerPrefs.GetString("SaveData")))
			{
				JsonElement save = document.RootElement;
				foreach (FieldInfo field in kept_fields)
					values[field] = save.GetProperty(field.Name).Deserialize(field.FieldType);
				int[] flags = save.GetProperty("mercs_passiveskillsboughtflags").Deserialize<int[]>();
				System.Buffer.BlockCopy(flags, 0, bought, 0, flags.Length * sizeof(int));
				buff_date = save.GetProperty("buff_use_date").GetDateTime();
				plate_level = save.GetProperty("tapgun_level").GetInt32();
				dps = save.GetProperty("mercs_dps").GetDouble();
				save_time = save.GetProperty("save_time").GetDateTime();
			}
		}
		catch (System.Exception e)
		{
			Debug.Log("The save is damaged, a new game starts: " + e.Message);
			return;
		}
		foreach (KeyValuePair<FieldInfo, object> value in values)
			value.Key.SetValue(null, value.Value);
		Mercenaries.mercs_passiveskillsboughtflags = bought;
		buff_use_date = buff_date;
		tapgun_level = plate_level;
		spawner spwnr = Object.FindObjectOfType<spawner>();
		if (spwnr != null) spwnr.buff_use_date = buff_use_date;
		tap_skills_plate plate = Object.FindObjectOfType<tap_skills_plate>();
		if (plate != null) plate.skill_level = tapgun_level;

		double seconds_away = System.Math.Max(0, (System.DateTime.Now - save_time).TotalSeconds);
		double kills = System.Math.Floor(dps * seconds_away / spawner.count_monster_hp(STATIC_ATTR.level));
		double earned = kills * spawner.count_reward_for_passive_kills(STATIC_ATTR.level);
		STATIC_ATTR.money += earned;
		STATIC_ATTR.passive_money_for_show = earned;
		PASSIVE_MONEY.checkreward = earned;
	}

	/// <summary>
	/// Removes the save, so the next start is a new game.
	/// </summary>
	public static void DeleteSave()
	{
		PlayerPrefs.DeleteKey("SaveData");
	}
}
