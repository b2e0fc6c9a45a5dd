using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class SavingTests : GameTest
{
	/// <summary>The program ends and starts again in the same folder: every static starts over, PlayerPrefs keeps what the game wrote.</summary>
	static void StartAgain()
	{
		Engine.Quit();
		string[] keys = { "SaveData", "DailyRewardDay" };
		string[] kept = keys.Select(key => PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : null).ToArray();
		new SavingTests();
		for (int i = 0; i < keys.Length; i++)
			if (kept[i] != null) PlayerPrefs.SetString(keys[i], kept[i]);
		Host.Start("main");
	}

	/// <summary>Moves the save's time back, as if the player had been away that long.</summary>
	static void AwayFor(double seconds)
	{
		JsonNode save = JsonNode.Parse(PlayerPrefs.GetString("SaveData"));
		save["save_time"] = ((DateTime)save["save_time"]).AddSeconds(-seconds);
		PlayerPrefs.SetString("SaveData", save.ToJsonString());
	}

	[Fact]
	public void FirstStartSkipsTheOfflinePanelAndGivesTheDailyRewardOnceADay()
	{
		Host.Start("main");
		Run("frames 2");
		Assert.False(Host.Find("Canvas/PassiveMoney").activeSelf);
		Assert.Contains("Amount \"+10\"", Run("show Canvas/DailyReward"));
		Assert.Equal(10, STATIC_ATTR.gems);
		StartAgain();
		Run("frames 2");
		Assert.False(Host.Find("Canvas/PassiveMoney").activeSelf);
		Assert.False(Host.Find("Canvas/DailyReward").activeSelf);
		Assert.Equal(10, STATIC_ATTR.gems);
		PlayerPrefs.SetString("DailyRewardDay", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
		StartAgain();
		Run("frames 2");
		Assert.True(Host.Find("Canvas/DailyReward").activeSelf);
		Assert.Equal(20, STATIC_ATTR.gems);
		Assert.Empty(UnityEngine.Debug.errors);
	}

	[Fact]
	public void PlayQuitAndStartAgainBringsTheGameBack()
	{
		Host.Start("main");
		Run("frames 2", "click Canvas/DailyReward/Close", "click Canvas/DebugMenuButton", "frames 1",
			"type Canvas/DebugMenu/Coins 1000", "click Canvas/DebugMenu/AddCoins",
			"type Canvas/DebugMenu/Level 3", "click Canvas/DebugMenu/AddLevel",
			"click Canvas/Panels/Swords/Merc0/Hire1", "click Canvas/Panels/Swords/Merc1/Hire1", "frames 60");
		Host.Find("Canvas/TapGun").GetComponent<tap_skills_plate>().skill_level = 7;
		STATIC_ATTR.buff_activated_flag = 1;
		STATIC_ATTR.spwnr.buff_use_date = DateTime.Now.AddSeconds(-630);
		STATIC_ATTR.rain_of_gold_level = 2;
		STATIC_ATTR.tapgun_bonuses_bought_flags[1] = 1;
		STATIC_ATTR.nextGemRewardClaimIndex[4] = 3;
		STATIC_ATTR.achvmnt_BossesDefeated = STATIC_ATTR.click_counter_count = 5;
		Mercenaries.mercs_incarnation[1] = 2;
		Mercenaries.mercs_passiveskillsboughtflags[1, 6] = 1;
		double money = STATIC_ATTR.money;
		StartAgain();
		Run("frames 60");
		Assert.Equal(money, STATIC_ATTR.money);
		Assert.Equal((10L, 4, 4), (STATIC_ATTR.gems, STATIC_ATTR.level, STATIC_ATTR.max_level));
		Assert.Equal(new[] { 1, 1, 0 }, Mercenaries.mercs_count[..3]);
		Assert.Equal((2, 1), (Mercenaries.mercs_incarnation[1], Mercenaries.mercs_passiveskillsboughtflags[1, 6]));
		Assert.True(Host.Find("Pplz/Merc1").activeSelf);
		Assert.Equal(7, Host.Find("Canvas/TapGun").GetComponent<tap_skills_plate>().skill_level);
		Assert.StartsWith("Timer \"01:49:", Run("show Canvas/Buff/Timer").Trim());
		Assert.Equal((2, 1, 3, 5L, 5L), (STATIC_ATTR.rain_of_gold_level, STATIC_ATTR.tapgun_bonuses_bought_flags[1],
			STATIC_ATTR.nextGemRewardClaimIndex[4], STATIC_ATTR.achvmnt_BossesDefeated, STATIC_ATTR.achvmnt_TapsTotal));
		Assert.Empty(UnityEngine.Debug.errors);
	}

	[Fact]
	public void TimeAwayWithMercenariesPaysTheMonstersTheirDpsKills()
	{
		Host.Start("main");
		STATIC_ATTR.money = 100;
		Run("frames 2", "click Canvas/Panels/Swords/Merc0/Hire1", "click Canvas/Panels/Swords/Merc1/Hire1", "frames 60");
		double dps = Mercenaries.allmercs_damage, money = STATIC_ATTR.money;
		Assert.True(dps > 0);
		Engine.Quit();
		AwayFor(3600);
		StartAgain();
		double earned = Math.Floor(dps * 3600 / spawner.count_monster_hp(1)) * spawner.count_reward_for_passive_kills(1);
		Assert.Equal(money + earned, STATIC_ATTR.money);
		string all = "Count \"+" + STATIC_ATTR.double_to_string(earned) + "\"";
		Run("wait 1");
		Assert.DoesNotContain(all, Run("show Canvas/PassiveMoney"));
		Assert.DoesNotContain("Count \"+0\"", Run("show Canvas/PassiveMoney"));
		Run("wait 1.5");
		Assert.Contains(all, Run("show Canvas/PassiveMoney"));
		Run("wait 3");
		Assert.False(Host.Find("Canvas/PassiveMoney").activeSelf);
		Assert.Equal(money + earned, STATIC_ATTR.money);
		Assert.Empty(UnityEngine.Debug.errors);
	}

	[Theory]
	[InlineData("{\"money\": 12, \"gems\": oops")]
	[InlineData("{\"money\": 12}")]
	[InlineData("[]")]
	public void DamagedSaveStartsANewGame(string save)
	{
		PlayerPrefs.SetString("SaveData", save);
		Host.Start("main");
		Run("frames 2");
		Assert.Equal((0d, 1), (STATIC_ATTR.money, STATIC_ATTR.level));
		Assert.False(Host.Find("Canvas/PassiveMoney").activeSelf);
		Assert.Empty(UnityEngine.Debug.errors);
	}

	[Theory]
	[InlineData("Coins", "1000", "1050")]
	[InlineData("Coins", "-5", "0")]
	[InlineData("Coins", "0", "50")]
	[InlineData("Coins", "1e308", "1.7976E+307")]
	[InlineData("Gems", "1000", "1050")]
	[InlineData("Gems", "-5", "0")]
	[InlineData("Gems", "0", "50")]
	[InlineData("Gems", "9223372036854775755", "9223372036854775800")]
	[InlineData("Sunstones", "1000", "1050")]
	[InlineData("Sunstones", "-5", "0")]
	[InlineData("Sunstones", "1e308", "1.7976E+307")]
	[InlineData("Level", "12", "13")]
	[InlineData("Level", "0", "1")]
	[InlineData("Level", "-3", "1")]
	[InlineData("Level", "9000", "5000")]
	public void DebugMenuAddsWithinItsCaps(string field, string value, string expected)
	{
		Host.Start("main");
		Run("frames 2", "click Canvas/DebugMenuButton", "frames 1");
		STATIC_ATTR.money = STATIC_ATTR.gems = 50;
		STATIC_ATTR.sunstones = 50;
		Run("type Canvas/DebugMenu/" + field + " " + value, "click Canvas/DebugMenu/Add" + field);
		object now = field == "Coins" ? STATIC_ATTR.money : field == "Gems" ? (object)STATIC_ATTR.gems : field == "Sunstones" ? STATIC_ATTR.sunstones : STATIC_ATTR.level;
		Assert.Equal(expected, Convert.ToString(now, System.Globalization.CultureInfo.InvariantCulture));
		Assert.Equal(STATIC_ATTR.level, STATIC_ATTR.max_level);
		if (STATIC_ATTR.level == 13)
			Assert.Equal(spawner.count_monster_hp(STATIC_ATTR.level), (double)spawner.monster_hp);
		Assert.Empty(UnityEngine.Debug.errors);
	}

	[Theory]
	[InlineData("Coins")]
	[InlineData("Gems")]
	[InlineData("Sunstones")]
	[InlineData("Level")]
	public void DebugMenuEmptyFieldChangesNothingAndLogsTheParseError(string field)
	{
		Host.Start("main");
		Run("frames 2", "click Canvas/DebugMenuButton", "frames 1", "click Canvas/DebugMenu/Add" + field);
		Assert.Equal((0d, 10L, 0d, 1), (STATIC_ATTR.money, STATIC_ATTR.gems, STATIC_ATTR.sunstones, STATIC_ATTR.level));
		Assert.Contains("FormatException", Assert.Single(UnityEngine.Debug.errors));
	}

	[Fact]
	public void DeleteAllSavesRemovesTheSaveAndQuitsAndTheNextStartIsNew()
	{
		Host.Start("main");
		Run("frames 2", "click Canvas/DebugMenuButton", "frames 1", "type Canvas/DebugMenu/Coins 1000", "click Canvas/DebugMenu/AddCoins");
		StartAgain();
		Assert.Equal(1000, STATIC_ATTR.money);
		Run("frames 2", "click Canvas/DebugMenuButton", "frames 1", "click Canvas/DebugMenu/DeleteSaves", "frames 1");
		Assert.NotNull(Host.Find("Canvas/Delete all saves"));
		Run("click Canvas/Delete all saves");
		Assert.True(Engine.hasQuit);
		Assert.False(PlayerPrefs.HasKey("SaveData"));
		StartAgain();
		Run("frames 2");
		Assert.Equal((0d, 1, 0L), (STATIC_ATTR.money, STATIC_ATTR.level, STATIC_ATTR.gems));
		Assert.Empty(UnityEngine.Debug.errors);
	}
}
