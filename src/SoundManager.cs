using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the music and the sound effects, clips from Resources/Sound. The music playing and its
/// volume are kept in the save data.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
	private AudioSource bgmSource;
	private AudioSource seSource;

	/// <summary>
	/// Clips preloaded by the novel's loadBgm and loadSe, by key.
	/// </summary>
	private Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	void Awake()
	{
		if (this != Instance)
		{
			Destroy(this);
			return;
		}
		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
		seSource = gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// The same music already playing goes on unless restart is true, so a view can ask for its
	/// music each time it shows.
	/// </summary>
	public void PlayBgm(string name, float volume, bool restart = false)
	{
		iTween.Stop(gameObject, "value");
		bgmSource.volume = volume;
		SingletonMonoBehaviour<FlagManager>.Instance.SetPlayingBgm(name);
		SingletonMonoBehaviour<FlagManager>.Instance.SetPlayingBgmVolume(volume);
		if (!restart && bgmSource.isPlaying && bgmSource.clip.name == name) return;
		bgmSource.clip = GetClip(name);
		bgmSource.Play();
	}

	public void StopBgm()
	{
		iTween.Stop(gameObject, "value");
		bgmSource.Stop();
		SingletonMonoBehaviour<FlagManager>.Instance.SetPlayingBgm(string.Empty);
	}

	/// <summary>
	/// Lowers the music to silence over time seconds, then stops it.
	/// </summary>
	public void FadeOutBGM(float time)
	{
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", bgmSource.volume,
			"to", 0f,
			"time", time,
			"easeType", "linear",
			"onupdate", "SetBgmVolume",
			"oncomplete", "StopBgm"));
	}

	private void SetBgmVolume(float volume)
	{
		bgmSource.volume = volume;
	}

	/// <summary>
	/// Channel -1 plays on the shared effect source, over whatever else is playing.
	/// </summary>
	public void PlaySe(string name, float volume = 1f, int channel = -1)
	{
		seSource.PlayOneShot(GetClip(name), volume);
	}

	public void LoadBgm(string key, string name)
	{
		clips[key] = Resources.Load("Sound/" + name) as AudioClip;
	}

	public void LoadSe(string key, string name)
	{
		clips[key] = Resources.Load("Sound/" + name) as AudioClip;
	}

	private AudioClip GetClip(string name)
	{
		AudioClip clip;
		if (clips.TryGetValue(name, out clip) && clip != null) return clip;
		return Resources.Load("Sound/" + name) as AudioClip;
	}
}
