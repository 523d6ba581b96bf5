// Stand-ins for the advert and analytics plug-ins (AdMob, AdColony, IAS, Google Analytics v3): no network,
// only the members the game calls. The adverts are always there to show; nothing is paid or tracked.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance=null;
	public string androidTrackingCode, productName, bundleIdentifier, bundleVersion;

	void Awake()
	{
		if(instance)
		{
			Destroy(gameObject);
			return;
		}
		instance=this;
		DontDestroyOnLoad(gameObject);
	}

	public void LogScreen(string title)
	{
		Debug.Log("Analytics screen: "+title);
	}
}

public class AdmobAdAgent : MonoBehaviour
{
	public string bannerAdUnitIdAndroid, interstitialAdUnitIdAndroid;
}

public class AdmobAd
{
	private static AdmobAd instance;

	public static AdmobAd Instance()
	{
		return instance ?? (instance=new AdmobAd());
	}

	public void LoadInterstitialAd(bool isHidden)
	{
		UiManager.Instance.FncStatusAdmobInterstitialAd(true);
	}

	public void ShowInterstitialAd()
	{
		Debug.Log("Interstitial advert shown");
		UiManager.Instance.FncStatusAdmobInterstitialAd(false);
	}
}

/// <summary>Configure readies one rewarded video; showing it uses it up.</summary>
public static class AdColony
{
	public static Action<bool> OnVideoFinished;
	public static Action<bool, string, int> OnV4VCResult;
	private static bool isVideoReady=false;

	public static void Configure(string version, string appId, params string[] zoneIds)
	{
		isVideoReady=true;
	}

	public static bool IsV4VCAvailable(string zoneId)
	{
		return isVideoReady;
	}

	public static void ShowV4VC(bool postPopup, string zoneId)
	{
		isVideoReady=false;
		OnVideoFinished(true);
		OnV4VCResult(true, zoneId, 1);
	}

	public static void OfferV4VC(bool postPopup, string zoneId)
	{
		ShowV4VC(postPopup, zoneId);
	}
}

public class IAS_Manager
{
	private static IAS_Manager instance;
	public static IAS_Manager Instance => instance ?? (instance=new IAS_Manager());

	public void ResetMainBanners() {}
}

public class IAS_Handler : MonoBehaviour
{
	public int AdvertIndex=0;

	public void FncChangeIasAdvert()
	{
		AdvertIndex++;
		Debug.Log("IAS advert: "+AdvertIndex);
		UiManager.Instance.FncIasAdvertChanged(true);
	}
}
