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
			Vungle.nextCompletedView = false;
			Run("click Canvas/SideButtons/Statistics", "frames 1", "click Canvas/Panels/Statistics/AdsInitButton", "frames 1");
		}
	}

	static void Bag(string button)
	{
		Run("click Canvas/SideButtons/Bag", "frames 1", "click Canvas/Panels/Bag/" + button, "frames 1");
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BuffAdGivesTwoHoursOfDoubleDamageThroughEachAdService(bool unityAds)
	{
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
		double hp = spawner.monster_hp;
		Run("tap 540 1200");
		double plain = hp - spawner.monster_hp, mercs = Mercenaries.allmercs_damage;
		Assert.True(plain > 0 && mercs > 0);
		Run("click Canvas/Buff", "frames 40");
		hp = spawner.monster_hp;
		Run("tap 540 1200");
		Assert.Equal(2 * plain, hp - spawner.monster_hp);
		Assert.Equal(2 * mercs, Mercenaries.allmercs_damage);

		Spawner.buff_use_date = DateTime.Now.AddSeconds(-1800.5);
		Assert.Contains("Timer \"01:29:59\"", Run("frames 1", "show Canvas/Buff"));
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
		Vungle.nextCompletedView = false;
		Advertisement.nextResult = result;
		Run("click Canvas/Buff", "frames 1");
		Bag("GemsVideo");
		Run("click Canvas/Powerups/LookAtAd/Yes", "frames 30");
		Assert.Equal(0, STATIC_ATTR.buff_activated_flag);
		Assert.False(Host.Find("Canvas/Powerups").activeSelf);
		Assert.Equal(0, STATIC_ATTR.gems);
		Assert.All(Debug.errors, e => Assert.Contains("failed to be shown", e));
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
