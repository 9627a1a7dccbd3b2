// Stand-in for the Unity engine's audio (no registry serves the engine). Nothing is heard: as a
// plain stand-in for the speaker, what would play is written to standard output.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			if (isPlaying)
				Console.WriteLine("Play music: " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null)
				Console.WriteLine("Play sound: " + clip.name);
		}
	}
}
