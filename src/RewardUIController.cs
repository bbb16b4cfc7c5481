using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The reward popup: it pays the gems, shows the amount for a moment, hides itself and then raises
/// CompletedRewardedUIAnimation.
/// </summary>
public class RewardUIController : MonoBehaviour
{
	public bool isMoreCoinsShow;
	public Text textReward;
	public float animationTime = 1.5f;

	public event System.Action CompletedRewardedUIAnimation;

	public void Reward(int value)
	{
		UserDefaultsHandler.addGems(value);
		textReward.text = "+" + value;
		Invoke("rewardAnimationCompleted", animationTime);
	}

	private void rewardAnimationCompleted()
	{
		gameObject.SetActive(false);
		if (CompletedRewardedUIAnimation != null)
		{
			CompletedRewardedUIAnimation();
		}
	}
}
