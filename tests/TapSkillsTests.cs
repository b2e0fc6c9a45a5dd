/*
 * Checks the ten tap skills: how each is pressed, runs, cools down and shows its state, and what
 * it does to taps, multipliers, mercenaries, coins and the monster's hp. StartWithLevels sets the
 * chosen skills' static level fields by reflection before the scene starts. Use clicks a skill
 * button and advances time, Circle reads the skill's timer circle, and Taps measures ten taps
 * through total_dps_count. The tests expect timer_status 2 while a skill runs, 3 while it cools
 * down and 0 when it is ready.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TapSkillsTests : GameTest
{
	const string Skills = "Canvas/Skills/Skill";

	/// <summary>
	/// An index into this array is the skill number used in the button paths, so Levels[3] names
	/// the field behind Canvas/Skills/Skill3.
	/// </summary>
	static readonly string[] Levels = { "rain_of_blades_level", "vorpal_sword_level", "smash_level", "call_to_arms_level",
		"wrath_of_sky_level", "cash_magnet_level", "timetravel_level", "fury_level", "banner_of_light_level", "rain_of_gold_level" };

	/// <summary>A game whose given skills are at the given level and the others at 0.</summary>
	static void StartWithLevels(int level, params int[] skills)
	{
		// A name with no matching public static field makes GetField return null, and SetValue
		// then throws.
		foreach (int skill in skills) typeof(STATIC_ATTR).GetField(Levels[skill]).SetValue(null, level);
		Host.Start("main");
		Run("frames 2");
	}

	static string Use(int skill, string then = "frames 1")
	{
		return Run("click " + Skills + skill, then);
	}

	static circle_line_test Circle(int skill)
	{
		return Host.Find(Skills + skill + "/Circle").GetComponent<circle_line_test>();
	}

	/// <summary>The damage of each of ten taps on the monster.</summary>
	static double[] Taps()
	{
		double[] damages = new double[10];
		for (int i = 0; i < damages.Length; i++)
		{
			double before = STATIC_ATTR.total_dps_count;
			// Every tap hits the same screen point; its damage is the change in total_dps_count,
			// and a plain tap here reads 1.
			Run("tap 540 1200");
			damages[i] = STATIC_ATTR.total_dps_count - before;
		}
		return damages;
	}

	[Fact]
	public void UsedSkillRunsItsDurationWithTheEffectOnThenCoolsDownWithItOffThenIsReady()
	{
		timer_for_tapskills.Timers_cd_duration[1] = 60; // a shorter cooldown, to keep the test short
		StartWithLevels(1, 1);
		AudioSource sound = Host.Find("Main Camera").GetComponent<sound_skillused>().source;
		Use(1, "frames 2");
		Assert.Equal("skill used", sound.played.Single().name);
		Assert.Equal(2, Circle(1).timer_status);
		// Two frames into a 30-second run the timer shows 00:29 and the circle holds 600 to 630
		// points; 15 s later it holds about half that.
		Assert.Contains("Timer \"00:29\"", Run("show " + Skills + 1));
		Assert.InRange(Circle(1).lineRenderer.positions.Length, 600, 630);
		Assert.All(Taps(), damage => Assert.True(damage >= 2));
		Run("wait 15");
		Assert.InRange(Circle(1).lineRenderer.positions.Length, 300, 330);
		Run("wait 15");
		Assert.Equal(3, Circle(1).timer_status);
		Assert.Contains(1, Taps());
		// A press during the cooldown does nothing: the status stays 3 and no second sound plays.
		Use(1);
		Assert.Equal(3, Circle(1).timer_status);
		Assert.Single(sound.played);
		Assert.Contains("Timer \"00:5", Run("show " + Skills + 1));
		Run("wait 60");
		Assert.Equal(0, Circle(1).timer_status);
		Assert.Equal(630, Circle(1).lineRenderer.positions.Length);
		Assert.DoesNotContain("Timer", Run("show " + Skills + 1));
		Assert.Empty(Debug.errors);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void SkillShowsItsButtonFromLevel1AndItsQuestionIconAtLevel0(int level)
	{
		StartWithLevels(level, 3);
		string[] shown = Run("show Canvas/Skills").Split('\n').Select(line => line.Trim()).ToArray();
		// Every skill still at level 0 shows a question icon, so 10 - level question lines appear.
		Assert.Equal(level == 1, shown.Any(line => line.StartsWith("Skill3 ")));
		Assert.Equal(level == 0, shown.Any(line => line.StartsWith("Question3 ")));
		Assert.Equal(10 - level, shown.Count(line => line.StartsWith("Question")));
	}

	[Theory]
	[InlineData(2, "smash_multiplier", 30f, 0f)]
	[InlineData(3, "call_to_arms_multiplier", 2f, 0f)]
	[InlineData(5, "cash_magnet_multiplier", 2f, 1f)]
	[InlineData(8, "banner_of_light_multiplier", 1.5f, 1f)]
	public void SkillSetsItsMultiplierWhileOnAndTurnsItOffAtTheEnd(int skill, string field, float on, float off)
	{
		StartWithLevels(1, skill);
		System.Reflection.FieldInfo multiplier = typeof(STATIC_ATTR).GetField(field);
		Use(skill);
		Assert.Equal(on, multiplier.GetValue(null));
		Run("wait 31");
		// Once the run is over, smash and call to arms fall back to 0, and cash magnet and banner
		// of light to 1.
		Assert.Equal(off, multiplier.GetValue(null));
	}

	[Fact]
	public void SmashAtLevel8MakesEveryTapACrit()
	{
		StartWithLevels(8, 2);
		Use(2);
		Taps();
		Assert.Equal(10, STATIC_ATTR.achvmnt_CriticalHitsCount);
	}

	[Fact]
	public void FuryMultipliesEachTapByTwoToFourWhileOn()
	{
		StartWithLevels(1, 7);
		Use(7);
		// From a plain tap of 1 the accepted damages are 2, 3, 4, 6 and 8; a later check expects a
		// plain tap of 1 again.
		Assert.All(Taps(), damage => Assert.Contains(damage, new double[] { 2, 3, 4, 6, 8 }));
		Run("wait 21");
		Assert.Contains(1, Taps());
	}

	[Fact]
	public void CallToArmsAndBannerOfLightRaiseTheMercenariesDamage()
	{
		StartWithLevels(1, 3, 8);
		Run("click Canvas/DebugMenuButton", "frames 1", "type Canvas/DebugMenu/Coins 100", "click Canvas/DebugMenu/AddCoins");
		Run("click Canvas/Panels/Swords/Merc0/Hire1", "wait 1");
		double damage = Mercenaries.mercs_damage[0];
		Assert.True(damage > 0);
		Use(3);
		Use(8, "wait 1");
		// Call to arms' 2 times banner of light's 1.5 gives 3 times the damage, compared to 6
		// decimal places.
		Assert.Equal(damage * 3, Mercenaries.mercs_damage[0], 6);
		Run("wait 31");
		Assert.Equal(damage, Mercenaries.mercs_damage[0], 6);
	}

	[Fact]
	public void RainOfBladesHitsFiveTimesASecondWhileOn()
	{
		StartWithLevels(1, 0);
		Use(0);
		double before = STATIC_ATTR.total_dps_count;
		Run("wait 1");
		// Five hits in one second, with one either way for timing; after the 30-second run no hit
		// lands.
		Assert.InRange(STATIC_ATTR.total_dps_count - before, 4, 6);
		Run("wait 30");
		before = STATIC_ATTR.total_dps_count;
		Run("wait 1");
		Assert.Equal(before, STATIC_ATTR.total_dps_count);
	}

	[Fact]
	public void RainOfGoldDropsACoinOnEachHitWhileOn()
	{
		// Level 18: rain of blades hits 22 times a second for 64 s, and rain of gold drops a coin
		// on every hit for 54 s. At level 21 no hit kills.
		STATIC_ATTR.level = STATIC_ATTR.max_level = 21;
		StartWithLevels(18, 0, 9);
		Use(0, "wait 2");
		Assert.Equal(0, STATIC_ATTR.money);
		Use(9, "wait 2");
		// The money is counted in units of count_x1_reward_for_ads.
		Assert.InRange(STATIC_ATTR.money / spawner.count_x1_reward_for_ads(), 18, 26);
		Run("wait 54");
		double money = STATIC_ATTR.money;
		Run("wait 2");
		// Blades still run at status 2 while the money holds, so the coins came from rain of gold
		// alone.
		Assert.Equal(2, Circle(0).timer_status);
		Assert.Equal(money, STATIC_ATTR.money);
	}

	[Fact]
	public void CashMagnetDoublesTheKillReward()
	{
		StartWithLevels(1, 5);
		Use(5);
		bool chest = STATIC_ATTR.chest_monster_flag == 1;
		// Zero hp kills the monster; after 90 frames the reward is 2 coins, or 16 for a chest
		// monster.
		spawner.monster_hp = 0;
		Run("frames 90");
		Assert.Equal(chest ? 16 : 2, STATIC_ATTR.money);
	}

	[Theory]
	[InlineData(1, 0.85)]
	[InlineData(18, 0)]
	public void WrathOfSkyStrikesAShareOfTheFullHPShowsItsEffectAndCoolsDownAtOnce(int level, double hpLeft)
	{
		StartWithLevels(level, 4);
		double full = spawner.monster_hp_backup;
		Use(4);
		Assert.True(Host.Find("Canvas/Boom").activeSelf);
		Assert.Equal(3, Circle(4).timer_status);
		// Level 1 leaves floor(0.85 * full) hp and level 18 leaves 0; Max(0, …) absorbs hp driven
		// below zero.
		Assert.Equal(System.Math.Floor(full * hpLeft), System.Math.Max(0, (double)spawner.monster_hp), 6);
		Run("wait 2.1");
		Assert.False(Host.Find("Canvas/Boom").activeSelf);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void TimeTravelGrowsAndACoolingSkillPressedDuringItStartsAgainAtOnce()
	{
		StartWithLevels(1, 1, 2, 6);
		Use(1, "wait 31");
		Use(6, "frames 30");
		Assert.Equal(1, timer_for_tapskills.TimeTravel_ACTIVATED);
		Assert.True(Circle(6).radius > 0.74f);
		// Smash pressed during time travel is ready again on the next frame.
		Use(2);
		Assert.Equal(0, Circle(2).timer_status);
		// Pressing the cooling vorpal sword ends time travel: its circle returns to 0.7333333 and
		// it cools down, while vorpal sword runs with its multiplier at 2.
		Use(1);
		Assert.Equal(0, timer_for_tapskills.TimeTravel_ACTIVATED);
		Assert.Equal(0.7333333f, Circle(6).radius);
		Assert.Equal(3, Circle(6).timer_status);
		Assert.Equal(2, Circle(1).timer_status);
		Assert.Equal(2, STATIC_ATTR.vorpal_sword_multiplier);
	}

	[Fact]
	public void TimeTravelPressedAgainStopsItsGrowthAndStaysReady()
	{
		StartWithLevels(1, 6);
		Use(6, "frames 10");
		Use(6);
		Assert.Equal(0, timer_for_tapskills.TimeTravel_ACTIVATED);
		Assert.Equal(0, Circle(6).timer_status);
	}

	[Theory]
	[InlineData(15, true, 5, 0)]
	[InlineData(15, false, 25, 0)]
	[InlineData(9, true, 19, 3)]
	public void ZeroHourMakesEveryCoolingSkillReadyForItsGems(int added, bool cooling, long gemsLeft, int status)
	{
		StartWithLevels(1, 1, 4);
		Assert.Equal(10, STATIC_ATTR.gems); // the first start's daily reward
		Run("click Canvas/DebugMenuButton", "frames 1", "type Canvas/DebugMenu/Gems " + added, "click Canvas/DebugMenu/AddGems");
		// Wrath of sky cools down at once and vorpal sword is cooling after the 31 s wait; without
		// that, zero hour has nothing to reset.
		if (cooling) Use(4, "click " + Skills + 1);
		Run("wait 31", "click Canvas/SideButtons/Skillz", "click Canvas/Panels/Skillz/ZeroHour", "frames 1");
		// 10 + 15 = 25 gems, and 20 are spent only when a skill is cooling; 10 + 9 = 19 is short
		// of 20, so both skills stay at 3.
		Assert.Equal(gemsLeft, STATIC_ATTR.gems);
		Assert.Equal(status, Circle(4).timer_status);
		Assert.Equal(status, Circle(1).timer_status);
	}

	[Fact]
	public void SkillCirclesGrowWithAWiderScreen()
	{
		Screen.width = 1440;
		StartWithLevels(1, 0);
		// 0.6 * 1440 / 1920 * 16 / 9 = 0.8, checked to 4 decimals.
		Assert.Equal(0.6f * 1440f / 1920f * 16f / 9f, Circle(0).radius, 4);
	}
}
