/*
 * Gives parameterless methods that each play one clip from the SoundManager singleton, always
 * passing the same two arguments, true and 1. ToggleMute forwards to the manager, and two of the
 * methods do nothing.
 */
using UnityEngine;

public class SoundPlayMethods : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void ToggleMute()
	{
		// The mute state is kept in SoundManager; this object stores none.
		SoundManager.Instance.ToggleMute();
	}

	public void ButtonClickSound()
	{
		SoundManager.Instance.PlaySound(SoundManager.Instance.soundButton, true, 1f);
	}

	public void ButtonRewardSound()
	{
		SoundManager.Instance.PlaySound(SoundManager.Instance.soundRewarded, true, 1f);
	}

	public void ButtonDiamondSound()
	{
		SoundManager.Instance.PlaySound(SoundManager.Instance.soundCurrency, true, 1f);
	}

	public void ButtonGameOverSound()
	{
		SoundManager.Instance.PlaySound(SoundManager.Instance.soundGameOver, true, 1f);
	}

	public void ButtonProgressBarFill()
	{
	}

	public void ButtonLevelUnlocked()
	{
		SoundManager.Instance.PlaySound(SoundManager.Instance.soundLevelUnlocked, true, 1f);
	}

	public void ButtonDoorOpenSound()
	{
	}

	public void ButtonPlaneExplosion()
	{
		SoundManager.Instance.PlaySound(SoundManager.Instance.soundPlayerDeath, true, 1f);
	}

	public void ButtonPlaneGiftBoxOpened()
	{
		SoundManager.Instance.PlaySound(SoundManager.Instance.soundGiftShake, true, 1f);
	}

	public void ButtonGameOverStrip()
	{
		SoundManager.Instance.PlaySound(SoundManager.Instance.soundGameOverStrip, true, 1f);
	}
}
