/*
 * CanRewardNow holds until rewardCollected stores today's local date as yyyy-MM-dd, so a gift
 * becomes possible again once the date string changes at local midnight.
 */
using UnityEngine;

/// <summary>
/// The daily gift: one a calendar day, its date saved under LastRewardDay.
/// </summary>
public class DailyRewardController : MonoBehaviour
{
	public static string LastRewardDay = "DailyRewardLastDay";

	public static DailyRewardController Instance { get; private set; }

	public int minReward = 20;
	public int maxReward = 100;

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

	public bool CanRewardNow()
	{
		return PlayerPrefs.GetString(LastRewardDay) != getToday();
	}

	public int GetRandomReward()
	{
		// The int form of Random.Range excludes its top, hence the +1: the defaults give 20 to 100
		// inclusive.
		return Random.Range(minReward, maxReward + 1);
	}

	public void rewardCollected()
	{
		PlayerPrefs.SetString(LastRewardDay, getToday());
	}

	private string getToday()
	{
		return System.DateTime.Now.ToString("yyyy-MM-dd");
	}
}
