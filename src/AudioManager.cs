/*
 * Plays sound effects and music through three AudioSource components, each added to the main
 * camera on first use. Static flags gate playback. The flags are checked only when play starts, so
 * clearing one does not stop sound that is already playing.
 */
using UnityEngine;

public class AudioManager
{
	public static bool	EnableSfx = true;
	public static bool	EnableMusic = true;
	public static bool  EnableVibration = true;

	private static AudioSource	sfxSource;
	private static AudioSource	sfxPlayOneSource;
	private static AudioSource	musicSource;

	public static void	PlaySFX(AudioClip clip)
	{
		PlaySFX(clip, false);
	}

	public static void	PlaySFX(AudioClip clip, bool loop)
	{
		if (!EnableSfx)
			return ;

		// Created on first use, so Camera.main must exist at that point.
		if (sfxSource == null)
			sfxSource = Camera.main.gameObject.AddComponent<AudioSource>();
		// This source holds one clip at a time, so a new call cuts off the previous effect.
		if (sfxSource.isPlaying)
			sfxSource.Stop();
		sfxSource.clip = clip;
		sfxSource.loop = loop;
		sfxSource.Play();
	}

	public static void	PlayOneSFX(AudioClip clip)
	{
		if (!EnableSfx)
			return ;

		if (sfxPlayOneSource == null)
			sfxPlayOneSource = Camera.main.gameObject.AddComponent<AudioSource>();
		// PlayOneShot lets overlapping clips mix instead of replacing each other.
		sfxPlayOneSource.PlayOneShot(clip);
	}

	public static void	PlayMusic(AudioClip clip, bool loop)
	{
		if (!EnableMusic)
			return ;

		if (musicSource == null)
			musicSource = Camera.main.gameObject.AddComponent<AudioSource>();
		// Requesting the clip already assigned does nothing, even if it was stopped or the loop
		// argument differs.
		if (musicSource.clip != clip)
		{
			if (musicSource.isPlaying)
				musicSource.Stop();
			musicSource.clip = clip;
			musicSource.loop = loop;
			musicSource.Play();
		}
	}

	public static void	Vibrate()
	{
		Handheld.Vibrate();
	}

	public static void	Stop()
	{
		if (sfxSource != null)
			sfxSource.Stop();

		if (sfxPlayOneSource != null)
			sfxPlayOneSource.Stop();

		if (musicSource != null)
			musicSource.Stop();
	}

	public static void	StopMusic()
	{
		if (musicSource != null)
			musicSource.Stop();
	}
}
