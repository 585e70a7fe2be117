/*
 * Holds the BGM and SE audio sources and clip arrays that other screens play by index. BGM
 * replaces the current clip with a per-track loop flag, and SE plays one-shots that can overlap.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioSource bgmSource, seSource;
	// 再生する曲を設定
	public AudioClip[] bgmtrack = new AudioClip[5];
	public AudioClip[] setrack = new AudioClip[8];
	/// <summary>
	/// The loop flag is looked up with the same index as the BGM clip.
	/// </summary>
	public bool[] bgmloopf = new bool[5]{true, true, false, false, true};

	void Start () {
	}

	public void bgmPlay(int track, float vol){
		bgmSource.clip = bgmtrack[track];
		bgmSource.volume = vol;
		bgmSource.loop = bgmloopf[track];
		bgmSource.Play();
	}

	public void bgmVolC(float vol){
		bgmSource.volume = vol;
	}

	public void bgmStop(){
		bgmSource.Stop();
	}

	public bool bgmCheck(){
		return bgmSource.isPlaying;
	}

	public void sePlay(int track, float vol){
		// PlayOneShot does not cut off SE that are already playing on the source.
		seSource.PlayOneShot(setrack[track], vol);
	}

}
