/*
 * Drives the game through Host.Run commands and checks the state lines they return, for the Save
 * Me revive, pausing, the quit dialog on the back key, the first-level tutorial hints, the adverts
 * and analytics logged between scenes, and the way into level selection. Each test first calls
 * Play.Start with the scene to begin in.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DialogTests
{
	/// <summary>
	/// After "hit 100" empties the player's health, Save Me must resume with the clock at 02:00,
	/// both soldiers and a full health bar, and the clock must read 01:59 one second later.
	/// </summary>
	[Fact]
	public void SaveMeRevivesWithThirtySecondsMore()
	{
		Play.Start("S1_GamePlay");
		Host.Run("hit 100");
		string revived=Host.Run("click Btn_SaveMe");
		Assert.Contains("running", revived);
		Assert.DoesNotContain("Pnl_MissionComplete", revived);
		Assert.Contains("time 02:00 | soldiers 2 / 2 | health 1 |", revived);
		Assert.Contains("time 01:59 |", Host.Run("wait 1"));
	}

	/// <summary>
	/// The first Save Me uses the one video the AdColony stub readies; with none ready, the second
	/// press keeps the game paused and shows the message, and the test expects a third press to
	/// resume.
	/// </summary>
	[Fact]
	public void SaveMeWithNoVideoReadySaysSoAndTheNextPressPlaysOne()
	{
		Play.Start("S1_GamePlay");
		Host.Run("hit 100");
		Host.Run("click Btn_SaveMe");
		Host.Run("hit 100");
		string notAvailable=Host.Run("click Btn_SaveMe");
		Assert.Contains("paused", notAvailable);
		Assert.Contains("ad \"Video Ad Not Available\"", notAvailable);
		Assert.Contains("running", Host.Run("click Btn_SaveMe"));
	}

	/// <summary>
	/// A one-second wait while paused must leave the clock at 01:30 with the game audio stopped;
	/// after Resume the same wait takes it to 01:29.
	/// </summary>
	[Fact]
	public void PauseFreezesTheGameAndResumeGoesOn()
	{
		Play.Start("S1_GamePlay");
		AudioSource gameAudio=GameObject.Find("GameAudio").GetComponent<AudioSource>();
		Assert.Contains("paused | panels Pnl_GamePlay Pnl_Pause", Host.Run("click Btn_Pause"));
		Assert.False(gameAudio.isPlaying);
		Assert.Contains("time 01:30 |", Host.Run("wait 1"));
		Assert.Contains("running | panels Pnl_GamePlay Pnl_SceneFader |", Host.Run("click Btn_Resume"));
		Assert.True(gameAudio.isPlaying);
		Assert.Contains("time 01:29 |", Host.Run("wait 1"));
	}

	/// <summary>
	/// On the main menu, escape opens Pnl_Quit and pauses; a second escape or Btn_QuitNo closes it;
	/// Btn_QuitYes must set Engine.HasQuit.
	/// </summary>
	[Fact]
	public void TheBackKeyAsksBeforeQuitting()
	{
		Play.Start("S0_MainMenu");
		Assert.Contains("paused | panels Pnl_MainMenu Pnl_SceneFader Pnl_Quit", Host.Run("key escape"));
		Assert.StartsWith("S0_MainMenu | running | panels Pnl_MainMenu Pnl_SceneFader |", Host.Run("key escape"));
		Host.Run("key escape");
		Assert.StartsWith("S0_MainMenu | running | panels Pnl_MainMenu Pnl_SceneFader |", Host.Run("click Btn_QuitNo"));
		Host.Run("key escape");
		Host.Run("click Btn_QuitYes");
		Assert.True(Engine.HasQuit);
	}

	/// <summary>
	/// With the pause panel or the failed-mission panel open, closing the quit dialog must hide
	/// Pnl_Quit and keep the game paused.
	/// </summary>
	[Theory]
	[InlineData("click Btn_Pause", "key escape")]
	[InlineData("hit 100", "click Btn_QuitNo")]
	public void ClosingTheQuitDialogOverAnOpenPanelStaysPaused(string openPanel, string closeQuit)
	{
		Play.Start("S1_GamePlay");
		Host.Run(openPanel);
		Host.Run("key escape");
		string closed=Host.Run(closeQuit);
		Assert.Contains("paused", closed);
		Assert.DoesNotContain("Pnl_Quit", closed);
	}

	/// <summary>
	/// On the first level, two taps, Aim and Fire step the hints from 1 to 4 and then to none; the
	/// second level starts with none.
	/// </summary>
	[Fact]
	public void TheTutorialLeadsThroughTheFirstLevelOnly()
	{
		Play.Start("S1_GamePlay");
		Assert.Contains("hints 1 |", Host.State());
		Assert.Contains("hints 2 |", Host.Run("tap"));
		Assert.Contains("hints 3 |", Host.Run("tap"));
		Assert.Contains("hints 4 |", Host.Run("click Btn_Aim"));
		Assert.Contains("hints |", Host.Run("click Btn_Fire"));
		Play.Start("S1_GamePlay", currentLevelId: 1);
		Assert.Contains("hints |", Host.State());
	}

	/// <summary>
	/// A tap while the scope is already on must go straight to hint 4.
	/// </summary>
	[Fact]
	public void TheTutorialSkipsToTheFireHintWhenAlreadyAiming()
	{
		Play.Start("S1_GamePlay");
		Host.Run("tap");
		Host.Run("click Btn_Aim");
		Assert.Contains("hints 4 |", Host.Run("tap"));
	}

	[Fact]
	public void AdvertsShowBetweenScenesAndAnalyticsLogTheScreens()
	{
		// Console output is captured so the analytics, interstitial and IAS log lines can be
		// checked in order, and then standard output is restored.
		StringWriter output=new StringWriter();
		Console.SetOut(output);
		Play.Start("S0_MainMenu");
		Host.Run("click Btn_ScSelectLevel");
		Host.Run("wait 1.5");
		Host.Run("click Btn_Level (1)");
		Host.Run("hit 100");
		Host.Run("click Btn_ReplayLevel");
		Play.Pass();
		Host.Run("click Btn_NextLevel");
		Host.Run("hit 100");
		Host.Run("click Btn_SaveMe");
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()){AutoFlush=true});
		Assert.Matches(@"Scene Main Menu[\s\S]*Interstitial advert shown[\s\S]*Scene Select Level[\s\S]*Level 1: Failed\.[\s\S]*IAS advert: 1[\s\S]*Interstitial advert shown[\s\S]*Level 1: Completed\.[\s\S]*IAS advert: 2[\s\S]*Level 2: Failed\.[\s\S]*Save Me[\s\S]*IAS advert: 3", output.ToString());
	}

	/// <summary>
	/// With an interstitial loaded, the main menu must stay with Pnl_AdvertLoading shown; without
	/// one, S0_SelectLevel loads directly.
	/// </summary>
	[Theory]
	[InlineData(true, "S0_MainMenu | running | panels Pnl_MainMenu Pnl_SceneFader Pnl_AdvertLoading |")]
	[InlineData(false, "S0_SelectLevel | running | panels Pnl_SelectLevel Pnl_SceneFader |")]
	public void SelectLevelGoesThroughTheAdvertPanelOnlyWhenAnAdvertIsLoaded(bool isLoaded, string state)
	{
		Play.Start("S0_MainMenu");
		UiManager.Instance.FncStatusAdmobInterstitialAd(isLoaded);
		Assert.StartsWith(state, Host.Run("click Btn_ScSelectLevel"));
	}
}
