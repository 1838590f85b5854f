// Stand-in for the sound manager (not the library, no audio device): clips come from groups that the
// host fills, as the inspector would; playing logs the clip.
using System.Collections.Generic;
using UnityEngine;

public enum SoundDuckingSetting { DoNotDuck }

public static class SoundManager {
	public static readonly Dictionary<string, AudioClip[]> Groups = new Dictionary<string, AudioClip[]>();

	/// <summary>A clip of the named group, picked at random; null where the group is missing or empty.</summary>
	public static AudioClip LoadFromGroup(string group){
		AudioClip[] clips;
		if(Groups.TryGetValue(group ?? "", out clips) && clips.Length > 0) return clips[Random.Range(0, clips.Length)];
		Debug.LogError("SoundManager: no clips in group '" + group + "'");
		return null;
	}

	public static void PlaySFX(AudioClip clip){ Debug.Log("SoundManager: plays " + clip.name); }

	public static void PlaySFX(GameObject target, AudioClip clip, bool looping, float delay, float volume, float pitch, System.Action callback, SoundDuckingSetting duckingSetting){
		Debug.Log("SoundManager: plays " + clip.name + " on " + target.name);
	}
}
