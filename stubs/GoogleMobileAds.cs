// Stand-in for the Google Mobile Ads SDK and its mediation test suite: a plain replacement that serves
// no ads. A load answers on the next frame of the host loop: loaded, or failed while NoFill is set.
// MobileAds.Calls records what the game asked of the SDK, so a check can read it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		readonly string name;
		AdSize(string name) { this.name = name; }
		public override string ToString() => name;
		public static readonly AdSize Banner = new AdSize("Banner"), IABBanner = new AdSize("IABBanner"),
			Leaderboard = new AdSize("Leaderboard"), MediumRectangle = new AdSize("MediumRectangle"), SmartBanner = new AdSize("SmartBanner");
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			/// <summary>
			/// The device id is ignored here, while the real builder adds it to the request's list
			/// of test devices.
			/// </summary>
			public Builder AddTestDevice(string deviceId) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public static class MobileAds
	{
		/// <summary>What the game asked of the SDK, in order.</summary>
		public static readonly List<string> Calls = new List<string>();
		/// <summary>While set, every load fails with "No fill".</summary>
		public static bool NoFill;

		public static void Initialize(string appId) => Calls.Add("initialize " + appId);
		/// <summary>
		/// Does nothing in this stub, while the real call sets whether the app pauses on iOS while
		/// a full-screen ad shows.
		/// </summary>
		public static void SetiOSAppPauseOnBackground(bool pause) { }

		internal static void Load(string call, Func<bool> stillWanted, Action loaded, Action<AdFailedToLoadEventArgs> failed)
		{
			Calls.Add(call);
			bool fill = !NoFill;
			Player.nextFrame.Add(() =>
			{
				if (!stillWanted()) return;
				if (fill) loaded();
				else failed(new AdFailedToLoadEventArgs { Message = "No fill" });
			});
		}

		internal static void Reset()
		{
			Calls.Clear();
			NoFill = false;
			RewardBasedVideoAd.instance = null;
		}
	}

	public class BannerView
	{
		readonly string description;
		bool destroyed;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { description = $"{size} banner {adUnitId}"; }

		public void LoadAd(AdRequest request) => MobileAds.Load("load " + description, () => !destroyed,
			() => OnAdLoaded?.Invoke(this, EventArgs.Empty), e => OnAdFailedToLoad?.Invoke(this, e));
		public void Show() => MobileAds.Calls.Add("show " + description);
		public void Destroy() { destroyed = true; MobileAds.Calls.Add("destroy " + description); }
		public void SetPosition(int x, int y) => MobileAds.Calls.Add($"position {description} {x},{y}");
		public void SetPosition(AdPosition position) => MobileAds.Calls.Add($"position {description} {position}");
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded, destroyed;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) => MobileAds.Load("load interstitial " + adUnitId, () => !destroyed,
			() => { loaded = true; OnAdLoaded?.Invoke(this, EventArgs.Empty); }, e => OnAdFailedToLoad?.Invoke(this, e));
		public bool IsLoaded() => loaded;
		public void Destroy() { destroyed = true; MobileAds.Calls.Add("destroy interstitial " + adUnitId); }

		/// <summary>
		/// Opening and closed fire at once inside Show here, while the real SDK raises them when
		/// the ad opens and later when the user closes it.
		/// </summary>
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			MobileAds.Calls.Add("show interstitial " + adUnitId);
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class RewardBasedVideoAd
	{
		internal static RewardBasedVideoAd instance;
		bool loaded;
		public static RewardBasedVideoAd Instance => instance ?? (instance = new RewardBasedVideoAd());
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId) => MobileAds.Load("load rewarded " + adUnitId, () => true,
			() => { loaded = true; OnAdLoaded?.Invoke(this, EventArgs.Empty); }, e => OnAdFailedToLoad?.Invoke(this, e));
		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			MobileAds.Calls.Add("show rewarded");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			// The reward is always 1 coins here, while in the real SDK its type and amount come
			// from the ad unit's settings.
			OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace GoogleMobileAdsMediationTestSuite.Api
{
	public static class MediationTestSuite
	{
		/// <summary>The app id the suite was last opened for.</summary>
		public static string OpenedFor;

		public static void Show(string appId)
		{
			OpenedFor = appId;
			Console.WriteLine("[Mediation test suite] opened for " + appId);
		}
	}
}
