/*
 * Passes the scene name straight to SceneManager.LoadScene, with no fading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneFader : MonoBehaviour
{
	public void FncLoadScene(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}
}
