/*
 * Checks hiring and upgrading mercenaries, their attacks, the passive skills, the tap-gun shop and
 * the skill descriptions. Some tests work through the main scene's panels and others call the
 * Mercenaries and MercsSkillsBase statics directly. Each hire is priced at 10·1.07^n rounded up,
 * and the mercenaries' total damage both lowers the monster's hp and sets the tap-gun bonus.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MercenariesTests : GameTest
{
	[Fact]
	public void FirstHireOfBaseTenCostsTenAndTheSecondEleven()
	{
		Mercenaries.PricesUpdate(0);
		Assert.Equal(10, Mercenaries.mercs_prices[0, 0]);
		Mercenaries.mercs_count[0] = 1;
		Mercenaries.PricesUpdate(0);
		// After one hire the next price is ceil(10 × 1.07) = ceil(10.7) = 11.
		Assert.Equal(11, Mercenaries.mercs_prices[0, 0]);
	}

	/// <summary>The main scene after a second, with the coins added through the debug menu.</summary>
	static void StartWithCoins(double coins)
	{
		Host.Start("main");
		Run("frames 60", "click Canvas/DebugMenuButton", "frames 1", "type Canvas/DebugMenu/Coins " + coins, "click Canvas/DebugMenu/AddCoins", "click Canvas/DebugMenu/Close");
	}

	/// <summary>Makes the mercenaries attack in the next frame, as the banner skill does.</summary>
	static void AttackNow()
	{
		Host.Find("Pplz").GetComponent<pplz>().animate_timer = 0;
		Run("frames 1");
	}

	[Fact]
	public void HiredMercenaryIsShownWithItsFlashAndHitsTheMonsterEverySecondUntilItDies()
	{
		StartWithCoins(1000);
		Run("click Canvas/Panels/Swords/Merc0/Hire1");
		Assert.Equal(990, STATIC_ATTR.money);
		Assert.True(Host.Find("Pplz/Merc0").activeSelf);
		Assert.True(Host.Find("Pplz/Merc0/Lightning").activeSelf);
		Run("click Canvas/Panels/Swords/Merc0/Hire10", "wait 0.6");
		// The ten hires after the first cost 11 + 12 + … + 20 = 155, and eleven mercenaries at one
		// damage each make 11.
		Assert.Equal(990 - 155, STATIC_ATTR.money);
		Assert.False(Host.Find("Pplz/Merc0/Lightning").activeSelf);
		Assert.Equal(11, Mercenaries.allmercs_damage);

		spawner.monster_hp = 30;
		long killed = spawner.monsters_killed;
		AttackNow();
		// One attack takes 11 from 30 and leaves 19. The next attack lands only after 60 frames
		// and leaves 8, and the third kills the monster within the following 1.1 s.
		Assert.Equal(19, (double)spawner.monster_hp);
		Assert.Contains("attack", Host.Find("Pplz/Merc0").GetComponent<Animator>().triggers);
		Run("frames 59");
		Assert.Equal(19, (double)spawner.monster_hp);
		Run("frames 2");
		Assert.Equal(8, (double)spawner.monster_hp);
		Run("wait 1.1");
		Assert.Equal(killed + 1, spawner.monsters_killed);
		Run("wait 1.5");
		Assert.True(STATIC_ATTR.money > 990 - 155);
		Assert.Empty(UnityEngine.Debug.errors);
	}

	[Fact]
	public void SwitchedOffDamageLeavesTheMonster()
	{
		StartWithCoins(1000);
		Run("click Canvas/Panels/Swords/Merc0/Hire10", "wait 0.6");
		spawner.monster_hp = 30;
		Mercenaries.merc_damageOFF_flag = 1;
		AttackNow();
		Assert.Equal(30, (double)spawner.monster_hp);
	}

	/// <summary>Each bulk price is the sum of the single hires, 10·1.07^n rounded up; a coin short buys nothing.</summary>
	[Theory]
	[InlineData(1)]
	[InlineData(10)]
	[InlineData(100)]
	[InlineData(1000)]
	public void BulkHireCostsTheSumOfTheSingleHires(int count)
	{
		// 1.07f is a float widened to double, so the powers are those of the float value. For 10
		// hires the sum is 10 + 11 + … + 19 = 145.
		double price = Enumerable.Range(0, count).Sum(n => Math.Ceiling(10 * Math.Pow(1.07f, n)));
		StartWithCoins(1);
		// Even a billionth short of the price is too little to buy anything.
		STATIC_ATTR.money = price * (1 - 1e-9);
		Run("click Canvas/Panels/Swords/Merc0/Hire" + count, "frames 1");
		Assert.Equal(0, Mercenaries.mercs_count[0]);
		Assert.False(Host.Find("Pplz/Merc0").activeSelf);
		STATIC_ATTR.money = price;
		Run("click Canvas/Panels/Swords/Merc0/Hire" + count);
		Assert.Equal(count, Mercenaries.mercs_count[0]);
		Assert.Equal(0, STATIC_ATTR.money);
		Assert.Empty(UnityEngine.Debug.errors);
	}

	[Fact]
	public void FirstUpgradeAsksInMercUpgradeInfoAndTheNextGoesStraightThrough()
	{
		StartWithCoins(10010010);
		Run("click Canvas/Panels/Swords/Merc0/Hire1", "click Canvas/Panels/Swords/Merc0/Upgrade/Buy", "frames 1");
		Assert.True(Host.Find("Canvas/MercUpgradeInfo").activeSelf);
		Assert.False(Host.Find("Canvas/Panels/Swords").activeSelf);
		Assert.Equal(0, Mercenaries.mercs_incarnation[0]);
		Run("click Canvas/MercUpgradeInfo/Buy", "frames 1");
		Assert.False(Host.Find("Canvas/MercUpgradeInfo").activeSelf);
		Assert.Equal(1, Mercenaries.mercs_incarnation[0]);
		Assert.Equal(1, Mercenaries.mercs_count[0]);
		// The first upgrade cost 10,010,000 - 10,000,000 = 10,000 and kept the count at 1, and the
		// hire price becomes 11400.
		Assert.Equal(10000000, STATIC_ATTR.money);
		Assert.Equal(11400, Mercenaries.mercs_prices[0, 0]);
		Assert.True(Host.Find("Pplz/Merc0/Lightning").activeSelf);

		// The second upgrade skips the confirmation and costs the remaining 10,000,000.
		Run("click Canvas/SideButtons/Swords", "frames 1", "click Canvas/Panels/Swords/Merc0/Upgrade/Buy", "frames 1");
		Assert.False(Host.Find("Canvas/MercUpgradeInfo").activeSelf);
		Assert.Equal(2, Mercenaries.mercs_incarnation[0]);
		Assert.Equal(0, STATIC_ATTR.money);
		Assert.Empty(UnityEngine.Debug.errors);
	}

	[Fact]
	public void PlateOfAnUnhiredMercenaryIsGrayAndTheLastFormIsTheGreatest()
	{
		StartWithCoins(1e15);
		Mercenaries.mercs_count[0] = 1;
		Mercenaries.mercs_incarnation[0] = 4;
		Run("frames 1");
		// Mercenary 1 has none hired, so its plate is gray; mercenary 0 is in form 4 and shows its
		// last-form text with no Buy button.
		Assert.Equal(TapGunSkills.gray, Host.Find("Canvas/Panels/Swords/Merc1/Upgrade/Buy").GetComponent<UnityEngine.UI.Image>().color);
		Assert.Equal("Awnedcen the greatest now", Host.Find("Canvas/Panels/Swords/Merc0/Upgrade/Description").GetComponent<UnityEngine.UI.Text>().text);
		Assert.False(Host.Find("Canvas/Panels/Swords/Merc0/Upgrade/Buy").activeSelf);
	}

	/// <summary>
	/// The shop opens at the first row that can be bought; a row is bought once, with its level
	/// reached and its price paid, and each tap then adds its percent of the mercenaries' DPS.
	/// </summary>
	[Theory]
	[InlineData(0, 10, 148, true, -20)]
	[InlineData(4, 100, 123826, true, 181)]
	[InlineData(0, 9, 148, false, -20)]
	[InlineData(0, 10, 147, false, -20)]
	public void TapGunRowIsBoughtOnlyOnceAtItsLevelAndPrice(int row, int level, double coins, bool bought, float scroll)
	{
		StartWithCoins(coins);
		// Marking the earlier rows as bought makes the shop open at the tested row, scrolled to
		// -20 for row 0 or 181 for row 4.
		for (int i = 0; i < row; i++) STATIC_ATTR.tapgun_bonuses_bought_flags[i] = 1;
		Host.Find("Canvas/TapGun").GetComponent<tap_skills_plate>().skill_level = level;
		// 1000 of mercenary 0 at one damage each give a DPS of 1000, so a 1 percent bonus adds 10
		// to every tap.
		Mercenaries.mercs_count[0] = 1000;
		spawner.monster_hp = 1e12;
		Run("click Canvas/SideButtons/Finger", "wait 0.6", "click Canvas/Panels/Finger/OpenShop", "frames 1");
		Assert.Equal(scroll, Host.Find("Canvas/TapGunShop/Content").transform.localPosition.y);
		// Buy is clicked twice, and with coins at exactly the price, money ending at zero shows a
		// single charge. The cases at level 9 or with 147 coins buy nothing.
		Run("click Canvas/TapGunShop/Content/Row" + row + "/Buy", "click Canvas/TapGunShop/Content/Row" + row + "/Buy", "frames 1");
		Assert.Equal(bought ? 0 : coins, STATIC_ATTR.money);
		Assert.Equal(bought ? 1 : 0, STATIC_ATTR.tapgun_pplzdamage_bonus_percent);

		spawner.monster_hp = 1e6;
		Mercenaries.crit_chance = -1;
		Run("tap 540 1200");
		// A tap without a critical hit does damage equal to the skill level, plus the bonus if
		// bought: row 0 takes 10 + 10 from 1e6, row 4 takes 100 + 10.
		Assert.Equal(1e6 - level - (bought ? 10 : 0), (double)spawner.monster_hp);
		Assert.Empty(UnityEngine.Debug.errors);
	}

	/// <summary>Bought passive skills of mercenary 0 (kinds 0, 0, 1, 0, 0, 5) raise their multipliers by their value in its form.</summary>
	[Theory]
	[InlineData(0, new[] { 0 }, 1.5f, 1f, 1f)]
	[InlineData(0, new[] { 0, 1, 2 }, 2.5f, 1.1f, 1f)]
	[InlineData(1, new[] { 0, 2, 5 }, 2f, 1.2f, 2f)]
	public void BoughtPassiveSkillsSetTheMultipliers(int form, int[] skills, float own, float all, float coins)
	{
		Host.Start("main");
		Run("frames 1");
		Mercenaries.mercs_incarnation[0] = form;
		// At form 0, skill 0 alone gives 1.5 own; skills 0, 1 and 2 give 2.5 own and 1.1 for all.
		// At form 1, skills 0, 2 and 5 give 2 own, 1.2 for all and 2 for coins.
		foreach (int skill in skills) Mercenaries.mercs_passiveskillsboughtflags[0, skill] = 1;
		Mercenaries.mercs_count[0] = 10;
		Run("wait 1");
		Assert.Equal(own, Mercenaries.mercs_owndamagemltpr[0], 4);
		Assert.Equal(all, Mercenaries.mercs_totaldamagemltpr, 4);
		Assert.Equal(coins, Mercenaries.coins_FromAllmltpr, 4);
		Assert.Equal(10 * Mercenaries.mercs_basedamage[0, form] * own * all, Mercenaries.allmercs_damage, 1);
	}

	[Theory]
	[InlineData(0, 0, 0, "+50% DPS")]
	[InlineData(0, 2, 1, "+20% DPS of All Mercs")]
	[InlineData(1, 4, 0, "+5% Damage on Bosses")]
	[InlineData(2, 3, 2, "+2% Crit Chance")]
	[InlineData(1, 2, 0, "+5% Critical Damage")]
	[InlineData(0, 5, 4, "+250% Gold from Monsters")]
	[InlineData(4, 2, 0, "+3% Gold from Bosses and Chests")]
	public void SkillDescriptionNamesTheKindAndTheValueOfTheForm(int soldier, int skill, int form, string description)
	{
		// The skill values are filled first, because each test starts with every static reset.
		MercsSkillsBase.fill_mercs_skillvalues();
		Mercenaries.mercs_incarnation[soldier] = form;
		Assert.Equal(description, MercsSkillsBase.getSkillDescription(soldier, skill));
	}
}
