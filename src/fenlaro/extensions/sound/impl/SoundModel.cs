using fenlaro.extensions.sound.api.model;
using UnityEngine;

namespace fenlaro.extensions.sound.impl
{
	/// <summary>
	/// Music loops on one AudioSource, and a new track replaces the one playing; effects play once on
	/// another. Clips are loaded by name from Resources.
	/// </summary>
	public class SoundModel : ISoundModel
	{
		private readonly AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
		private readonly AudioSource effects = new GameObject("Effects").AddComponent<AudioSource>();

		public void PlayMusicTrack(string name)
		{
			music.clip = Resources.Load<AudioClip>(name);
			music.loop = true;
			music.Play();
		}

		public void StopMusicTrack()
		{
			music.Stop();
		}

		public void PlaySoundEffect(string name)
		{
			effects.PlayOneShot(Resources.Load<AudioClip>(name));
		}
	}
}
