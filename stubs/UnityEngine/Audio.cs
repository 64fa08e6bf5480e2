// Stand-in for Unity's audio: AudioClip and AudioSource. No sound is made; a source records what it was told to play,
// and plays for the clip's length.
namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioClip : Object { public float length = 1; }

	public class AudioSource : Behaviour
	{
		float endsAt = -1;
		public AudioClip clip;
		public float volume = 1, pitch = 1, minDistance = 1, maxDistance = 500, spatialBlend;
		public bool loop;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get { return endsAt >= 0 && (loop || Time.time < endsAt) && isActiveAndEnabled; } }
		public void Play() { if (clip != null && isActiveAndEnabled) endsAt = Time.time + clip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f); }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1); }
		public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null && isActiveAndEnabled) endsAt = Mathf.Max(endsAt, Time.time + c.length); }
		public void Stop() { endsAt = -1; }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { PlayClipAtPoint(c, position, 1); }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume)
		{
			if (c == null)
				return;
			GameObject g = new GameObject("One shot audio");
			g.transform.position = position;
			AudioSource s = g.AddComponent<AudioSource>();
			s.clip = c;
			s.volume = volume;
			s.Play();
			Object.Destroy(g, c.length);
		}
	}
}
