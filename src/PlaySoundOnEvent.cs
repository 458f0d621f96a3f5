using System;
using UnityEngine;
using RENTANIXCore;

public class PlaySoundOnEvent : MonoBehaviour
{
	public string audioID;
	
	public float volume;
	
	/// <summary>
	/// How many seconds to wait before playing.
	/// </summary>
	public float delay;
	
	public float startTime;
	
	// Use this for initialization
	public PlaySoundOnEvent()
	{
		// Defaults, set before the Inspector's values load: full volume, no delay, no start offset.
		volume = 1f;
		delay = 0f;
		startTime = 0f;
	}
	
	public void Play()
	{
		// Skips silently without an ID or a live AudioController.
		if (!String.IsNullOrEmpty(audioID) && SingletonMonoBehaviour<AudioController>.DoesInstanceExist())
		{
			AudioController.Play(audioID, Vector3.zero, null, volume, delay, startTime);
		}
	}
}
