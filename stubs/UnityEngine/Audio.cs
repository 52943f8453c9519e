// Engine stand-in (audio): sources hold their clip, volume and state and play nothing, a clip
// that does not loop ending after its length in real time; WWW reads a local file at once.
using System.IO;

namespace UnityEngine
{
	public enum AudioType { OGGVORBIS }

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		bool m_Playing;
		float m_Start;
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get { return m_Playing && clip != null && (loop || Time.realtimeSinceStartup - m_Start < clip.length); } }
		public void Play() { m_Playing = clip != null; m_Start = Time.realtimeSinceStartup; }
		public void Stop() { m_Playing = false; }
		public void PlayOneShot(AudioClip c) { }
	}

	/// <summary>Reads a file:// address (or a path) at once; nothing is fetched from a network.</summary>
	public class WWW
	{
		readonly string m_Url;
		public WWW(string url) { m_Url = url; }
		public bool isDone { get { return true; } }
		string LocalPath { get { return m_Url.StartsWith("file://") ? m_Url.Substring(7) : m_Url; } }
		public string text { get { return File.Exists(LocalPath) ? File.ReadAllText(LocalPath) : ""; } }
		public AudioClip GetAudioClip(bool threeD, bool stream, AudioType type)
		{
			return new AudioClip { name = Path.GetFileNameWithoutExtension(LocalPath) };
		}
	}
}
