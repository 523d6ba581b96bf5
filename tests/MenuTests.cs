/*
 * Clicks through the menu scenes from fresh saved progress and checks the scene, panels and level
 * that each Host.Run command reports.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenusOpenTheirScenes()
	{
		Play.Start("S0_MainMenu");
		Assert.Contains("S1_GamePlay", Host.Run("click Btn_Play"));
		Host.Run("click Btn_Pause");
		Assert.StartsWith("S0_MainMenu", Host.Run("click Btn_ScMainMenu"));
		// Level select first shows the advert loading panel, and 1.5 seconds later S0_SelectLevel
		// is running.
		Assert.Contains("Pnl_AdvertLoading", Host.Run("click Btn_ScSelectLevel"));
		Assert.StartsWith("S0_SelectLevel | running | panels Pnl_SelectLevel", Host.Run("wait 1.5"));
		Assert.StartsWith("S0_MainMenu", Host.Run("click Btn_Back"));
	}

	[Fact]
	public void LevelSelectFollowsTheUnlocksAndStartsTheLevel()
	{
		Play.Start("S0_SelectLevel", unlockedLevelId: 1);
		// With unlock 1, Btn_Level (3) is locked and its click returns an error, while Btn_Level
		// (2) starts Level: 2 with 40 seconds.
		Assert.False(GameObject.Find("Btn_Level (2)").transform.GetChild(1).gameObject.activeSelf);
		Assert.True(GameObject.Find("Btn_Level (3)").transform.GetChild(1).gameObject.activeSelf);
		Assert.StartsWith("error", Host.Run("click Btn_Level (3)"));
		Assert.Contains("S1_GamePlay | running | panels Pnl_GamePlay Pnl_SceneFader | ad \"\" | Level: 2 | time 00:40", Host.Run("click Btn_Level (2)"));
	}
}
