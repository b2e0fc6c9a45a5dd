using System.Linq;
using UnityEngine;
using Xunit;

public class TapSkillsTests : GameTest
{
	const string Skills = "Canvas/Skills/";

	static circle_line_test Circle(int skill)
	{
		return Host.Find(Skills + "Skill" + skill + "/Circle").GetComponent<circle_line_test>();
	}

	/// <summary>The damage of one tap on the monster.</summary>
	static double Tap()
	{
		double before = STATIC_ATTR.total_dps_count;
		Run("tap 540 1200");
		return STATIC_ATTR.total_dps_count - before;
	}

	static void StartWithLevels()
	{
		STATIC_ATTR.rain_of_blades_level = STATIC_ATTR.vorpal_sword_level = STATIC_ATTR.smash_level = 1;
		STATIC_ATTR.call_to_arms_level = STATIC_ATTR.wrath_of_sky_level = STATIC_ATTR.cash_magnet_level = 1;
		STATIC_ATTR.timetravel_level = STATIC_ATTR.fury_level = STATIC_ATTR.banner_of_light_level = STATIC_ATTR.rain_of_gold_level = 1;
		Host.Start("main");
		Run("frames 2");
	}

	[Fact]
	public void UsedSkillRunsItsDurationWithTheEffectOnThenCoolsDownWithItOffThenIsReady()
	{
		StartWithLevels();
		Run("click " + Skills + "Skill1", "frames 1");
		Assert.Equal(2, Circle(1).timer_status);
		Assert.Equal("00:29", Run("show " + Skills + "Skill1/Timer").Split('"')[1]);
		Assert.InRange(Circle(1).lineRenderer.positions.Length, 600, 630);
		Assert.Equal(2, Tap());
		Run("wait 15");
		Assert.InRange(Circle(1).lineRenderer.positions.Length, 300, 330);
		Run("wait 15");
		Assert.Equal(3, Circle(1).timer_status);
		Assert.Equal(1, Tap());
		Run("click " + Skills + "Skill1", "frames 1");
		Assert.Equal(3, Circle(1).timer_status);
		Assert.StartsWith("04:5", Run("show " + Skills + "Skill1/Timer").Split('"')[1]);
		Run("wait 300");
		Assert.Equal(0, Circle(1).timer_status);
		Assert.Equal(630, Circle(1).lineRenderer.positions.Length);
		Assert.DoesNotContain("Timer", Run("show " + Skills + "Skill1"));
		Assert.Empty(Debug.errors);
	}

	[Theory]
	[InlineData(3, 1, "Skill3")]
	[InlineData(0, 0, "Question3")]
	public void SkillShowsItsButtonFromLevel1AndItsQuestionIconAtLevel0(int level, int shownSkill, string shown)
	{
		STATIC_ATTR.call_to_arms_level = level;
		Host.Start("main");
		string skills = Run("frames 1", "show Canvas/Skills");
		Assert.Contains(shown, skills);
		Assert.Equal(shownSkill, skills.Split('\n').Count(line => line.Contains("Skill")));
		Assert.Equal(10 - shownSkill, skills.Split('\n').Count(line => line.Contains("Question")));
	}

	[Theory]
	[InlineData(2, "smash_multiplier", 30f, 0f)]
	[InlineData(3, "call_to_arms_multiplier", 2f, 0f)]
	[InlineData(5, "cash_magnet_multiplier", 2f, 1f)]
	[InlineData(8, "banner_of_light_multiplier", 1.5f, 1f)]
	public void SkillSetsItsMultiplierWhileOnAndTurnsItOffAtTheEnd(int skill, string field, float on, float off)
	{
		StartWithLevels();
		System.Reflection.FieldInfo multiplier = typeof(STATIC_ATTR).GetField(field);
		Run("click " + Skills + "Skill" + skill, "frames 1");
		Assert.Equal(on, multiplier.GetValue(null));
		Run("wait 30");
		Assert.Equal(off, multiplier.GetValue(null));
	}

	[Fact]
	public void SmashAtLevel8MakesEveryTapACrit()
	{
		StartWithLevels();
		STATIC_ATTR.smash_level = 8;
		Run("click " + Skills + "Skill2", "frames 1");
		for (int i = 0; i < 5; i++) Tap();
		Assert.Equal(5, STATIC_ATTR.achvmnt_CriticalHitsCount);
	}

	[Fact]
	public void FuryMultipliesEachTapByTwoToFourWhileOn()
	{
		StartWithLevels();
		Run("click " + Skills + "Skill7", "frames 1");
		for (int i = 0; i < 10; i++) Assert.InRange(Tap(), 2, 4);
		Run("wait 20");
		Assert.Equal(1, Tap());
	}

	[Fact]
	public void CallToArmsAndBannerOfLightRaiseTheMercenariesDamage()
	{
		StartWithLevels();
		Run("click Canvas/DebugMenuButton", "type Canvas/DebugMenu/Coins 100", "click Canvas/DebugMenu/AddCoins");
		Run("click Canvas/Panels/Swords/Merc0/Hire1", "wait 1");
		double damage = Mercenaries.mercs_damage[0];
		Assert.True(damage > 0);
		Run("click " + Skills + "Skill3", "click " + Skills + "Skill8", "wait 1");
		Assert.Equal(damage * 3, Mercenaries.mercs_damage[0], 6);
		Run("wait 30");
		Assert.Equal(damage, Mercenaries.mercs_damage[0], 6);
	}

	[Fact]
	public void RainOfBladesHitsFiveTimesASecondAndRainOfGoldDropsACoinOnEachHit()
	{
		StartWithLevels();
		STATIC_ATTR.rain_of_gold_level = 18;
		Run("click " + Skills + "Skill0", "frames 1");
		double before = STATIC_ATTR.total_dps_count;
		Run("wait 2");
		Assert.InRange(STATIC_ATTR.total_dps_count - before, 9, 11);
		Assert.Null(Host.Find("Spawner/Coin(Clone)"));
		Run("click " + Skills + "Skill9", "wait 1");
		int coins = Host.Find("Spawner").GetComponentsInChildren<coin>().Length;
		Assert.InRange(coins, 4, 6);
		Run("wait 30");
		Assert.Equal(coins, Host.Find("Spawner").GetComponentsInChildren<coin>().Length);
	}

	[Theory]
	[InlineData(1, 0.85)]
	[InlineData(18, 0)]
	public void WrathOfSkyStrikesAShareOfTheFullHPShowsItsEffectAndCoolsDownAtOnce(int level, double hpLeft)
	{
		STATIC_ATTR.wrath_of_sky_level = level;
		Host.Start("main");
		Run("frames 2");
		double full = spawner.monster_hp_backup;
		Run("click " + Skills + "Skill4", "frames 1");
		Assert.True(Host.Find("Canvas/Boom").activeSelf);
		Assert.Equal(3, Circle(4).timer_status);
		Assert.Equal(System.Math.Floor(full * hpLeft), System.Math.Max(0, (double)spawner.monster_hp), 6);
		Run("wait 2.1");
		Assert.False(Host.Find("Canvas/Boom").activeSelf);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void TimeTravelGrowsAndACoolingSkillPressedDuringItStartsAgainAtOnce()
	{
		StartWithLevels();
		Run("click " + Skills + "Skill1", "wait 31", "click " + Skills + "Skill6", "frames 30");
		Assert.Equal(1, timer_for_tapskills.TimeTravel_ACTIVATED);
		Assert.True(Circle(6).radius > 0.74f);
		Run("click " + Skills + "Skill2", "frames 1");
		Assert.Equal(0, Circle(2).timer_status);
		Run("click " + Skills + "Skill1", "frames 1");
		Assert.Equal(0, timer_for_tapskills.TimeTravel_ACTIVATED);
		Assert.Equal(0.7333333f, Circle(6).radius);
		Assert.Equal(2, Circle(1).timer_status);
		Assert.Equal(2, STATIC_ATTR.vorpal_sword_multiplier);
		Assert.Equal(3, Circle(6).timer_status);
	}

	[Fact]
	public void TimeTravelPressedAgainStopsItsGrowthAndStaysReady()
	{
		StartWithLevels();
		Run("click " + Skills + "Skill6", "frames 10", "click " + Skills + "Skill6", "frames 1");
		Assert.Equal(0, timer_for_tapskills.TimeTravel_ACTIVATED);
		Assert.Equal(0, Circle(6).timer_status);
	}

	[Theory]
	[InlineData(25, true, 5)]
	[InlineData(25, false, 25)]
	[InlineData(19, true, 19)]
	public void ZeroHourMakesEveryCoolingSkillReadyForItsGems(long gems, bool cooling, long gemsLeft)
	{
		StartWithLevels();
		Run("click Canvas/DebugMenuButton", "type Canvas/DebugMenu/Gems " + gems, "click Canvas/DebugMenu/AddGems");
		if (cooling) Run("click " + Skills + "Skill4", "click " + Skills + "Skill1", "wait 31");
		Run("click Canvas/SideButtons/Skillz", "click Canvas/Panels/Skillz/ZeroHour", "frames 1");
		Assert.Equal(gemsLeft, STATIC_ATTR.gems);
		bool ready = gems >= 20 || !cooling;
		Assert.Equal(ready ? 0 : 3, Circle(4).timer_status);
		Assert.Equal(ready ? 0 : 3, Circle(1).timer_status);
	}

	[Fact]
	public void SkillCirclesGrowWithAWiderScreen()
	{
		Screen.width = 1440;
		StartWithLevels();
		Assert.Equal(0.6f * 1440f / 1920f * 16f / 9f, Circle(0).radius, 4);
	}
}
