/*
 * Keeps its GameObject alive across scene loads and sets the target frame rate to 60 in Awake.
 * Start then turns off screen sleep for each of the three BuildSet platform types.
 */
using UnityEngine;

namespace MergeAndRun
{
public class DontDestroy_Set : MonoBehaviour {

	// Use this for initialization
	void Awake ()
	{
	    DontDestroyOnLoad(gameObject);
        Application.targetFrameRate = 60;
	}

    private void Start()
    {
        // All three branches do the same thing, so whichever platform type is set gets NeverSleep.
        if (BuildSet.CurrentPlatformType == BuildSet.PlatformType.ios)
        {
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        else if (BuildSet.CurrentPlatformType == BuildSet.PlatformType.android)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        else if (BuildSet.CurrentPlatformType == BuildSet.PlatformType.aws)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
    }

}
}
