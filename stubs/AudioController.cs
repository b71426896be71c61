// Stand-in for AudioController, the audio toolkit's player. Sound output is a device and is not
// rebuilt: Play marks the id as playing and prints it, Stop ends it.
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
    static readonly HashSet<string> playing = new HashSet<string>();

    /// <summary>Every id played, in order, for the host to read.</summary>
    public static readonly List<string> History = new List<string>();

    public static void Play(string audioID)
    {
        playing.Add(audioID);
        History.Add(audioID);
        Debug.Log("Audio: " + audioID);
    }

    public static void Stop(string audioID)
    {
        playing.Remove(audioID);
    }

    public static bool IsPlaying(string audioID)
    {
        return playing.Contains(audioID);
    }

    internal static void Reset()
    {
        playing.Clear();
        History.Clear();
    }
}
