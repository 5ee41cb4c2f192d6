// Stand-in for Unity's sound and particles: an AudioSource prints "sound: CLIP" when played while
// the listener's volume is above 0; a ParticleSystem keeps whether it is playing and looping.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			if (AudioListener.volume > 0)
				Console.WriteLine("sound: " + clip?.name);
		}

		public void Stop()
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class ParticleSystem : Component
	{
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}
}
