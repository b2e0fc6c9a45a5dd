/*
 * Runs fights in the main scene and checks the spawner's hp against the hp table. It covers taps
 * and kills, the level change after ten kills, the boss unlocked on level four with its timer,
 * hearts and retries, and the short number format. KillMonster zeroes the hp and lets 30 frames
 * pass so the death can play out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
	static void KillMonster()
	{
		spawner.monster_hp = 0;
		Run("frames 30");
	}

	[Fact]
	public void TapsKillTheMonsterPayItsRewardAndBringTheNext()
	{
		Host.Start("main");
		Run("frames 1");
		Transform first = spawner.monster_public_link;
		double hp = spawner.monster_hp;
		bool chest = STATIC_ATTR.chest_monster_flag == 1;
		int taps = 0;
		while ((double)spawner.monster_hp > 0 && taps < 100) { Run("tap 540 1200"); taps++; }
		// A tap count between hp/2 and hp means each tap did one to two points of damage on
		// average.
		Assert.InRange(taps, hp / 2, hp);
		Assert.Contains("Damage \"", Run("frames 1", "show Canvas/DamageTexts"));
		Run("frames 90");
		// The first monster pays 1 coin, or 8 if it is a chest; the next one has 10 hp, or 40 if
		// it is a chest.
		Assert.Equal(chest ? 8 : 1, STATIC_ATTR.money);
		Assert.NotSame(first, spawner.monster_public_link);
		Assert.Equal(STATIC_ATTR.chest_monster_flag == 1 ? 40 : 10, (double)spawner.monster_hp);
		Assert.Empty(Debug.errors);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(141)]
	[InlineData(4000)]
	[InlineData(4001)]
	public void HpTableGivesTheSpawnersMonsterHp(int level)
	{
		STATIC_ATTR.sunstone_less_bosshp_mltpr = 0.5f;
		double table = AllPossibleStaticShit.get_monsterhp_value(level);
		// Boss levels, the multiples of 5 such as 5 and 4000, take the table value times the boss
		// multiplier, so a table value t gives 0.5t; other levels take t/10.
		double hp = level % 5 == 0 ? table * STATIC_ATTR.sunstone_less_bosshp_mltpr : table / 10;
		// The values are compared as a ratio to 12 places, because hp at high levels is far too
		// large for a fixed tolerance.
		Assert.Equal(1, hp / spawner.count_monster_hp(level), 12);
		Assert.Equal(table / 10, AllPossibleStaticShit.new_get_rewardonlevel_value(level));
	}

	[Fact]
	public void HpTableCapsAtTheSpawnersLargestHp()
	{
		Assert.Equal(spawner.count_monster_hp(4720), AllPossibleStaticShit.get_monsterhp_value(4720));
		Assert.Equal(1.7976E307, AllPossibleStaticShit.get_monsterhp_value(5000));
	}

	[Theory]
	[InlineData(0, "0")]
	[InlineData(999.9, "999")]
	[InlineData(1000, "1.00K")]
	[InlineData(12345, "12.3K")]
	[InlineData(123456, "123K")]
	[InlineData(1234567, "1.23M")]
	[InlineData(1e12, "1.00T")]
	[InlineData(2.5e18, "2.50ab")]
	[InlineData(1e93, "1.00ba")]
	public void DoubleToStringShortensPricesAndDamage(double value, string shown)
	{
		// Below 1000 the value is cut, not rounded, so 999.9 gives "999". From 1000 on it keeps
		// three significant digits and adds a suffix: 12345 gives "12.3K" and 123456 gives "123K".
		Assert.Equal(shown, STATIC_ATTR.double_to_string(value));
	}

	[Fact]
	public void TenKillsMoveToTheNextLevelWithANewBackground()
	{
		Host.Start("main");
		Run("frames 1");
		for (int i = 0; i < 9; i++) KillMonster();
		Assert.Equal(1, STATIC_ATTR.level);
		string background = Run("show Background");
		KillMonster();
		Assert.Equal(2, STATIC_ATTR.level);
		Assert.Equal(2, STATIC_ATTR.max_level);
		Assert.NotEqual(background, Run("show Background"));
		Assert.Equal(spawner.count_monster_hp(2) * (STATIC_ATTR.chest_monster_flag == 1 ? 4 : 1), (double)spawner.monster_hp);
	}

	[Fact]
	public void TenthKillOnLevelFourUnlocksTheBossWhoseWinDropsGemsAndMovesOn()
	{
		STATIC_ATTR.level = STATIC_ATTR.max_level = 4;
		Host.Start("main");
		Run("frames 1");
		long gems = STATIC_ATTR.gems; // the first start's daily reward
		for (int i = 0; i < 10; i++) KillMonster();
		Assert.Equal(4, STATIC_ATTR.level);
		// The tenth kill on level 4 unlocks level 5, the boss, in max_level only; the current
		// level stays at 4 until the boss fight starts.
		Assert.Equal(5, STATIC_ATTR.max_level);
		Run("frames 60", "click Canvas/FightBoss/Button");
		Assert.Contains("Fight [button]", Run("show Canvas/WarningBG"));
		Run("click Canvas/WarningBG/BeforeBoss/Fight", "frames 1");
		Assert.Equal(5, STATIC_ATTR.level);
		Assert.False(Host.Find("Canvas/WarningBG").activeSelf);
		Assert.Contains("\"30\"", Run("show Canvas/BossTimer"));
		KillMonster();
		Assert.Contains("Next level!", Run("frames 10", "show Canvas/NextLevel"));
		Assert.Equal(6, STATIC_ATTR.level);
		Run("frames 180");
		Assert.InRange(STATIC_ATTR.gems - gems, 2, 5);
		Assert.False(Host.Find("Canvas/NextLevel").activeSelf);
		Assert.Equal(0, STATIC_ATTR.bosskiled_levelcomplete_flag);
	}

	[Fact]
	public void BossTimeoutCostsAHeartAndOffersAnotherTryUntilNoHeartsAreLeft()
	{
		STATIC_ATTR.level = STATIC_ATTR.max_level = 5;
		STATIC_ATTR.hearts_current = 2;
		Host.Start("main");
		Run("frames 1");
		spawner.monster_hp = 400;
		// Waiting 31 s outlasts the 30-second boss timer. Each timeout costs a heart and turns the
		// mercenaries' damage off until the player tries again.
		Run("wait 31");
		Assert.Equal(1, STATIC_ATTR.hearts_current);
		Assert.True(Host.Find("Canvas/WarningBG/AnotherTry").activeSelf);
		Assert.Equal(1, Mercenaries.merc_damageOFF_flag);
		Run("click Canvas/WarningBG/AnotherTry/TryAgain", "frames 1");
		Assert.Contains("\"30\"", Run("show Canvas/BossTimer"));
		Assert.Equal(400, (double)spawner.monster_hp);
		Assert.Equal(0, Mercenaries.merc_damageOFF_flag);
		Run("wait 31");
		Assert.Equal(0, STATIC_ATTR.hearts_current);
		Assert.True(Host.Find("Canvas/WarningBG/NoHeartsLeft").activeSelf);
		Run("click Canvas/WarningBG/NoHeartsLeft/Leave", "frames 1");
		Assert.Equal(4, STATIC_ATTR.level);
		Assert.Empty(Debug.errors);
	}
}
