/*
 * Keeps one persistent audio object with a music source and a one-shot source, loading clips by
 * Resources path on each call; the static Instance property finds the object by name whenever no
 * instance is cached.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
		
	public const float MUSIC_VOL = 0.6f;
	public const float SOUND_VOL = 1.0f;
	
	private AudioSource m_OneShotSource;
	private AudioSource m_MusicSource1;
	
	private static SoundManager instance;
	
	
	void Awake () {
		
		// Keeps this object and its two audio sources alive across scene loads.
		DontDestroyOnLoad(transform.gameObject);
		
		m_OneShotSource = GameObject.Find("OneShotSource").GetComponent<AudioSource>();		
		m_MusicSource1 = GameObject.Find("MusicSource").GetComponent<AudioSource>();

		instance = this;
	}	
	
	void Start () {

	}
	
	public void Update() {
	
	}
	
	/* SOUND PLAYBACK
	 * 
	 */
	public void PlayMusic(string sndName) {
		
		AudioClip loadClip = Resources.Load(sndName) as AudioClip;
			
		// A path that loads nothing, or loads something that is not an AudioClip, is ignored and
		// the current music keeps playing.
		if(loadClip != null) {
			m_MusicSource1.clip = loadClip;
			m_MusicSource1.volume = MUSIC_VOL;
			m_MusicSource1.Play();				
		}
	}
	
	public void PauseMusic() {
		
		m_MusicSource1.Pause();
	}
	
	public void ResumeMusic() {
		
		// On OUYA the app's resume and the SDK's resume both ask; the music goes on from where it was.
		if(!m_MusicSource1.isPlaying)
			m_MusicSource1.Play();
	}
	
	public void FireSound(string sndName) {
		
		AudioClip loadClip = Resources.Load(sndName) as AudioClip;
			
		if(loadClip != null) {
			m_OneShotSource.volume = SOUND_VOL;
			// PlayOneShot lets several effects overlap on the one source without replacing each
			// other.
			m_OneShotSource.PlayOneShot(loadClip);
		}
	}
	
	public static SoundManager Instance {
		
		get
		{
			// Covers calls made before Awake has run; it needs an object named SoundManager in the
			// scene.
			if(instance == null)
			{
				instance = GameObject.Find("SoundManager").GetComponent<SoundManager>();
			}
			
			return instance;
		}
	}
	
	public void OnApplicationQuit() {
		// Clears the cached reference so Instance looks the object up again if it is used later.
		instance = null;
    }	
}
