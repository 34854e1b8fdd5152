/*
 * Plays the first clip in clips with the given name once, on the hub's own AudioSource or on one
 * passed in; a name with no matching clip throws.
 */
using System.Linq;
using UnityEngine;

public class AudioHub : SingletonMonoBehaviour<AudioHub>
{
	public AudioClip[] clips;

	public void Play (string name)
	{
		PlayOneShot(name, GetComponent<AudioSource>());
	}

	public void PlayOneShot (string name, AudioSource source)
	{
		source.PlayOneShot(clips.First(clip => clip.name == name));
	}
}
