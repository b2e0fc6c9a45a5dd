/*
 * Smoke tests for the two scenes: the main scene runs 60 frames without an error, a side button
 * swaps the open panel and the lit button, the debug menu steps through backgrounds, and the test
 * scene's Next and Quit buttons work.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void MainSceneRunsASecondWithoutAnError()
	{
		Host.Start("main");
		Run("frames 60");
		Assert.Empty(Debug.errors);
		Assert.Contains("Spawner", Run("show"));
	}

	[Fact]
	public void SideButtonOpensItsPanelAndLightsItWhileTheOthersDim()
	{
		Host.Start("main");
		Run("frames 2", "click Canvas/SideButtons/Stars", "frames 2");
		Assert.False(Host.Find("Canvas/Panels/Swords").activeSelf);
		Assert.True(Host.Find("Canvas/Panels/Stars").activeSelf);
		string buttons = Run("show Canvas/SideButtons");
		Assert.Contains("Stars [button] image=stars lit", buttons);
		// The \r is stripped so the line end can be matched, proving Swords carries no lit mark.
		Assert.Contains("Swords [button] image=swords\n", buttons.Replace("\r", ""));
	}

	[Fact]
	public void DebugMenuBackgroundButtonsStepThroughTheBackgrounds()
	{
		Host.Start("main");
		Run("frames 1", "click Canvas/DebugMenuButton", "click Canvas/DebugMenu/NextBG");
		Assert.Contains("sprite=background1", Run("show Background"));
		// Two steps back from background1 go past the start and wrap round to background11.
		Run("click Canvas/DebugMenu/PrevBG", "click Canvas/DebugMenu/PrevBG");
		Assert.Contains("sprite=background11", Run("show Background"));
	}

	[Fact]
	public void TestSceneNextShowsTheNextMonsterAndQuitEnds()
	{
		Host.Start("test_scene");
		Run("frames 1", "click Canvas/Next", "frames 1");
		Assert.Contains("Monster01(Clone)", Run("show MonsterChange"));
		Assert.DoesNotContain("Monster00(Clone)", Run("show MonsterChange"));
		Run("click Canvas/Quit");
		Assert.True(Engine.hasQuit);
	}
}
