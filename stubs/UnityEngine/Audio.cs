// Stand-in for the Unity engine and the speakers: each Play, Stop and PlayOneShot writes a line
// that names the clip, so a run shows what would be heard. Clips are blank and play until stopped.
using System;
using System.Globalization;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: play " + clip.name + (loop ? " loop" : "") + " volume " + volume.ToString(CultureInfo.InvariantCulture));
		}

		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine("sound: stop " + clip?.name);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Console.WriteLine("sound: once " + clip.name + " volume " + volumeScale.ToString(CultureInfo.InvariantCulture));
		}
	}
}
