/*
 * Acts as a persistent hub. Awake stores the component in a static instance, keeps it across scene
 * loads, sets the frame rate to 60 and fills any unassigned manager reference by finding a
 * GameObject with a fixed name. Static properties then hand those references and the two fonts to
 * other code. Start turns off screen sleep for each platform type and loads the Intro scene. Every
 * static property goes through instance, so none can be read before this Awake has run.
 */
using UnityEngine;

namespace MergeAndRun
{
    public class MergeAndRun_Manager : MonoBehaviour
    {
        [SerializeField]
        static MergeAndRun_Manager instance = null;

        [SerializeField]
        Scene_Manager mScene_Manager = null;

        [SerializeField]
        AdsManager mAdsManager = null;

        [SerializeField]
        Audio_Manager mAudio_Manager = null;

        [SerializeField]
        MWPlatformService mMWPlatformService = null;

        [SerializeField]
        Protocol_Set mProtocol_Set = null;

        [SerializeField]
        IRVManager mIRVManager = null;

        [SerializeField]
        Font us_Font = null;

        [SerializeField]
        Font ko_Font = null;

        private void Awake()
        {
            // Each Awake overwrites instance, so if two copies exist the one whose Awake ran last
            // wins.
            instance = this;
            DontDestroyOnLoad(this.gameObject);

            Application.targetFrameRate = 60;

            // GameObject.Find only sees active objects. If none has the name, GetComponent is
            // called on null and throws, and the lookups after it do not run. If the object exists
            // without the component, the field stays null.
            if (mScene_Manager == null)
            {
                mScene_Manager = GameObject.Find("Scene_Manager").GetComponent<Scene_Manager>();
            }
            
            if (mAdsManager == null)
            {
                mAdsManager = GameObject.Find("AdsMgr").GetComponent<AdsManager>();
            }
            if(mAudio_Manager == null)
            {
                mAudio_Manager = GameObject.Find("Audio_Manager").GetComponent<Audio_Manager>();
            }
            if (mMWPlatformService == null)
            {
                mMWPlatformService = GameObject.Find("MWPlatformService").GetComponent<MWPlatformService>();
            }
            if (mIRVManager == null)
            {
                mIRVManager = GameObject.Find("IRVManager").GetComponent<IRVManager>();
            }
            if (mProtocol_Set == null)
            {
                mProtocol_Set = GameObject.Find("Protocol_Set").GetComponent<Protocol_Set>();
            }
        }

        private void Start()
        {
            // All three branches set the same value, so any platform type in the enum gets
            // NeverSleep.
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

            // This uses the static Scene_Manager property, which works here because Awake has
            // already set instance and mScene_Manager.
            Scene_Manager.LoadScene(Scene_Manager.SceneType.Intro);
        }


        public static Scene_Manager Scene_Manager
        {
            get
            {
                // Throws NullReferenceException if read before any MergeAndRun_Manager has woken.
                // It returns null if neither the inspector nor the lookup supplied a
                // Scene_Manager.
                return instance.mScene_Manager;
            }
        }

        public static AdsManager AdsManager
        {
            get
            {
                return instance.mAdsManager;
            }
        }

        public static Audio_Manager Audio_Manager
        {
            get
            {
                return instance.mAudio_Manager;
            }
        }

        public static MWPlatformService MWPlatformService
        {
            get
            {
                return instance.mMWPlatformService;
            }
        }

        public static IRVManager IRVManager
        {
            get
            {
                return instance.mIRVManager;
            }
        }

        public static Protocol_Set Protocol_Set
        {
            get
            {
                return instance.mProtocol_Set;
            }
        }

        public static Font US_Font
        {
            get
            {
                // The font is only set in the inspector; unlike the managers, Awake does no
                // fallback lookup for it.
                return instance.us_Font;
            }
        }

        public static Font KO_Font
        {
            get
            {
                return instance.ko_Font;
            }
        }

        public void TestSetting()
        {
        }

    }
}
