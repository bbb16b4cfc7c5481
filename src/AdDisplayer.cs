using UnityEngine;

/// <summary>
/// The game's side of the ad service. A rewarded video raises CompleteRewardedAdToEarnCoins when it
/// was watched to the end, then CompleteRewardedAdClosed in every case.
/// </summary>
public class AdDisplayer : MonoBehaviour
{
	public static event System.Action CompleteRewardedAdToEarnCoins;
	public static event System.Action CompleteRewardedAdClosed;

	public static AdDisplayer Instance { get; private set; }

	public int rewardedCoins = 50;

	void Awake()
	{
		if (Instance)
		{
			Destroy(gameObject);
		}
		else
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	public static bool IsRewardedAdReady()
	{
		return VoodooSauce.IsRewardedVideoAvailable();
	}

	public static bool IsAdRemoved()
	{
		return VoodooSauce.IsPremium();
	}

	public void ShowRewardedAdToEarnCoins()
	{
		VoodooSauce.ShowRewardedVideo(OnRewardedVideoEnded);
	}

	private void OnRewardedVideoEnded(bool isWatched)
	{
		if (isWatched && CompleteRewardedAdToEarnCoins != null)
		{
			CompleteRewardedAdToEarnCoins();
		}
		if (CompleteRewardedAdClosed != null)
		{
			CompleteRewardedAdClosed();
		}
	}
}
