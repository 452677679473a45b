// Stand-in for Unity's UnityEngine (Unity 4): audio clips and sources, animation clips and state.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		float playingUntil;

		public AudioClip clip;
		/// <summary>True until the clip's length has passed.</summary>
		public bool isPlaying => Time.time < playingUntil;
		public void Play() => playingUntil = Time.time + clip.length;
		public void Stop() => playingUntil = 0;
		public void PlayOneShot(AudioClip clip, float volumeScale) => playingUntil = Math.Max(playingUntil, Time.time + clip.length);
	}

	public class AnimationClip : Object { }

	public enum PlayMode { StopSameLayer, StopAll }

	public class Animation : Behaviour
	{
		string playing;

		public void Play(string animation, PlayMode mode) => playing = animation;
		public void CrossFade(string animation, float fadeLength, PlayMode mode) => playing = animation;
		public bool IsPlaying(string name) => playing == name;
	}
}
