using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits on Pnl_AdvertLoading. About a second after the panel is shown it shows the interstitial
/// advert, then loads the remembered scene, or hides the panel when there is none.
/// </summary>
public class AdvertLoadingHandler : MonoBehaviour
{
	public float AdvertDelay=1;
	private string sceneToLoad=null;
	private float timeShown=0;

	void Update()
	{
		timeShown+=Time.unscaledDeltaTime;
		if(timeShown>AdvertDelay)
		{
			UiManager.Instance.FncShowAdmobInterstitialAd();
			if(sceneToLoad!=null)
				SceneManager.LoadScene(sceneToLoad);
			else
				FncHidePnlAdvert();
			timeShown=0;
		}
	}

	public void FncLoadScene(string sceneName)
	{
		sceneToLoad=sceneName;
	}

	public void FncHidePnlAdvert()
	{
		timeShown=0;
		gameObject.SetActive(false);
	}
}
