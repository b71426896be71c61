using UnityEngine;

namespace MergeAndRun
{
    public class GameOver_Manager : MonoBehaviour
    {
        /// <summary>
        /// The bonus coins are doubled for the reward video.
        /// </summary>
        public void RewardVideo_Bonus()
        {
            GamePlaydatas.isRewardVideo_Bonus = true;
        }

        /// <summary>
        /// Continues the ended game: the board keeps its creatures and spawns the continue creatures.
        /// </summary>
        public void RewardVideo_Revival()
        {
            GamePlaydatas.isContinue = true;
            GamePlay_Manager.GamePlay_State = GAMEPLAY_STATE.PLAY;

            GamePlay_Manager.Merge_Manager.Init();
            GamePlay_Manager.Merge_Manager.Game_Start();
        }
    }
}
