using UnityEngine;

/// <summary>
/// Plays the game's sounds through one AudioSource. The mute choice is saved, so it holds across
/// scenes and launches; the first launch saves sound on.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance { get; private set; }

	public AudioClip soundTick;
	public AudioClip soundButton;
	public AudioClip soundRewarded;
	public AudioClip soundCurrency;
	public AudioClip soundGameOver;
	public AudioClip soundLevelUnlocked;
	public AudioClip soundPlayerDeath;
	public AudioClip soundGiftShake;
	public AudioClip soundGameOverStrip;

	private AudioSource audioSource;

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
			audioSource = GetComponent<AudioSource>();
			if (UserDefaultsHandler.isGameLaunchedFirst())
			{
				UserDefaultsHandler.saveSound(true);
			}
		}
	}

	/// <summary>
	/// Every sound plays as a one-shot over whatever is playing; nothing plays while muted.
	/// </summary>
	public void PlaySound(AudioClip clip, bool isOneShot, float volume = 1f)
	{
		if (!IsMuted())
		{
			audioSource.PlayOneShot(clip, volume);
		}
	}

	public void ToggleMute()
	{
		UserDefaultsHandler.saveSound(IsMuted());
		Debug.Log("sound muted = " + IsMuted());
	}

	public bool IsMuted()
	{
		return !UserDefaultsHandler.getSound();
	}
}
