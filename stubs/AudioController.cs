// Stand-in for the audio toolkit's AudioController, which is not here: it plays nothing, but
// records and prints what it would play.
using System.Collections.Generic;
using RENTANIXCore;
using UnityEngine;

public class AudioController : SingletonMonoBehaviour<AudioController> {
    public readonly List<string> played = new List<string>();

    public static void Play(string audioID, Vector3 worldPosition, Transform parentObj, float volume, float delay, float startTime) {
        string sound = string.Format("{0} volume {1} delay {2} start {3}", audioID, volume, delay, startTime);
        Instance.played.Add(sound);
        Debug.Log("AudioController plays " + sound);
    }
}
