/*
 * Two AudioSources on one object, one for music and one for effects, play clips looked up by name.
 * A name that has not been loaded logs a warning and plays nothing. loadSoundsInFolder fills the
 * name table from a Resources folder and must run before setMusic or playSoundByName can find a
 * clip.
 */
using System.Collections.Generic;
using UnityEngine;

public class MGSoundManager
{
	public static MGSoundManager instance { get; private set; }

	public AudioSource music { get; private set; }
	AudioSource _effects;
	Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();

	public MGSoundManager()
	{
		instance = this;
		GameObject go = new GameObject("MGSoundManager");
		music = go.AddComponent<AudioSource>();
		_effects = go.AddComponent<AudioSource>();
	}

	public void loadSoundsInFolder(string folder)
	{
		foreach(AudioClip clip in Resources.LoadAll<AudioClip>(folder))
		{
			// Keyed by clip name; a later clip with the same name replaces the earlier one.
			_clips[clip.name] = clip;
		}
	}

	AudioClip findClip(string name)
	{
		AudioClip clip;
		if(!_clips.TryGetValue(name, out clip))
		{
			Debug.LogWarning("MGSoundManager: no sound named " + name);
		}
		return clip;
	}

	public void setMusic(string name, bool loop)
	{
		AudioClip clip = findClip(name);
		if(clip != null)
		{
			music.clip = clip;
			music.loop = loop;
			music.Play();
		}
	}

	public void ChangeMusicVolume(float volume)
	{
		music.volume = volume;
	}

	public void playSoundByName(string name)
	{
		AudioClip clip = findClip(name);
		if(clip != null)
		{
			// The effects source holds one clip at a time, so a new effect replaces the one
			// playing.
			_effects.clip = clip;
			_effects.Play();
		}
	}
}
