using UnityEngine;

namespace MergeAndRun
{
    /// <summary>
    /// The GamePlay scene's locator. Its Start begins a new game on the merge board.
    /// </summary>
    public class GamePlay_Manager : MonoBehaviour
    {
        static GamePlay_Manager instance = null;
        static GAMEPLAY_STATE gamePlay_State = GAMEPLAY_STATE.PLAY;

        [SerializeField]
        Camera mGamePlay_Camera = null;

        [SerializeField]
        Merge_Manager mMerge_Manager = null;

        [SerializeField]
        Battle_Manager mBattle_Manager = null;

        [SerializeField]
        GamePlay_UIManager mGamePlay_UIManager = null;

        [SerializeField]
        GameOver_Manager mGameOver_Manager = null;

        private void Awake()
        {
            instance = this;

            if (mGamePlay_Camera == null)
            {
                mGamePlay_Camera = GameObject.Find("Main Camera").GetComponent<Camera>();
            }
            if (mMerge_Manager == null)
            {
                mMerge_Manager = GameObject.Find("Merge_Manager").GetComponent<Merge_Manager>();
            }
            if (mBattle_Manager == null)
            {
                mBattle_Manager = GameObject.Find("Battle_Manager").GetComponent<Battle_Manager>();
            }
            if (mGamePlay_UIManager == null)
            {
                mGamePlay_UIManager = GameObject.Find("GamePlay_UIManager").GetComponent<GamePlay_UIManager>();
            }
            if (mGameOver_Manager == null)
            {
                mGameOver_Manager = GameObject.Find("GameOver_Manager").GetComponent<GameOver_Manager>();
            }
        }

        private void Start()
        {
            GamePlaydatas.CURRENT_DEVIL_COUNT = 0;
            GamePlaydatas.isContinue = false;
            GamePlay_State = GAMEPLAY_STATE.PLAY;

            Merge_Manager.Init();
            Merge_Manager.Game_Start();
        }

        public static void devil_Merge(RectTransform devil_1, RectTransform devil_2, int level, Vector3 pos)
        {
            Merge_Manager.DespawnDevil(devil_1, devil_2, level, pos);
        }

        public static GAMEPLAY_STATE GamePlay_State
        {
            get
            {
                return gamePlay_State;
            }
            set
            {
                gamePlay_State = value;
            }
        }

        public static Camera GamePlay_Camera
        {
            get
            {
                return instance.mGamePlay_Camera;
            }
        }

        public static Merge_Manager Merge_Manager
        {
            get
            {
                return instance.mMerge_Manager;
            }
        }

        public static Battle_Manager Battle_Manager
        {
            get
            {
                return instance.mBattle_Manager;
            }
        }

        public static GamePlay_UIManager GamePlay_UIManager
        {
            get
            {
                return instance.mGamePlay_UIManager;
            }
        }

        public static GameOver_Manager GameOver_Manager
        {
            get
            {
                return instance.mGameOver_Manager;
            }
        }
    }
}
