/*
 * Runs the merge board: it spawns devils as pooled prefabs under Devil_Set, merges pairs into the
 * next level, and keeps a timed spawner going. Check_Devil_Timer starts the devilMaker coroutine,
 * which fills the gauge over the spawn time, spawns one devil, sets the timer back to STOP and
 * calls Check_Devil_Timer again. The chain stops once the devil count reaches MAX_DEVIL_COUNT or
 * the game ends. CURRENT_DEVIL_COUNT in GamePlaydatas is shared with the drag handlers and changes
 * on each spawn and despawn here. Init sets the timer to STOP, which Check_Devil_Timer needs
 * before it will start.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

namespace MergeAndRun
{
    public class Merge_Manager : MonoBehaviour
    {
        /// <summary>
        /// STOP lets Check_Devil_Timer start a spawn cycle. CHECKING is held while devilMaker
        /// waits, which keeps a second cycle from starting.
        /// </summary>
        [SerializeField] TIMER_STATE Current_Timer_State;
        public TIMER_STATE Timer_State { get { return Current_Timer_State; } set { Current_Timer_State = value; } }

        [SerializeField] RectTransform Devil_Set;
        public Transform Devil_Set_Transform { get { return Devil_Set; } }

        [SerializeField] RectTransform Effect_Set;
        [SerializeField] RectTransform Area_Top;
        [SerializeField] RectTransform Area_Bottom;
        [SerializeField] RectTransform Area_Left;
        [SerializeField] RectTransform Area_Right;
        [SerializeField] RectTransform Devil_Gauge;


        /// <summary>
        /// World-space edges read from the marker RectTransforms on each access, used by the drag
        /// handlers to bound dragging and drops.
        /// </summary>
        public float Area_Left_PosX { get { return Area_Left.position.x; } }
        public float Area_Right_PosX { get { return Area_Right.position.x; } }
        public float Area_Bottom_PosY { get { return Area_Bottom.position.y; } }
        /// <summary>
        /// 최소 레벨1 데블수 확인용 변수
        /// </summary>
        [SerializeField] int Min_Devil_LV1_Count;

        void Awake()
        {
            // Each serialized reference left unassigned is looked up by GameObject name, so those
            // objects must exist in the scene when Awake runs.
            if (Devil_Set == null)
            {
                Devil_Set = GameObject.Find("Devil_Set").GetComponent<RectTransform>();
            }
            if (Area_Top == null)
            {
                Area_Top = GameObject.Find("Merge_Area_Top").GetComponent<RectTransform>();
            }
            if (Area_Bottom == null)
            {
                Area_Bottom = GameObject.Find("Merge_Area_Bottom").GetComponent<RectTransform>();
            }
            if (Area_Left == null)
            {
                Area_Left = GameObject.Find("Merge_Area_Left").GetComponent<RectTransform>();
            }
            if (Area_Right == null)
            {
                Area_Right = GameObject.Find("Merge_Area_Right").GetComponent<RectTransform>();
            }
            if (Devil_Gauge == null)
            {
                Devil_Gauge = GameObject.Find("Devil_Gauge").GetComponent<RectTransform>();
            }
            if (Effect_Set == null)
            {
                Effect_Set = GameObject.Find("Merge_Effect_Set").GetComponent<RectTransform>();
            }
        }

        void Start()
        {

        }

        public void Init()
        {
            Timer_State = TIMER_STATE.STOP;
            // On a fresh game the guaranteed-level-1 counter restarts at zero. On a continue it
            // keeps its value, and ContinueSpawnDevilCount start-level devils are spawned 0.2
            // seconds apart.
            if (!GamePlaydatas.isContinue)
            {
                Min_Devil_LV1_Count = 0;
            }
            else
            {
                StartCoroutine("Make_Devil_Continue");
            }
        }

        public void Game_Start()
        {
            if (!GamePlaydatas.isContinue)
            {
                // 첫 데블 생성
                SpawnDevil(GamePlaydatas.DEVIL_START_LEVEL, Make_Devil_Position());
            }

            // 2번째 데블 
            Check_Devil_Timer();
        }

        public void SpawnDevil(int level, Vector3 pos)
        {
            // The prefab name is built from the level, so each level needs a pooled prefab named
            // Merge_Devil_lv followed by that number. The devil pops from scale zero to one with
            // an OutBack tween over 0.2 seconds.
            RectTransform _devil = GameUtils.SpawnPrefab("Merge_Devil_lv" + level, Devil_Set, pos, Vector3.one).GetComponent<RectTransform>();
            _devil.localScale = Vector3.zero;
            _devil.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack);

            SpawnAndDespawnEffect(_devil.position);

            Merge_Devil devil = _devil.GetComponent<Merge_Devil>();
            devil.Init(level);

            // Every spawn raises the shared count and refreshes its UI, including merge results
            // and boosters.
            GamePlaydatas.CURRENT_DEVIL_COUNT += 1;
            GamePlay_Manager.GamePlay_UIManager.SetDevilCount();
        }

        public void DespawnDevil(RectTransform devil_1, RectTransform devil_2, int level, Vector3 pos)
        {
            GameUtils.DespawnPrefab(devil_1);
            GameUtils.DespawnPrefab(devil_2);

            // The net change per merge is minus one: with 5 devils the count drops to 3 here, then
            // SpawnDevil raises it to 4.
            GamePlaydatas.CURRENT_DEVIL_COUNT -= 2;
            GamePlay_Manager.GamePlay_UIManager.SetDevilCount();
            SpawnDevil(level + 1, pos);
            MergeAndRun_Manager.Audio_Manager.Devil_Spawn_Level_Check(level + 1);
        }

        void SpawnAndDespawnEffect(Vector3 _pos)
        {
            StartCoroutine("SpawnAndDespawnEffect_Coroutine", _pos);
        }

        IEnumerator SpawnAndDespawnEffect_Coroutine(Vector3 _pos)
        {
            // Spawn effect at double scale, returned to the pool after 0.7 seconds.
            Transform effect_tr = GameUtils.SpawnPrefab("devil_spawn_anim", Effect_Set, _pos, new Vector3(2, 2, 2));
            yield return new WaitForSeconds(0.7f);

            GameUtils.DespawnPrefab(effect_tr);
        }

        public void Check_Devil_Timer()
        {
            if (Check_Timer_Start_Bool())
            {
                StartCoroutine("devilMaker");
            }
        }

        IEnumerator devilMaker()
        {
            int rand = 0;

            Timer_State = TIMER_STATE.CHECKING;

            // The gauge scales its X to 1 over the same duration as the wait, picked from
            // DEVIL_SPAWN_TIME_Arr by DISTANCE_VALANCE_Idx, and is reset to zero width afterwards.
            Devil_Gauge.DOScaleX(1, GamePlaydatas.DEVIL_SPAWN_TIME_Arr[GamePlaydatas.DISTANCE_VALANCE_Idx]).SetEase(Ease.Linear);

            yield return new WaitForSeconds(GamePlaydatas.DEVIL_SPAWN_TIME_Arr[GamePlaydatas.DISTANCE_VALANCE_Idx]);
            Devil_Gauge.localScale = new Vector3(0, 1, 1);

            // If the game ended during the wait, nothing spawns and Timer_State stays CHECKING, so
            // no new cycle starts until Init sets it back to STOP.
            if (GamePlay_Manager.GamePlay_State != GAMEPLAY_STATE.END)
            {
                // Until Min_Devil_LV1_Count reaches DEVIL_VALANCE_Idx, rand is forced to 1, the
                // lowest roll, which picks the first DEVIL_LEVEL_RATE entry of at least 1. After
                // that rand is uniform over 1 to 100, since the integer Random.Range excludes its
                // upper bound.
                if (Min_Devil_LV1_Count >= GamePlaydatas.DEVIL_VALANCE_Idx)
                {
                    rand = Random.Range(1, 101);
                }
                else
                {
                    rand = 1;
                    Min_Devil_LV1_Count++;
                }
                int level = Make_Devil_Level(rand);
                Vector3 pos = Make_Devil_Position();
                SpawnDevil(level, pos);
                MergeAndRun_Manager.Audio_Manager.Devil_Spawn();
                MergeAndRun_Manager.Audio_Manager.Devil_Spawn_Level_Check(level);
                Timer_State = TIMER_STATE.STOP;

                // Restarting here keeps spawning going until Check_Devil_Timer's conditions fail.
                Check_Devil_Timer();
            }
        }

        public void Set_Merge_Devils_Scare()
        {
            for (int i = 0; i < Devil_Set.childCount; i++)
            {
                // Every child of Devil_Set is expected to carry a Merge_Devil.
                Devil_Set.GetChild(i).GetComponent<Merge_Devil>().Scare_Anim();
            }
        }

        /// <summary>
        /// Spawns at a random board position without checking CURRENT_DEVIL_COUNT against
        /// MAX_DEVIL_COUNT.
        /// </summary>
        public void Make_Devil_Booster(int level)
        {
            if (GamePlay_Manager.GamePlay_State != GAMEPLAY_STATE.END)
            {
                Vector3 pos = Make_Devil_Position();
                SpawnDevil(level, pos);
            }
        }

        public IEnumerator Make_Devil_Continue()
        {
            for (int i = 0; i < GamePlaydatas.ContinueSpawnDevilCount; i++)
            {
                yield return new WaitForSeconds(0.2f);
                Vector3 pos = Make_Devil_Position();
                SpawnDevil(GamePlaydatas.DEVIL_START_LEVEL, pos);
            }
        }

        public void Make_Devil_Booster(int before_level, int add_level, Vector3 _pos)
        {
            if (GamePlay_Manager.GamePlay_State != GAMEPLAY_STATE.END)
            {
                SpawnDevil(before_level + add_level, _pos);

                // The level-up effect plays only when the booster raised the level, and it is
                // removed after one second.
                if (add_level > 0)
                {
                    StartCoroutine("Booster4_Effect", _pos);
                }
            }

        }

        IEnumerator Booster4_Effect(Vector3 _pos)
        {
            Transform _eff = GameUtils.SpawnPrefab("levelup", GamePlay_Manager.GamePlay_UIManager.Effect_Set, _pos, Vector3.one);

            yield return new WaitForSeconds(1f);

            GameUtils.DespawnPrefab(_eff);
        }

        Vector3 Make_Devil_Position()
        {
            // Edges are truncated to integers and the integer Random.Range excludes its maximum.
            // With a left edge at -2.7 and a right edge at 3.4, x is one of -2 to 2; equal bounds
            // return that bound.
            int pos_x = Random.Range((int)Area_Left.position.x, (int)Area_Right.position.x);
            int pos_y = Random.Range((int)Area_Bottom.position.y, (int)Area_Top.position.y);

            return new Vector3(pos_x, pos_y, 0);
        }

        int Make_Devil_Level(int rate)
        {
            int level = 0;

            // DEVIL_LEVEL_RATE holds cumulative thresholds. If the rates were 60, 90, 100, a roll
            // of 75 passes 60, fits under 90 at index 1 and gives level 2. A roll above every
            // entry leaves level 0.
            for (int i = 0; i < GamePlaydatas.DEVIL_LEVEL_RATE.Length; i++)
            {
                if (rate <= GamePlaydatas.DEVIL_LEVEL_RATE[i])
                {
                    level = i + 1;
                    break;
                }
            }

            return level;
        }

        #region CHECK
        bool Check_Timer_Start_Bool()
        {
            return GamePlay_Manager.GamePlay_State != GAMEPLAY_STATE.END && GamePlaydatas.CURRENT_DEVIL_COUNT < GamePlaydatas.MAX_DEVIL_COUNT && Timer_State == TIMER_STATE.STOP;
        }

        bool Check_Timer_Bool()
        {
            // Same as Check_Timer_Start_Bool without the timer-state condition.
            return GamePlay_Manager.GamePlay_State != GAMEPLAY_STATE.END && GamePlaydatas.CURRENT_DEVIL_COUNT < GamePlaydatas.MAX_DEVIL_COUNT;
        }
        #endregion

    }
}
