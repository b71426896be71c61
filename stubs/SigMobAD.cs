// Stand-in for the ad SDK's entry point. The ad service is not rebuilt: a request is recorded and
// printed, and no ad is shown. The SDK's answer reaches the game through AdsManager.HandleShowResult,
// which the host calls.
using UnityEngine;

public static class SigMobAD
{
    /// <summary>How many reward videos were asked for, for the host to read.</summary>
    public static int Requests { get; internal set; }

    public static void Adshow()
    {
        Requests++;
        Debug.Log("Ad SDK: reward video requested");
    }
}
