/*
 * Shows a bottom smart banner and interstitial ads in response to gameplay messages, with
 * everything gated by the static BANNER_ACTIVE flag. Start registers the observer and, only if the
 * flag is set, initialises the ad plugin, sets unit IDs, hooks the interstitial events and creates
 * the banner. An interstitial request only starts a load. The loaded event shows it, a close is
 * forwarded as a gameplay message, and a load failure clears the flag.
 */
using System;
using UnityEngine;

public class BannerAdsManager : IObserverGameObject
{
	private GoogleMobileAdBanner m_gmbBannerBottom;

	private void Start()
	{
		this.Register();
		if (GameplayStaticParams.BANNER_ACTIVE)
		{
			GoogleMobileAd.Init();
			GoogleMobileAd.SetBannersUnitID("YOUR_BANNER_UNIT_ID_ANDROID", "YOUR_BANNER_UNIT_ID_IOS", string.Empty);
			GoogleMobileAd.SetInterstisialsUnitID("YOUR_INTERSTITIAL_UNIT_ID_ANDROID", "YOUR_INTERSTITIAL_UNIT_ID_IOS", string.Empty);
			GoogleMobileAd.OnInterstitialClosed += new Action(this.OnBannerInterstitialClosed);
			GoogleMobileAd.OnInterstitialFailedLoading += new Action(this.OnBannerFailedLoading);
			GoogleMobileAd.OnInterstitialLoaded += new Action(this.OnInterstitialLoaded);
			// The banner is created only when the flag is set at Start; otherwise this field stays
			// null.
			this.m_gmbBannerBottom = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
		}
	}

	private void Update()
	{
	}

	private void OnBannerInterstitialClosed()
	{
		this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_BANNER_INTERSTITIAL_CLOSED, null);
	}

	private void OnBannerFailedLoading()
	{
		// One failed interstitial load turns off every later banner show and interstitial request,
		// until the flag is set again elsewhere; a shown banner can still be hidden.
		GameplayStaticParams.BANNER_ACTIVE = false;
	}

	private void OnInterstitialLoaded()
	{
		// Showing happens here as soon as a load completes, so GM_BANNER_SHOW_INTERSTITIAL takes
		// two steps: a load request, then this callback.
		GoogleMobileAd.ShowInterstitialAd();
	}

	public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs = null)
	{
		switch (iMessage)
		{
		case IGameplaySubject.GAMEMESSAGE.GM_BANNER_SHOW_BOTTOM:
			if (GameplayStaticParams.BANNER_ACTIVE)
			{
				this.m_gmbBannerBottom.Show();
				return;
			}
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_BANNER_HIDE_BOTTOM:
			if (this.m_gmbBannerBottom != null)
			{
				this.m_gmbBannerBottom.Hide();
				return;
			}
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_BANNER_SHOW_INTERSTITIAL:
			if (GameplayStaticParams.BANNER_ACTIVE)
			{
				GoogleMobileAd.LoadInterstitialAd();
			}
			break;
		// Any other message is ignored.
		default:
			return;
		}
	}
}
