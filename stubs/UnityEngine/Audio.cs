// Stand-in for UnityEngine.AudioSource and AudioClip (Unity 4): nothing sounds; what a source plays, pauses,
// resumes or plays once is printed as an `[audio]` line.
namespace UnityEngine {
	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		AudioClip m_Clip;
		float m_Volume = 1f;
		bool m_Playing;
		bool m_Paused;

		public AudioClip clip {
			get { return m_Clip; }
			set {
				m_Clip = value;
				m_Playing = false;
				m_Paused = false;
			}
		}

		public bool isPlaying {
			get { return m_Playing; }
		}

		public float volume {
			get { return m_Volume; }
			set { m_Volume = Mathf.Clamp01(value); }
		}

		public void Play () {
			if (m_Clip == null)
				return;
			Print(m_Paused ? "resume" : "play", m_Clip);
			m_Playing = true;
			m_Paused = false;
		}

		public void Pause () {
			if (!m_Playing)
				return;
			Print("pause", m_Clip);
			m_Playing = false;
			m_Paused = true;
		}

		public void PlayOneShot (AudioClip clip) {
			if (clip == null)
				return;
			Print("oneshot", clip);
		}

		void Print (string what, AudioClip clip) {
			Host.Out.WriteLine("[audio] " + name + " " + what + " " + clip.name);
		}
	}
}
