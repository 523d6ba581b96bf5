/*
 * Drives the S1_GamePlay and S0_SelectLevel scenes through Host.Run commands such as click, slide,
 * wait and hit, and checks the state string each command returns along with scene objects and
 * saved PlayerPrefs values. Every test begins with Play.Start, which deletes the saved progress
 * file and sets the current and unlocked level before loading the scene, so no test sees another's
 * progress. Play.Pass fires, rotates, fires again and waits 2.5 seconds, which is how later tests
 * reach the pass panel.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
	[Fact]
	public void FireKillsTheEnemyInFrontAndRotateTurnsToTheOneBehind()
	{
		Play.Start("S1_GamePlay");
		// EyeSight mesh colliders start disabled and are expected to be enabled once the first
		// Fire click has run.
		Assert.All(Object.FindObjectsOfType<EyeSight>(), e=>Assert.False(e.GetComponent<MeshCollider>().enabled));
		Assert.Contains("soldiers 1 / 2", Host.Run("click Btn_Fire"));
		Assert.All(Object.FindObjectsOfType<EyeSight>(), e=>Assert.True(e.GetComponent<MeshCollider>().enabled));
		// A second shot in the same direction leaves the count at 1 / 2 because the enemy in front
		// is already dead; only after Btn_Rotate does the third shot reach the one behind.
		Assert.Contains("soldiers 1 / 2", Host.Run("click Btn_Fire"));
		Host.Run("click Btn_Rotate");
		Assert.Contains("soldiers 0 / 2", Host.Run("click Btn_Fire"));
	}

	[Fact]
	public void TheScopeZoomsTracesAndLeadsTheTracerCamera()
	{
		Play.Start("S1_GamePlay");
		// With the scope off the tracer button starts no tracers; the same click gives 2 once
		// aiming is on.
		Assert.Contains("tracers 0", Host.Run("click Btn_SoldierTracer"));
		// Aiming narrows the field of view from 60, restored when aiming ends, to 40, and slide 1
		// narrows it further to 20.
		Assert.Contains("scope on | fov 40", Host.Run("click Btn_Aim"));
		Assert.Contains("fov 20", Host.Run("slide 1"));
		Host.Run("click Btn_Rotate");
		// After rotating, the tracer camera must carry the FPS camera's rotation and its zoomed
		// field of view of 20.
		Transform fpsCamera=GameObject.Find("FPSCamera").transform, tracerCamera=GameObject.Find("TracerCamera").transform;
		Assert.Equal(fpsCamera.rotation, tracerCamera.rotation);
		Assert.Equal(20, tracerCamera.GetComponent<Camera>().fieldOfView);
		Assert.Contains("tracers 2", Host.Run("click Btn_SoldierTracer"));
		// Within 2.5 seconds the tracers are gone and the headshot canvas is hidden again.
		Assert.Contains("tracers 0", Host.Run("wait 2.5"));
		Assert.False(GameObject.Find("Canvas_HeadShot").GetComponent<Canvas>().enabled);
		Assert.Contains("scope off | fov 60", Host.Run("click Btn_Aim"));
	}

	[Fact]
	public void KillingEveryEnemyPassesTheLevelAfterTwoSeconds()
	{
		Play.Start("S1_GamePlay");
		Host.Run("click Btn_Fire");
		Host.Run("click Btn_Rotate");
		Host.Run("click Btn_Fire");
		// At 1.9 seconds after the last kill the game still runs, and by 2.2 seconds it has paused
		// on the pass panel, so the pass delay falls between those times.
		Assert.Contains("running | panels Pnl_GamePlay Pnl_SceneFader |", Host.Run("wait 1.9"));
		string passed=Host.Run("wait 0.3");
		Assert.Contains("paused | panels Pnl_GamePlay Pnl_MissionComplete Pnl_SceneFader Pnl_AdvertLoading |", passed);
		Assert.Contains("mission \"Level Passed\"", passed);
		// Passing level id 0 saves id 1 as unlocked.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevelId"));
		Assert.DoesNotContain("Pnl_AdvertLoading", Host.Run("wait 1.1"));
	}

	[Fact]
	public void TheTimerCountsDownAndFailsTheLevelAtZero()
	{
		Play.Start("S1_GamePlay");
		// Level id 0 starts at 90 seconds, and 91 seconds in total reach 00:00 in red and fail it.
		Assert.Contains("time 01:30 |", Host.State());
		Assert.Contains("time 01:29 |", Host.Run("wait 1"));
		string failed=Host.Run("wait 90");
		Assert.Contains("paused", failed);
		Assert.Contains("time 00:00 red", failed);
		Assert.Contains("mission \"Level Failed\"", failed);
		// After a failure Btn_NextLevel is expected to answer with an error.
		Assert.StartsWith("error", Host.Run("click Btn_NextLevel"));
	}

	[Fact]
	public void HitsLowerTheHealthUntilTheLevelFails()
	{
		Play.Start("S1_GamePlay");
		// A hit of 40 takes 0.4 off a full health of 1; the following hit of 60 brings it to zero
		// and fails the level.
		Assert.Contains("running", Host.Run("hit 40"));
		Assert.Contains("health 0.6 |", Host.State());
		string failed=Host.Run("hit 60");
		Assert.Contains("paused", failed);
		Assert.Contains("mission \"Level Failed\"", failed);
	}

	[Fact]
	public void NextAndReplaySpawnANewWaveAndLevelTenAsksForARatingOnce()
	{
		// Level id 8 is shown as Level: 9; replaying after a hit must restore health 1, its 30
		// seconds and both soldiers.
		Play.Start("S1_GamePlay", currentLevelId: 8);
		Play.Pass();
		Host.Run("hit 40");
		string replay=Host.Run("click Btn_ReplayLevel");
		Assert.Contains("running | panels Pnl_GamePlay Pnl_SceneFader Pnl_AdvertLoading |", replay);
		Assert.Contains("Level: 9 | time 00:30 | soldiers 2 / 2 | health 1 |", replay);
		Play.Pass();
		// Moving on to id 9, shown as Level: 10, pauses the game on Pnl_RateUs, and clicking
		// Btn_RateUs resumes it and saves RateUsPopup as 1.
		string next=Host.Run("click Btn_NextLevel");
		Assert.Contains("paused", next);
		Assert.Contains("Pnl_RateUs | ad \"\" | Level: 10 | time 00:15 | soldiers 1 / 1 |", next);
		Assert.Contains("running", Host.Run("click Btn_RateUs"));
		Assert.Equal(1, PlayerPrefs.GetInt("RateUsPopup"));
		// Loading the scene directly keeps the saved RateUsPopup, so passing id 8 again must not
		// show the rating panel a second time.
		PlayerPrefs.SetInt("CurrentLevelId", 8);
		Engine.LoadScene("S1_GamePlay");
		Play.Pass();
		Assert.DoesNotContain("Pnl_RateUs", Host.Run("click Btn_NextLevel"));
	}

	/// <summary>
	/// With 90 seconds: 14.6 elapsed leaves 75.4, shown 01:15; 47.5 leaves 42.5, shown 00:42; 82.5
	/// leaves 7.5, shown 00:07 in red, so fractions are dropped rather than rounded.
	/// </summary>
	[Theory]
	[InlineData(14.6, "time 01:15 |")]
	[InlineData(47.5, "time 00:42 |")]
	[InlineData(82.5, "time 00:07 red")]
	public void TheTimerShowsMinutesAndSecondsAndTurnsRedUnderTenSeconds(double seconds, string time)
	{
		Play.Start("S1_GamePlay");
		// Invariant culture keeps a dot as the decimal separator in the command text on any
		// machine.
		Assert.Contains(time, Host.Run("wait "+seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)));
	}

	/// <summary>
	/// The shown level is always the id plus one, and ids 1 and 3 have a single soldier while the
	/// others have two.
	/// </summary>
	[Theory]
	[InlineData(0, "Level: 1 | time 01:30 | soldiers 2 / 2")]
	[InlineData(1, "Level: 2 | time 00:40 | soldiers 1 / 1")]
	[InlineData(2, "Level: 3 | time 01:00 | soldiers 2 / 2")]
	[InlineData(3, "Level: 4 | time 00:15 | soldiers 1 / 1")]
	[InlineData(10, "Level: 11 | time 00:15 | soldiers 2 / 2")]
	public void EachLevelGetsItsTimePerSoldier(int levelId, string level)
	{
		Play.Start("S1_GamePlay", currentLevelId: levelId);
		Assert.Contains(level, Host.State());
	}

	/// <summary>
	/// Each of the 20 buttons is interactable exactly when its index is at most the saved unlock,
	/// and its second child is active exactly for the rest; unlock 19 opens all of them.
	/// </summary>
	[Theory]
	[InlineData(0)]
	[InlineData(7)]
	[InlineData(19)]
	public void LevelsUpToTheSavedUnlockAreOpen(int unlockedLevelId)
	{
		Play.Start("S0_SelectLevel", unlockedLevelId: unlockedLevelId);
		Transform content=GameObject.Find("Pnl_Content").transform;
		for(int i=0;i<20;i++)
		{
			Assert.Equal(i<=unlockedLevelId, content.GetChild(i).GetComponent<Button>().interactable);
			Assert.Equal(i>unlockedLevelId, content.GetChild(i).GetChild(1).gameObject.activeSelf);
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheFailPanelOffersSaveMeAndThePassPanelNext(bool isPassed)
	{
		Play.Start("S1_GamePlay");
		if(isPassed)
			Play.Pass();
		else
			Host.Run("hit 100");
		// The pass and fail layouts are exact opposites: next button and Pnl_ButtonsPass on a
		// pass, Save Me and Pnl_ButtonsFail on a failure.
		Transform missionComplete=UiManager.Instance.transform.FindChild("Ui/Pnl_MissionComplete");
		Assert.Equal(isPassed, missionComplete.FindChild("Btn_NextLevel").GetComponent<Button>().interactable);
		Assert.Equal(!isPassed, missionComplete.FindChild("Pnl_Banner/Btn_SaveMe").gameObject.activeSelf);
		Assert.Equal(isPassed, missionComplete.FindChild("Pnl_ButtonsPass").gameObject.activeSelf);
		Assert.Equal(!isPassed, missionComplete.FindChild("Pnl_ButtonsFail").gameObject.activeSelf);
	}
}
