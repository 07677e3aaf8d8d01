/*
 * Plays one-shot effects on a chosen AudioSource channel and looping music on musicSource. The
 * enum values index seClips and bgmClips, so both arrays must follow enum order. GetInstance
 * returns null until Start has run.
 */
using UnityEngine;

/// <summary>
/// Plays sound effects on numbered channels and the looping music.
/// </summary>
public class MusicManager : MonoBehaviour {

	public enum SE {
		SE_POP,
		SE_PASS,
		SE_GAME_START,
		SE_VICTORY3
	}

	public enum BGM {
		BGM_3
	}

	public AudioClip[] seClips;
	public AudioClip[] bgmClips;
	public AudioSource[] channels;
	public AudioSource musicSource;

	private static MusicManager _instance;

	void Start () {
		_instance = this;
	}

	public static MusicManager GetInstance() {
		return _instance;
	}

	/// <summary>
	/// volume is 0..100.
	/// </summary>
	public void PlaySE(int se, int volume, int channel) {
		channels[channel].clip = seClips[se];
		// Dividing by 100.0f keeps the fraction: 50 gives 0.5, where integer division would give
		// 0.
		channels[channel].volume = volume/100.0f;
		channels[channel].Play();
	}

	public void PlayBGM(int bgm, int volume) {
		musicSource.clip = bgmClips[bgm];
		musicSource.volume = volume/100.0f;
		musicSource.loop = true;
		musicSource.Play();
	}
}
