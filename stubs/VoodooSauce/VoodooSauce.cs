// Stand-in for the ad, billing and A/B-test service (VoodooSauce, VoodooSauceInternal): billing
// always answers unpaid, the cohort comes from the VoodooSettings asset, and a rewarded video does
// what the host last set (by default: available, watched).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using VoodooSauceInternal;

namespace VoodooSauceInternal
{
	public class VoodooSettings : ScriptableObject
	{
		public class ForcedCohort
		{
			public int index = -1;
		}

		public List<string> cohorts = new List<string>();
		public ForcedCohort DebugForcedCohort = new ForcedCohort();
	}
}

public interface IPurchaseDelegate
{
	void OnInitializeSuccess();
	void OnInitializeFailure(InitializationFailureReason reason);
	void OnPurchaseComplete(string productId);
	void OnPurchaseFailure(string productId, PurchaseFailureReason reason);
}

public static class VoodooSauce
{
	public enum RewardedVideo
	{
		Watched, Closed, None
	}

	static IPurchaseDelegate purchaseDelegate;

	/// <summary>
	/// What the next rewarded video does; the host's ads command sets it.
	/// </summary>
	public static RewardedVideo rewardedVideo = RewardedVideo.Watched;

	public static void RegisterPurchaseDelegate(IPurchaseDelegate purchaseDelegate)
	{
		VoodooSauce.purchaseDelegate = purchaseDelegate;
	}

	public static bool IsPremium()
	{
		return false;
	}

	/// <summary>
	/// Nothing was paid, so the player stays unpaid.
	/// </summary>
	public static void EnablePremium()
	{
		Engine.print("voodoo: premium refused, nothing was paid");
	}

	/// <summary>
	/// No store is reached: every purchase fails.
	/// </summary>
	public static void Purchase(string productId)
	{
		Engine.print("voodoo: purchase " + productId + " refused, no store");
		if (purchaseDelegate != null)
		{
			purchaseDelegate.OnPurchaseFailure(productId, PurchaseFailureReason.PurchasingUnavailable);
		}
	}

	public static void RestorePurchases()
	{
		Engine.print("voodoo: restore, nothing to restore");
	}

	public static string GetPlayerCohort()
	{
		VoodooSettings settings = Resources.Load<VoodooSettings>("VoodooSettings");
		int index = settings.DebugForcedCohort.index;
		return index >= 0 && index < settings.cohorts.Count ? settings.cohorts[index] : "";
	}

	public static void TrackCustomEvent(string eventName)
	{
		Engine.print("voodoo: event " + eventName);
	}

	public static void ShowCrossPromo()
	{
		Engine.print("voodoo: cross promo");
	}

	public static void TryToShowAppRater()
	{
		Engine.print("voodoo: app rater");
	}

	public static bool IsRewardedVideoAvailable()
	{
		return rewardedVideo != RewardedVideo.None;
	}

	/// <summary>
	/// Calls back at once with whether the video was watched to the end; with no video, not watched.
	/// </summary>
	public static void ShowRewardedVideo(Action<bool> onComplete)
	{
		if (!IsRewardedVideoAvailable())
		{
			Engine.print("voodoo: no rewarded video");
			onComplete(false);
			return;
		}
		bool watched = rewardedVideo == RewardedVideo.Watched;
		Engine.print("voodoo: rewarded video " + (watched ? "watched" : "closed early"));
		onComplete(watched);
	}
}
