using UnityEngine;

namespace MergeAndRun
{
    public class MWPlatformService : MonoBehaviour
    {
        public static string GetUniqueDeviceId()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }
}
