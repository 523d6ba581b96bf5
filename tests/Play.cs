using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>Starts a scene of the host on fresh saved progress.</summary>
static class Play
{
	public static void Start(string scene, int currentLevelId=0, int unlockedLevelId=0)
	{
		PlayerPrefs.FilePath=Path.Combine(Path.GetTempPath(), "SniperGame.Tests.PlayerPrefs.txt");
		File.Delete(PlayerPrefs.FilePath);
		PlayerPrefs.SetInt("CurrentLevelId", currentLevelId);
		PlayerPrefs.SetInt("UnlockedLevelId", unlockedLevelId);
		Engine.HasQuit=false;
		Host.Register();
		Engine.LoadScene(scene);
		Engine.Frame(0);
	}

	/// <summary>Kills the enemy in front and the one behind, then waits out the pass delay.</summary>
	public static string Pass()
	{
		Host.Run("click Btn_Fire");
		Host.Run("click Btn_Rotate");
		Host.Run("click Btn_Fire");
		return Host.Run("wait 2.5");
	}
}
