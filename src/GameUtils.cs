/*
 * Provides static helpers for number formatting, pooled object spawning and the saved coin
 * balance. Spawning and despawning use the PathologicalGames pool named "PoolManager". The coin
 * helpers read and write the balance through GamePreference_Manager, so every change goes to
 * PlayerPrefs.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;

namespace MergeAndRun
{
    public class GameUtils
    {
        /// <summary>
        /// Formats an integer with thousands separators
        /// </summary>
        /// <param name="_num">number to be formatted</param>
        /// <returns>the number as a comma separated string</returns>
        public static string InsertCommaInt(int _num)
        {
            // The "#,###" format turns 0 into an empty string, which is why the check below
            // substitutes "0". For example, 1234567 becomes "1,234,567", using the current
            // culture's group separator.
            string temp = string.Format("{0:#,###}", _num);

            if (_num == 0)
                temp = "0";

            return temp;
        }
        public static string InsertCommaLong(long _num)
        {
            string temp = string.Format("{0:#,###}", _num);

            if (_num == 0)
                temp = "0";

            return temp;
        }

        /// <summary>
        /// SetParent keeps the world position, and position is assigned afterward, so pos is a
        /// world position while scale is local to the new parent.
        /// </summary>
        public static Transform SpawnPrefab(string prefabName, Transform parent, Vector3 pos, Vector3 scale)
        {
            Transform spawnObj = PathologicalGames.PoolManager.Pools["PoolManager"].Spawn(prefabName);
            if (parent != null)
            {
                spawnObj.SetParent(parent);
            }
            spawnObj.position = pos;
            spawnObj.localScale = scale;

            return spawnObj;
        }

        public static void DespawnPrefab(Transform prefab)
        {
           
            // Does nothing for a transform this pool did not spawn. A spawned one is moved back
            // under the pool's transform before Despawn.
            if (PoolManager.Pools["PoolManager"].IsSpawned(prefab))
            {
                prefab.SetParent(PoolManager.Pools["PoolManager"].transform);
                PoolManager.Pools["PoolManager"].Despawn(prefab);
            }
        }
        public static int UserCoin() 
        {
            return GamePreference_Manager.GetUserCoin();
        }
        public static void AddUserCoin(int addcoin) 
        {
            int myCoin = GamePreference_Manager.GetUserCoin();
            GamePreference_Manager.SetUserCoin(myCoin+ addcoin);
        }
        public static bool UseUserCoin(int usecoin ) 
        {
            int myCoin = GamePreference_Manager.GetUserCoin();

            // Spending an amount equal to the balance is allowed: with 500 coins, a cost of 500
            // returns true and leaves 0, while 501 returns false and writes nothing.
            if (usecoin> myCoin)
            {
                return false;
            }
            
            
            GamePreference_Manager.SetUserCoin(myCoin- usecoin);
            
            return true;
        }
    }
}
