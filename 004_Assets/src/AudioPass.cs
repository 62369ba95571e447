/*
 * Plays clips through pooled audio sources on one channel, capped at maxAudio sources playing at
 * once. Execute must be called regularly to return finished sources to the pool and free slots.
 */
using UnityEngine;
using System.Collections.Generic;
using WelvaBex.Login;

public class AudioPass {

	public int passId;

	public int type;

	public int maxAudio;

	public const int maxWait = 1;

	private List<AudioSource> playList = new List<AudioSource>();

	private List<AudioClip> waitList = new List<AudioClip>();

	public AudioPass(int passId, int type, int maxAudio)
	{
		this.passId = passId;
		this.type = type;
		this.maxAudio = maxAudio;
	}

	public void Play(AudioClip audio,float voice)
	{
		// Only type 1 channels play; other types drop the clip.
		if(type == 1){
			if (playList.Count >= maxAudio)
				return;
			
			AudioSource auSource = AudioSourcePool.GetAudio();
			auSource.clip = audio;

			// Scales the caller's factor by the session sound setting, e.g. 0.5 × 0.8 gives 0.4.
			auSource.volume = voice * Session.Current.sound;
			
			auSource.Play();
			
			playList.Add(auSource);
		}
	}

	public void Play(AudioClip audio)
	{
		Play(audio,1);
	}

	void Start()
	{
	}

	public void Execute()
	{
		for (int i = 0; i < playList.Count; i++){
			if (!playList[i].isPlaying){

				AudioSource audio = playList[i];

				playList.RemoveAt(i);

				AudioSourcePool.Store(audio);
			}
		}
	}
}
