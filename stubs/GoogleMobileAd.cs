// Stand-in for the mobile ad service (not the service itself): it shows nothing and earns nothing;
// it prints what a player would see. A load is answered on a later frame with OnInterstitialLoaded;
// a shown interstitial closes itself about a second later with OnInterstitialClosed;
// OnInterstitialFailedLoading is raised only by a test's own call of FailInterstitialLoading.
using System;
using UnityEngine;

public enum GADBannerSize
{
	SMART_BANNER
}

public class GoogleMobileAdBanner
{
	private readonly TextAnchor m_enAnchor;

	public GoogleMobileAdBanner(TextAnchor iAnchor)
	{
		m_enAnchor = iAnchor;
	}

	public void Show()
	{
		Console.WriteLine("banner: shown at " + m_enAnchor);
	}

	public void Hide()
	{
		Console.WriteLine("banner: hidden");
	}
}

public static class GoogleMobileAd
{
	public static event Action OnInterstitialLoaded;
	public static event Action OnInterstitialClosed;
	public static event Action OnInterstitialFailedLoading;

	/// <summary>
	/// Starts the service afresh: listeners of an earlier start are dropped.
	/// </summary>
	public static void Init()
	{
		OnInterstitialLoaded = null;
		OnInterstitialClosed = null;
		OnInterstitialFailedLoading = null;
	}

	public static void SetBannersUnitID(string iAndroidUnit, string iIosUnit, string iOtherUnit)
	{
	}

	public static void SetInterstisialsUnitID(string iAndroidUnit, string iIosUnit, string iOtherUnit)
	{
	}

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor iAnchor, GADBannerSize iSize)
	{
		return new GoogleMobileAdBanner(iAnchor);
	}

	public static void LoadInterstitialAd()
	{
		Host.Later(0.0f, () =>
		{
			Console.WriteLine("interstitial: loaded");
			OnInterstitialLoaded?.Invoke();
		});
	}

	public static void ShowInterstitialAd()
	{
		Console.WriteLine("interstitial: shown");
		Host.Later(1.0f, () =>
		{
			Console.WriteLine("interstitial: closed");
			OnInterstitialClosed?.Invoke();
		});
	}

	public static void FailInterstitialLoading()
	{
		OnInterstitialFailedLoading?.Invoke();
	}
}
