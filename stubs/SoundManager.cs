// Stand-in for the SoundManager plug-in: no audio here, it only keeps what would play. Not the plug-in's code.
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	static SoundManager instance;
	public bool mutedMusic, mutedSFX;
	public AudioClip music, sfx;
	public float volumeMusic = 1;

	public static SoundManager Instance
	{
		get
		{
			if (!instance)
			{
				instance = new GameObject("SoundManager").AddComponent<SoundManager>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public static void Play(AudioClip clip, bool loop) { Instance.music = clip; }
	public static void PlaySFX(AudioClip clip, bool loop) { if (!Instance.mutedSFX) Instance.sfx = clip; }
	public static AudioClip Load(string name) { return Resources.Load<AudioClip>(name); }
	public static void SetVolumeMusic(float volume) { Instance.volumeMusic = volume; }
	public static bool MuteMusic() { return Instance.mutedMusic = !Instance.mutedMusic; }
	public static bool MuteSFX() { return Instance.mutedSFX = !Instance.mutedSFX; }
}
