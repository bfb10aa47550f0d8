// Stand-in for UnityEngine audio and particles (Unity engine): AudioSource, AudioClip, ParticleSystem. They hold their values; nothing sounds or emits.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal AudioClip() { }

		public float length { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { }
	}

	public class ParticleSystem : Component
	{
		public bool loop { get; set; } = true;
		public bool enableEmission { get; set; } = true;
		public float startSpeed { get; set; } = 5f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
