using UnityEngine;

/// <summary>
/// Owns the music and sound-effect sources.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager Manager;
	public static bool MusicMuted;

	public AudioSource Music;
	public AudioSource Sounds;

	void Awake()
	{
		Manager = this;
	}

	// An unassigned clip plays nothing.
	public void PlaySound(AudioClip clip)
	{
		if (clip != null)
			Sounds.PlayOneShot(clip);
	}

	public void PauseAll()
	{
		Music.Pause();
		Sounds.Pause();
	}

	public void ResumeAll()
	{
		Music.UnPause();
		Sounds.UnPause();
	}
}
