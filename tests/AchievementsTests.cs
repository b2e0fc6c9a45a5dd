/*
 * Plays the main scene through console commands and checks the achievement tiers, the buff and
 * offer ads through both ad services, the gem-priced bag items, the Robofinger and the want-gems
 * panel. Game state is read and set through the game's public statics between commands, so each
 * assertion depends on the frames or seconds the commands before it let run. Play and Bag open the
 * scene and its panels, and TapDamage and Hits measure one tap and the hits over a span.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AchievementsTests : GameTest
{
	static spawner Spawner { get { return Host.Find("Spawner").GetComponent<spawner>(); } }

	/// <summary>The main scene after a second; with unityAds, AdsInit has run and Vungle's ads end unwatched.</summary>
	static void Play(bool unityAds = false)
	{
		Host.Start("main");
		Run("frames 60");
		if (unityAds)
		{
			// This is set before the ads are initialised, so in the Unity Ads case a reward cannot
			// come from a Vungle view, which now reports an unwatched ad.
			Vungle.nextCompletedView = false;
			Run("click Canvas/SideButtons/Statistics", "frames 1", "click Canvas/Panels/Statistics/AdsInitButton", "frames 1");
		}
	}

	static void Bag(string button)
	{
		Run("click Canvas/SideButtons/Bag", "frames 1", "click Canvas/Panels/Bag/" + button, "frames 1");
	}

	/// <summary>The damage of one tap that is no critical hit.</summary>
	static double TapDamage()
	{
		double hp = spawner.monster_hp;
		Mercenaries.crit_chance = -1;
		Run("tap 540 1200");
		return hp - spawner.monster_hp;
	}

	/// <summary>Hits on the monster so far: each leaves its particle under the spawner.</summary>
	static int Hits()
	{
		Transform spawner = Host.Find("Spawner").transform;
		int hits = 0;
		// Unity's Instantiate adds "(Clone)" to copied objects, so this counts the hit particles
		// under the spawner at this moment.
		for (int i = 0; i < spawner.childCount; i++) if (spawner.GetChild(i).gameObject.name.EndsWith("Particle(Clone)")) hits++;
		return hits;
	}

	[Fact]
	public void TenKillsFillTheFirstBallAndClaimPaysTheGemsAndReportsTheTier()
	{
		Play();
		Run("click Canvas/SideButtons/Stars", "frames 2");
		Assert.False(Host.Find("Canvas/Panels/Stars/Content/Row0/Claim").activeSelf);
		while (STATIC_ATTR.total_monsters_killed < 10) Run("tap 540 1200", "frames 2");
		Run("frames 40");
		Assert.Contains("Notice image=achievements notice", Run("show Canvas/SideButtons/Stars"));
		string row = Run("show Canvas/Panels/Stars/Content/Row0");
		Assert.Contains("Ball0 image=ball full", row);
		// Ball1 must read plain "ball" up to the line end, not "ball full"; dropping carriage
		// returns lets the check match either kind of line ending.
		Assert.Contains("Ball1 image=ball\n", row.Replace("\r", ""));
		long gems = STATIC_ATTR.gems;
		Run("click Canvas/Panels/Stars/Content/Row0/Claim", "wait 1.5");
		Assert.Equal(gems + 5, STATIC_ATTR.gems);
		// After the claim the row moves on to the next tier, 100 kills, and its Claim button stays
		// hidden because only 10 kills have been made.
		Assert.Contains("Description \"Kill 100 enemies\"", Run("show Canvas/Panels/Stars/Content/Row0"));
		Assert.False(Host.Find("Canvas/Panels/Stars/Content/Row0/Claim").activeSelf);
		Assert.Equal(100, Social.progress["achievement_0_0"]);
		Assert.Equal(STATIC_ATTR.max_level, Social.scores["leaderboard_max_level"]);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void EachClaimedTierIsReportedAndAfterTheLastBothButtonsHide()
	{
		Play();
		STATIC_ATTR.total_monsters_killed = 100000;
		long gems = STATIC_ATTR.gems;
		Run("click Canvas/SideButtons/Stars", "frames 2");
		for (int tier = 0; tier < 5; tier++) Run("click Canvas/Panels/Stars/Content/Row0/Claim", "frames 1");
		Run("wait 1.5");
		// The five tiers pay 5, 10, 20, 40 and 80 gems, 155 in all, and each tier is reported
		// once, in claim order.
		Assert.Equal(gems + 5 + 10 + 20 + 40 + 80, STATIC_ATTR.gems);
		Assert.Equal(new[] { "achievement_0_0", "achievement_0_1", "achievement_0_2", "achievement_0_3", "achievement_0_4" }, Social.progress.Keys);
		Assert.False(Host.Find("Canvas/Panels/Stars/Content/Row0/Claim").activeSelf);
		Assert.False(Host.Find("Canvas/Panels/Stars/Content/Row0/Empty").activeSelf);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BuffAdGivesTwoHoursOfDoubleDamageThroughEachAdService(bool unityAds)
	{
		// With unityAds, a Vungle view would be reported unwatched, so a buff granted here must
		// have come through the Unity Ads path.
		Play(unityAds);
		Run("click Canvas/Buff", "frames 20");
		Assert.Equal(1, STATIC_ATTR.buff_activated_flag);
		string buff = Run("show Canvas/Buff");
		Assert.Contains("Buff [button, disabled] image=none RGBA(0.565, 0.565, 0.565, 1.000)", buff);
		Assert.Contains("Timer \"01:59:59\"", buff);
		Assert.True(Host.Find("Canvas/Powerups/ThanksBuff").activeInHierarchy);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void BuffDoublesTapsAndMercenariesAndEndsAfterTwoHours()
	{
		Play();
		Run("click Canvas/DebugMenuButton", "frames 1", "type Canvas/DebugMenu/Coins 1000", "click Canvas/DebugMenu/AddCoins",
			"click Canvas/DebugMenu/Close", "click Canvas/Panels/Swords/Merc0/Hire1", "frames 60");
		double plain = TapDamage(), mercs = Mercenaries.allmercs_damage;
		Assert.True(plain > 0 && mercs > 0);
		Run("click Canvas/Buff", "frames 40");
		Assert.Equal(2 * plain, TapDamage());
		Assert.Equal(2 * mercs, Mercenaries.allmercs_damage);

		// Moving the start 1800.5 s back leaves 7200 - 1800.5 = 5399.5 s, which is shown cut down
		// to 5399 s, or 01:29:59.
		Spawner.buff_use_date = DateTime.Now.AddSeconds(-1800.5);
		Assert.Contains("Timer \"01:29:59\"", Run("frames 1", "show Canvas/Buff"));
		// This start is past the two hours, and within the six-second wait the flag clears, the
		// mercenaries' damage drops back and the button is enabled again.
		Spawner.buff_use_date = DateTime.Now.AddSeconds(-7201);
		Run("wait 6");
		Assert.Equal(0, STATIC_ATTR.buff_activated_flag);
		Assert.Equal(mercs, Mercenaries.allmercs_damage);
		Assert.Contains("Buff [button] image=none\n", Run("show Canvas/Buff").Replace("\r", ""));
		Assert.Empty(Debug.errors);
	}

	[Theory]
	[InlineData(false, ShowResult.Finished)]
	[InlineData(true, ShowResult.Skipped)]
	[InlineData(true, ShowResult.Failed)]
	public void SkippedOrFailedAdGivesNothing(bool unityAds, ShowResult result)
	{
		Play(unityAds);
		// The first case pairs an unwatched Vungle view with a Finished Unity Ads result, and the
		// other two skip or fail a Unity Ads view; in every case neither the buff nor the gem
		// video may pay.
		Vungle.nextCompletedView = false;
		Advertisement.nextResult = result;
		long gems = STATIC_ATTR.gems;
		Run("click Canvas/Buff", "frames 1");
		Bag("GemsVideo");
		Run("click Canvas/Powerups/LookAtAd/Yes", "frames 30");
		Assert.Equal(0, STATIC_ATTR.buff_activated_flag);
		Assert.False(Host.Find("Canvas/Powerups").activeSelf);
		Assert.Equal(gems, STATIC_ATTR.gems);
		Assert.All(Debug.errors, e => Assert.Contains("failed to be shown", e));
	}

	[Fact]
	public void OfferPaysTheOfferedGemsOrCoinsOnClaimAndASecondOfferToo()
	{
		Play();
		long before = STATIC_ATTR.gems;
		Bag("GemsVideo");
		long gems = long.Parse(Host.Find("Canvas/Powerups/GemOffer/Amount").GetComponent<UnityEngine.UI.Text>().text);
		Run("click Canvas/Powerups/LookAtAd/Yes", "frames 1", "click Canvas/Powerups/Thanks/Claim", "wait 1.5");
		Assert.Equal(before + gems, STATIC_ATTR.gems);
		Assert.InRange(gems, 5, 10);
		Bag("CoinsVideo");
		Assert.Equal("75", Host.Find("Canvas/Powerups/CoinsOffer/Amount").GetComponent<UnityEngine.UI.Text>().text);
		Run("click Canvas/Powerups/LookAtAd/Yes", "frames 1", "click Canvas/Powerups/Thanks/Claim", "wait 1.5");
		Assert.Equal(75, STATIC_ATTR.money);
		Assert.False(Host.Find("Canvas/Powerups").activeSelf);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void PennyPaysFiftyAdRewardsInCoins()
	{
		Play();
		STATIC_ATTR.gems = 100;
		Bag("Penny");
		Run("wait 1.5");
		Assert.Equal(90, STATIC_ATTR.gems);
		Assert.Equal(50 * spawner.count_x1_reward_for_ads(), STATIC_ATTR.money);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void BoomStrikesTheMonsterDeadAfterItsStrikeAndTheEffectHides()
	{
		Play();
		STATIC_ATTR.gems = 100;
		// Boom costs 10 gems and shows its effect at once; the monster is still alive at 1.5 s,
		// has died by 1.7 s, and the effect is gone by 2.1 s.
		Bag("Boom");
		Assert.Equal(90, STATIC_ATTR.gems);
		Assert.True(Host.Find("Canvas/Boom").activeSelf);
		Run("wait 1.5");
		Assert.True(spawner.monster_hp > 0);
		Run("wait 0.2");
		Assert.Equal(1, STATIC_ATTR.total_monsters_killed);
		Run("wait 0.4");
		Assert.False(Host.Find("Canvas/Boom").activeSelf);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void RobofingerTaps25TimesASecondForFiveMinutes()
	{
		Play();
		STATIC_ATTR.gems = 100;
		Run("click Canvas/Robofinger", "frames 1");
		Assert.Equal(75, STATIC_ATTR.gems);
		Assert.Contains("Timer \"05:00\"", Run("show Canvas/Robofinger"));
		int hits = Hits();
		Run("wait 2");
		// Two seconds at 25 taps a second make 50 hits; one more or one fewer allows for where the
		// wait falls against the tap rhythm.
		Assert.InRange(Hits() - hits, 49, 51);
		Assert.Contains("Timer \"04:58\"", Run("show Canvas/Robofinger"));
		// The last second of the five minutes, run in full through the example.
		Spawner.robofinger_timer = 1;
		// After waiting past the last second, the Robofinger has ended: its button is enabled
		// again and no hit lands during the next second.
		Run("wait 1.1");
		Assert.Contains("Robofinger [button] image=none\n", Run("show Canvas/Robofinger").Replace("\r", ""));
		hits = Hits();
		Run("wait 1");
		Assert.Equal(hits, Hits());
		Assert.Empty(Debug.errors);
	}

	[Theory]
	[InlineData("RestoreHearts", 1, 3, 15)]
	[InlineData("RestoreHeart", 1, 2, 5)]
	public void HeartsAreRefilledForTheirCost(string button, int hearts, int refilled, int cost)
	{
		Play();
		STATIC_ATTR.gems = 100;
		STATIC_ATTR.hearts_current = hearts;
		Bag(button);
		Assert.Equal(refilled, STATIC_ATTR.hearts_current);
		Assert.Equal(100 - cost, STATIC_ATTR.gems);
		Assert.Empty(Debug.errors);
	}

	[Theory]
	[InlineData("Canvas/Panels/Bag/Penny", 9)]
	[InlineData("Canvas/Panels/Bag/RestoreHearts", 14)]
	[InlineData("Canvas/Panels/Bag/RestoreHeart", 4)]
	[InlineData("Canvas/Panels/Bag/Boom", 9)]
	[InlineData("Canvas/Robofinger", 24)]
	public void WithoutTheGemsTheWantGemsPanelOpens(string button, int gems)
	{
		Play();
		// Each case holds one gem less than the price (Penny and Boom 10, RestoreHearts 15,
		// RestoreHeart 5, Robofinger 25), so nothing is bought.
		STATIC_ATTR.gems = gems;
		STATIC_ATTR.hearts_current = 1;
		Run("click Canvas/SideButtons/Bag", "frames 1", "click " + button, "frames 1");
		Assert.True(Host.Find("Canvas/WantGems").activeSelf);
		Assert.Equal(gems, STATIC_ATTR.gems);
		Assert.Equal(1, STATIC_ATTR.hearts_current);
		Run("click Canvas/WantGems/Close");
		Assert.False(Host.Find("Canvas/WantGems").activeSelf);
	}
}
