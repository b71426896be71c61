using UnityEngine;
using System.Collections;
using UnityEngine.Analytics;
using DG.Tweening;
using System.Collections.Generic;

namespace MergeAndRun
{
    public class AdsManager : MonoBehaviour
    {
        public RewardType _rewardType;

        public bool isAdsReward = false;
        public bool isAdsClose = false;

        private const string IRON_SOURCE_IOS_APP_KEY = "########################";
        private const string IRON_SOURCE_ANDROID_APP_KEY = "########################";

        #region Video
        public bool IsRewardReady
        {
            get
            {
                return true;
            }
        }

        public void Start()
        {
            AnalyticsDevice();
        }

        public void AnalyticsDevice()
        {
            string eventName = "TapTapDevice";
            Dictionary<string, object> eventValue_dic = new Dictionary<string, object>();
            eventValue_dic.Add("deviceModel", SystemInfo.deviceModel);
            eventValue_dic.Add("deviceType", SystemInfo.deviceType);
            AnalyticsEvent.Custom(eventName, eventValue_dic);

            Debug.Log("SystemInfo.deviceModel:" + SystemInfo.deviceModel + "   " + SystemInfo.deviceType);
        }

        public void PlayRewardVideo()
        {
            if (MergeAndRun_Manager.Audio_Manager.isMusic)
            {
                MergeAndRun_Manager.Audio_Manager.BGM_Stop();
            }

            isAdsReward = false;
            isAdsClose = false;

#if UNITY_EDITOR
            ShowUnityRewardedAd();
#elif UNITY_ANDROID 
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (jc == null) return;
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo == null) return;
            {
                jo.Call("ShowAd", string.Empty);
            }
#elif UNITY_IOS
            string objectName = "APIManager";
            string callMethod = "PlayVideo";

            Debug.Log("AdManager - PlayRewardVideo : objectname : " + objectName + "  callMethod : " + callMethod);

            MergeAndRun_AD.MergeAndRun_AD_PlugIN.iOS_FB_setFunction(objectName, callMethod);
            MergeAndRun_AD.MergeAndRun_AD_PlugIN.iOS_AD_PlayRewardVideo();
#else
            ShowUnityRewardedAd();
#endif

            string eventName = "ShowAd";
            Dictionary<string, object> eventValue_dic = new Dictionary<string, object>();
            eventValue_dic.Add("Coin", GamePreference_Manager.GetUserCoin());
            eventValue_dic.Add("BestScore", GamePreference_Manager.GetBestRecord());
            AnalyticsEvent.Custom(eventName, eventValue_dic);
        }

        private void ShowUnityRewardedAd()
        {
            SigMobAD.Adshow();
        }

        IEnumerator TestCallGet()
        {
            yield return new WaitForSeconds(2);
            HandleShowResult("0");
        }

        public void HandleShowResult(string returnID)
        {
            switch (returnID)
            {
                case "0":
                    Debug.Log("The ad was successfully shown.");
                    GetReward();
                    break;
                case "1":
                    Debug.LogError("The ad failed to be shown.");
                    break;
            }

        }

        public void GetReward(string param)
        {
            GetReward();
        }

        public void GetReward()
        {
            if (isAdsClose) return;

            RewardAds();

            isAdsClose = true;
        }

        #endregion Video

        #region Interestitial
        public void PlayInterstitial(bool isForce = false)
        {
            if (MergeAndRun_Manager.Audio_Manager.isMusic)
            {
                MergeAndRun_Manager.Audio_Manager.BGM_Stop();
            }
        }


        public void RequestInterstitial()
        {

        }

        public void RequestBanner()
        {
        }

        #endregion Interestitial

        private void InitIronSource()
        {
        }

        private void RegisterAdsEvent()
        {
        }

        private void RewardAds()
        {
            switch (_rewardType)
            {
                case RewardType.Bonus:
                    GamePlay_Manager.GameOver_Manager.RewardVideo_Bonus();
                    break;

                case RewardType.Revival:
                    GamePlay_Manager.GameOver_Manager.RewardVideo_Revival();
                    break;

                case RewardType.Exit:
                    MergeAndRun_Manager.Scene_Manager.LoadScene(Scene_Manager.SceneType.Lobby);
                    break;
            }
        }

        void RewardedVideoAvailabilityChangedEvent(bool canShowAd)
        {
            Debug.Log("I got RewardedVideoAvailabilityChangedEvent, value = " + canShowAd);
        }

        void RewardedVideoAdOpenedEvent()
        {
            Debug.Log("I got RewardedVideoAdOpenedEvent");
        }

        void RewardedVideoAdRewardedEvent() { }

        void RewardedVideoAdClosedEvent()
        {
            Debug.Log("I got RewardedVideoAdClosedEvent");
        }

        void RewardedVideoAdStartedEvent()
        {
            Debug.Log("I got RewardedVideoAdStartedEvent");
        }

        public void InterstitialAdReadyEvent()
        {
        }

        public void InterstitialAdClosedEvent()
        {
            StartCoroutine(InterstitialReload());
        }

        IEnumerator InterstitialReload()
        {
            yield return new WaitForSeconds(1);
            RequestInterstitial();
        }

        void BannerAdLoadedEvent() { }
        void BannerAdClickedEvent() { }
    }
}
