using UnityEngine;

/// <summary>
/// The game's sound clips, played through AudioManager by static calls.
/// </summary>
public class GameAudioController : MonoBehaviour
{
	public static GameAudioController Instance;

	public AudioClip MenuBongoTry;
	public AudioClip MenuForward;
	public AudioClip MenuBack;
	public AudioClip StandardUIClick;
	public AudioClip BackUIClick;
	public AudioClip HelmetEquip;
	public AudioClip Coin;
	public AudioClip CoinGlider;
	public AudioClip HighScoreSting;
	public AudioClip GameOverTimer;

	// Plays the looping resurrection countdown apart from the one-shot sounds.
	public AudioSource TimerSource;

	void Awake()
	{
		Instance = this;
	}

	public static void PlayMenuForward()
	{
		AudioManager.Manager.PlaySound(Instance.MenuForward);
	}

	public static void PlayMenuBack()
	{
		AudioManager.Manager.PlaySound(Instance.MenuBack);
	}

	public static void PlayStandardUIClick()
	{
		AudioManager.Manager.PlaySound(Instance.StandardUIClick);
	}

	public static void PlayBackUIClick()
	{
		AudioManager.Manager.PlaySound(Instance.BackUIClick);
	}

	public static void PlayHelmetEquip()
	{
		AudioManager.Manager.PlaySound(Instance.HelmetEquip);
	}

	// glider picks the glider version of the pickup sound.
	public static void PlayCoin(bool glider)
	{
		AudioManager.Manager.PlaySound(glider ? Instance.CoinGlider : Instance.Coin);
	}

	public static void PlayHighScoreSting()
	{
		AudioManager.Manager.PlaySound(Instance.HighScoreSting);
	}

	// Starts the countdown loop from the beginning.
	public static void PlayGameOverTimer()
	{
		Instance.TimerSource.clip = Instance.GameOverTimer;
		Instance.TimerSource.loop = true;
		Instance.TimerSource.Play();
	}

	public static void StopGameOverTimer()
	{
		Instance.TimerSource.Stop();
	}

	/// <summary>
	/// Resumes paused music, or starts it if it was stopped. Does nothing while music is muted.
	/// </summary>
	public static void ResumeMusic()
	{
		if (AudioManager.MusicMuted)
			return;

		AudioSource music = AudioManager.Manager.Music;
		music.UnPause();
		if (!music.isPlaying)
			music.Play();
	}

	// Music volume, 0 to 1.
	public static void SetVolume(float volume)
	{
		AudioManager.Manager.Music.volume = volume;
	}
}
