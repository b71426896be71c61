/*
 * Wraps PlayerPrefs so that each saved setting has a Set/Get pair with one fixed key and a
 * default. The best record and coins default to 0, the sound flags default to on, and the tutorial
 * and GDPR flags default to false. Booleans are stored as the ints 1 or 0 and read back as true
 * only when the value is exactly 1. The sound setters and getters also copy the value into
 * GamePlaydatas, so reading the preference refreshes the shared static.
 */
using UnityEngine;

namespace MergeAndRun
{
    public class GamePreference_Manager
    {

        /// <summary>
        /// Stores whatever value is passed, with no comparison against the current best, so callers
        /// must do the comparison themselves.
        /// </summary>
        public static void SetBestRecord(int record)
        {
            PlayerPrefs.SetInt("best_record", record);
        }

        public static int GetBestRecord()
        {
            return PlayerPrefs.GetInt("best_record", 0);
        }


        public static void SetUserCoin(int coin)
        {
            PlayerPrefs.SetInt("user_coin", coin);
        }

        public static int GetUserCoin()
        {
            return PlayerPrefs.GetInt("user_coin", 0);
        }

        public static void SetDeviceID(string deviceID)
        {
            PlayerPrefs.SetString("deviceID", deviceID);
        }

        public static string GetDeviceID() 
        {
            // The default argument is evaluated before the call, so GetUniqueDeviceId runs even
            // when a key exists. Without an earlier SetDeviceID, the computed value is returned
            // but never stored.
            return PlayerPrefs.GetString("deviceID", MWPlatformService.GetUniqueDeviceId());
        }

        public static void SetUserDate()
        {
            // DateTime.Now.ToString() uses the current culture, so the layout of the saved string
            // depends on the device locale. Parsing it back needs that same culture.
            PlayerPrefs.SetString("user_date", System.DateTime.Now.ToString());
        }

        public static string GetUserDate()
        {
            // With no saved date this returns the current time and writes nothing.
            return PlayerPrefs.GetString("user_date", System.DateTime.Now.ToString());
        }

        public static void SetIsEffectSound(bool isOnOff)
        {
            GamePlaydatas.IS_EFFECT_SOUND = isOnOff;

            if (isOnOff == true)
            {
                PlayerPrefs.SetInt("IsEffectSound", 1);
            }
            else
            {
                PlayerPrefs.SetInt("IsEffectSound", 0);
            }
        }
        public static bool GetIsEffectSound()
        {
            // A missing key reads as 1, so effects are on after a fresh install; any stored value
            // other than 1 reads as off.
            bool result = PlayerPrefs.GetInt("IsEffectSound", 1) == 1;

            GamePlaydatas.IS_EFFECT_SOUND = result;

            return result;
        }
        public static void SetIsMusicSound(bool isOnOff)
        {
            GamePlaydatas.IS_MUSIC_SOUND = isOnOff;

            if (isOnOff == true)
            {
                PlayerPrefs.SetInt("IsMusicSound", 1);
            }
            else
            {
                PlayerPrefs.SetInt("IsMusicSound", 0);
            }
        }
        public static bool GetIsMusicSound()
        {
            // The music flag follows the same rules: it defaults to on, and only a stored 1 counts
            // as on.
            bool result = PlayerPrefs.GetInt("IsMusicSound", 1) == 1;

            GamePlaydatas.IS_MUSIC_SOUND = result;

            return result;
        }

        public static void SetIsTutorialClear(bool isClear)
        {
            if (isClear)
            {
                PlayerPrefs.SetInt("isTutorialClear", 1);
            }
            else
            {
                PlayerPrefs.SetInt("isTutorialClear", 0);
            }
        }
        public static bool GetIsTutorialClear()
        {
            // With no key saved this reads 0, so the tutorial counts as not cleared.
            return PlayerPrefs.GetInt("isTutorialClear", 0) == 1;
        }

        public static void SetisGDPR(bool isOnOff)
        {

            //isOnOff = true 가 gdpr 동의 완료.
            //isOnOff = false 가 gdpr 거부.

            if (isOnOff == true)
            {
                PlayerPrefs.SetInt("IsGDPR", 1);
            }
            else
            {
                PlayerPrefs.SetInt("IsGDPR", 0);
            }
        }
        public static bool GetIsGDPR()
        {
            // With no key saved this returns false, which reads the same as a stored refusal.
            return PlayerPrefs.GetInt("IsGDPR", 0) == 1;
        }




    }
}
