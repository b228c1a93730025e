/*
 * Tests the game's ad manager DMAD and its helpers against the stubbed engine, ad SDK and
 * Firebase. Each test builds the ad object through Ads, drives time with Player.Frame or
 * Player.Run, then reads MobileAds.Calls and FirebaseAnalytics.Events to check what was asked of
 * the SDK and what was logged. Stub loads answer one frame later, so a test runs a frame before it
 * shows an ad it expects to be loaded, and it sets MobileAds.NoFill before Ads when every load
 * must fail.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;
using GoogleMobileAds.Api;
using GoogleMobileAdsMediationTestSuite.Api;
using UnityEngine;
using Xunit;

public class AdsTests : World
{
	/// <summary>
	/// Set by Ads, so that tests can reach the custom ad objects and the isBannerOn and isCpOn
	/// flags.
	/// </summary>
	RemoteAds remote;
	static List<string> Calls => MobileAds.Calls;
	static List<string> Events => FirebaseAnalytics.Events;

	/// <summary>
	/// Every field is set before the SetActive(true) at the end, so DMAD and RemoteAds see them
	/// once that call wakes them. Passing false sets reachability first, so DMAD finds no network
	/// when it wakes.
	/// </summary>
	DMAD Ads(bool internet = true)
	{
		GameObject ads = Off(Obj("DMAD"));
		remote = ads.AddComponent<RemoteAds>();
		remote.CustomBanner = Off(Obj("CustomBanner", ads));
		remote.CustomIcon = Off(Obj("CustomIcon", ads));
		remote.CustomCP = Off(Obj("CustomCP", ads));
		remote.Loading = Off(Obj("Loading", ads));
		DMAD dmad = ads.AddComponent<DMAD>();
		dmad.gPappId = "app";
		dmad.gPBannerID = "banner";
		dmad.gPInterstitialID = "inter";
		dmad.gPCrossPromoID = "cp";
		dmad.gPRewardedID = "video";
		dmad.admobBannerType = BannerType.LEADERBOARD;
		dmad.EnableCustomCP = dmad.EnableCustomBanner = dmad.EnableCustomIcon = true;
		if (!internet) Application.internetReachability = NetworkReachability.NotReachable;
		ads.SetActive(true);
		return dmad;
	}

	[Fact]
	public void AdsStartOnceAndLastAcrossLevels()
	{
		Player.Scenes.AddRange(new[] { "Main Menu", "SplashStory" });
		DMAD ads = Ads();
		// All of these calls happen during activation, before any frame runs. The cross-promotion
		// is an InterstitialAd too, as its "load interstitial cp" call shows.
		Assert.Equal(new[] { "initialize app", "load interstitial inter", "load interstitial cp", "load rewarded video",
			"load Leaderboard banner banner", "show Leaderboard banner banner" }, Calls);
		// Destroy takes effect at the end of a frame, so the duplicate is checked only after one
		// Frame.
		GameObject second = Obj("DMAD", null, 0f, 0f, typeof(DMAD));
		Player.Frame();
		Assert.False(second);
		// The level changes at the end of the next frame, and only roots marked by
		// DontDestroyOnLoad survive it, so a live ads object proves it was kept.
		Application.LoadLevel(1);
		Player.Frame();
		Assert.True(ads.gameObject && ads.EnableCustomCP);
		Assert.Same(ads, DMAD.Instance);
	}

	[Fact]
	public void WithoutInternetTheCustomAdsAreSwitchedOff()
	{
		DMAD ads = Ads(false);
		Assert.False(ads.EnableCustomCP || ads.EnableCustomBanner || ads.EnableCustomIcon);
	}

	[Fact]
	public void BannerShowsHidesAndIsAskedForWhenThereIsNone()
	{
		DMAD ads = Ads();
		Player.Frame();
		Assert.Equal("position Leaderboard banner banner 1600,1600", Calls.Last());
		Calls.Clear();
		ads.ShowBanner();
		ads.HideBanner();
		ads.ShowBanner();
		remote.CustomBanner.SetActive(true);
		ads.HideAllBanner();
		string banner = "Leaderboard banner banner";
		// Trace: Show shows the banner, Hide destroys it, and the second Show finds none, so it
		// loads a new one and shows it. HideAllBanner then destroys it and also turns the custom
		// banner off.
		Assert.Equal(new[] { "show " + banner, "destroy " + banner, "load " + banner, "show " + banner, "destroy " + banner }, Calls);
		Assert.False(remote.CustomBanner.activeSelf);
		Assert.True(ads.isHideAllBanner);
	}

	[Fact]
	public void FailedBannerIsAskedForAgainLaterUntilHiddenOrTheCustomBannerIsOn()
	{
		MobileAds.NoFill = true;
		DMAD ads = Ads();
		int Loads() => Calls.Count(c => c == "load Leaderboard banner banner");
		// With NoFill the first load fails on the next frame. Within 1 s there is no retry, but
		// within 30 s more a second load follows.
		Player.Run(1f);
		Assert.Equal(1, Loads());
		Assert.False(remote.CustomBanner.activeSelf);
		Player.Run(30f);
		Assert.Equal(2, Loads());
		ads.HideAllBanner();
		// After HideAllBanner, 31 s pass with no new load. With the banner shown again and
		// isBannerOn set, a third load comes and the custom banner takes the failed banner's
		// place.
		Player.Run(31f);
		Assert.Equal(2, Loads());
		ads.ShowBanner();
		remote.isBannerOn = true;
		Player.Run(31f);
		Assert.True(remote.CustomBanner.activeSelf);
		Assert.Equal(3, Loads());
	}

	[Fact]
	public void InterstitialShowsAfterTheLoadingAndTheNextIsAskedFor()
	{
		DMAD ads = Ads();
		Player.Frame();
		Assert.True(ads.ShowInterstitial("3"));
		Assert.True(remote.Loading.activeSelf);
		// 1.1 s is 66 frames: the Loading screen covers the wait, then the ad shows, the used ad
		// is destroyed and a fresh one is requested.
		Player.Run(1.1f);
		Assert.Contains("show interstitial inter", Calls);
		Assert.False(remote.Loading.activeSelf);
		Assert.Equal(2, Calls.Count(c => c == "load interstitial inter"));
		Assert.Contains("destroy interstitial inter", Calls);
		Assert.Equal(new[] { "AdRequested_Scene_3", "AdRequested", "AdShown_Scene_3", "AdShown" }, Events.Where(e => e.StartsWith("Ad")));
	}

	[Fact]
	public void RemoteSettingsPickTheAdAndTheAnswer()
	{
		DMAD ads = Ads();
		Player.Frame();
		// Ad_Scene_1 = 0 makes scene 1 ask for nothing, Ad_Scene_2 = 2 makes scene 2 show the
		// cross-promotion in place of the interstitial, and IsAdLoadingActive = 0 keeps the
		// Loading screen off.
		RemoteSettings.Set("Ad_Scene_1", 0);
		RemoteSettings.Set("Ad_Scene_2", 2);
		RemoteSettings.Set("IsAdLoadingActive", 0);
		Assert.False(ads.ShowInterstitial("1"));
		Assert.False(remote.Loading.activeSelf);
		Assert.False(ads.ShowInterstitial("2"));
		Player.Run(1.1f);
		Assert.Contains("show interstitial cp", Calls);
		Assert.DoesNotContain("show interstitial inter", Calls);
		Assert.DoesNotContain("AdRequested_Scene_1", Events);
	}

	[Fact]
	public void AdNotLoadedInTimeShowsTheCustomCrossPromotion()
	{
		MobileAds.NoFill = true;
		DMAD ads = Ads();
		remote.isCpOn = true;
		// No ad loads under NoFill, so after the wait the custom cross-promotion shows and no
		// AdShown event is logged.
		ads.ShowCrossPromotion("4");
		Player.Run(1.1f);
		Assert.True(remote.CustomCP.activeSelf);
		Assert.DoesNotContain("AdShown", Events);
	}

	[Fact]
	public void RewardedVideoShowsWhenLoadedAndIsAskedForAgain()
	{
		DMAD ads = Ads();
		// The first call comes before the load has answered, so nothing shows, but a second load
		// is asked for. After one frame the ad is loaded, so the second call shows it and asks for
		// a third load.
		ads.ShowRewardBasedVideo();
		Assert.Equal(2, Calls.Count(c => c == "load rewarded video"));
		Player.Frame();
		ads.ShowRewardBasedVideo();
		Assert.Contains("show rewarded", Calls);
		Assert.Contains("RewardedAdShown", Events);
		Assert.Equal(3, Calls.Count(c => c == "load rewarded video"));
	}

	[Fact]
	public void CustomAdsShowOnlyWhenEnabled()
	{
		DMAD ads = Ads();
		ads.ShowCustomBanner();
		ads.ShowCustomMoreFun();
		ads.ShowCustomCP();
		Assert.True(remote.CustomBanner.activeSelf && remote.CustomIcon.activeSelf);
		Assert.False(remote.CustomCP.activeSelf);
		remote.isCpOn = true;
		// ShowCustomCP left CustomCP off while isCpOn was false. Once isCpOn is set, ShowCustomCp
		// turns it on.
		ads.ShowCustomCp();
		Assert.True(remote.CustomCP.activeSelf);
		ads.HideCustomBanner();
		ads.HideCustomMoreFun();
		Assert.False(remote.CustomBanner.activeSelf || remote.CustomIcon.activeSelf);
		ads.EnableCustomBanner = ads.EnableCustomIcon = ads.EnableCustomCP = false;
		remote.CustomCP.SetActive(false);
		ads.ShowCustomBanner();
		ads.ShowCustomMoreFun();
		ads.ShowCustomCP();
		Assert.False(remote.CustomBanner.activeSelf || remote.CustomIcon.activeSelf || remote.CustomCP.activeSelf);
	}

	[Fact]
	public void RateUsFrequencyComesFromRemoteSettings()
	{
		DMAD ads = Ads();
		// 4 is what DMAD gives while RemoteSettings has no ShowRateUsAfterTimes key, since GetInt
		// then returns the default it is passed.
		Assert.Equal(4, ads.getRateUsFrequency());
		RemoteSettings.Set("ShowRateUsAfterTimes", 7);
		Assert.Equal(7, ads.getRateUsFrequency());
	}

	[Fact]
	public void MediationTestButtonsCallTheAdKit()
	{
		Ads();
		Player.Frame();
		remote.isCpOn = true;
		Testinga testing = Obj("Testing").AddComponent<Testinga>();
		testing.startMediationTest = true;
		Player.Frame();
		// The suite is opened on the frame after startMediationTest is set, for the literal id
		// shown here rather than dmad.gPappId.
		Assert.Equal("YOUR_ADMOB_APP_ID", MediationTestSuite.OpenedFor);
		testing.ShowCustomBanner();
		testing.ShowCustomIcon();
		testing.ShowCustomCP();
		Assert.True(remote.CustomBanner.activeSelf && remote.CustomIcon.activeSelf && remote.CustomCP.activeSelf);
		testing.HideCustomBanner();
		testing.HideCustomIcon();
		Assert.False(remote.CustomBanner.activeSelf || remote.CustomIcon.activeSelf);
		Calls.Clear();
		testing.HideBanner();
		testing.ShowBanner();
		testing.ShowInterstitial();
		testing.ShowCrossPromotion();
		testing.ShowRewardBasedVideo();
		Player.Run(1.1f);
		Assert.Equal(new[] { "ShowCustomBanner", "ShowCustomIcon", "ShowCustomCP", "HideCustomBanner", "HideCustomIcon", "HideBanner", "ShowBanner",
			"ShowInterstitial", "ShowCrossPromotion", "ShowRewardBasedVideo" }, Events.Where(e => e.StartsWith("Show") || e.StartsWith("Hide")));
		// The rewarded show comes first even though it was asked for last, because it was already
		// loaded and showed at once. The two interstitials wait out the loading delay.
		Assert.Equal(new[] { "load Leaderboard banner banner", "show rewarded", "show interstitial inter", "show interstitial cp" },
			Calls.Where(c => c.StartsWith("show i") || c.StartsWith("show r") || c.EndsWith("banner banner") && !c.StartsWith("show")));
	}

	[Fact]
	public void LoadingBarFillsAsksForAnAdAndHides()
	{
		Ads();
		GameObject loading = Obj("AdsLoading", null, 0f, 0f, typeof(AdsLoadingBar));
		GameObject bar = Obj("Bar", loading);
		bar.transform.localScale = new Vector3(0f, 1f, 1f);
		// Run rounds seconds times 60, so this is 27 frames and no request has been made yet.
		// After 6 more frames, scene 0's request has been logged.
		Player.Run(0.45f);
		Assert.DoesNotContain("AdRequested", Events);
		Player.Run(0.1f);
		Assert.Contains("AdRequested_Scene_0", Events);
		// By about 2.95 s the bar is still visible and almost full. By 3.05 s it has hidden, with
		// its scale set to exactly 1, to three places.
		Player.Run(2.4f);
		Assert.True(loading.activeSelf && bar.transform.localScale.x > 0.95f);
		Player.Run(0.1f);
		Assert.False(loading.activeSelf);
		Assert.Equal(1f, bar.transform.localScale.x, 3);
	}
}
