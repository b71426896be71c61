/*
 * Holds the game's tuning values and runtime flags as public static fields: sound switches, ad
 * counters, booster prices and effects, continue settings, and per-step tables for devils, angels,
 * distance records, wave warnings, meter timing and coin rewards. Most tables hold 50 entries, and
 * the existing comments describe several of them as indexed by CURRENT_DEVIL_COUNT-1. The spawn
 * times in DEVIL_SPAWN_TIME_Arr never increase, going from 4.0 at index 0 down to 1.50 from index
 * 27 on. Nothing here saves a value; GamePreference_Manager writes the two sound flags whenever it
 * reads or stores those preferences.
 */
using UnityEngine;

namespace MergeAndRun
{
    /// <summary>
    /// Every member is static, so values are shared by all scenes and reset only when the process
    /// restarts. The readonly fields are fixed, and any code can overwrite the rest at run time.
    /// </summary>
    public class GamePlaydatas
    {

        /// <summary>
        /// This is a separate field from BuildSet.IS_LOG, and setting one does not change the
        /// other.
        /// </summary>
        public static bool IS_LOG = false;

        //배경음악
        public static bool IS_MUSIC_SOUND = false;
        //이펙트 사운드
        public static bool IS_EFFECT_SOUND = false;
        
        
        //전면광고를  몇번마다 보여줄 것인지.
        public static int Interstitial_Count = 0;
        //몇판마다 한번씩 전면광고를 보여줄 것인가?
        public static int Interstitial_ViewCount = 2;

        //리워드 비디오로 보여주는가? - 2배로 보너스코인 받기.
        public static bool isRewardVideo_Bonus = false;


        //압박의 시작 상태
        public static int DISTANCE_VALANCE_Idx = 0;
        //압박의 증감값
        public static readonly int DEVIL_VALANCE_Idx = 2;
        /// <summary>
        /// Being readonly, this stays at 3 for the whole run. In this group only
        /// DISTANCE_VALANCE_Idx can change.
        /// </summary>
        public static readonly int ANGEL_VALANCE_Idx = 3;
        /// <summary>
        /// A value of 1 is also the lowest level that Audio_Manager.Devil_Spawn_Level_Check has a
        /// voice clip for.
        /// </summary>
        public static readonly int DEVIL_START_LEVEL = 1;

        ///////////// 첫 패킷 보냈는가? ///////////////
        public static bool isFirstProtocol_Send = false;

        ///////////// 부스터 가격 //////////////
        public static int Booster1_Price = 700;
        /// <summary>
        /// The prices are plain mutable ints and are not saved. When a price is charged through
        /// GameUtils.UseUserCoin, a balance below it fails and deducts nothing: for example, 400
        /// coins against 500 leaves the balance at 400.
        /// </summary>
        public static int Booster2_Price = 500;
        public static int Booster3_Price = 600;
        public static int Booster4_Price = 300;

        ///////////// 부스터 사용여부 ///////////////
        public static bool isBooster_1 = false; // 상점에 부스터가 있는가?
        /// <summary>
        /// These flags start false like isBooster_1, and each one is independent of the others.
        /// </summary>
        public static bool isBooster_2 = false; 
        public static bool isBooster_3 = false; 
        public static bool isBooster_4 = false; 

        ///////////// 현재 부스터 사용중인가? ///////////////
        public static bool isUsingBooster_1 = false; // 부스터 사용중인가?
        /// <summary>
        /// Only boosters 1 and 2 have an in-use flag, and only they have a duration field below.
        /// </summary>
        public static bool isUsingBooster_2 = false;

        ///////////// 부스터 능력 수치조절 //////////////
        public static float Booster_1_Time = 10.0f;
        /// <summary>
        /// This has the same 10.0 value as Booster_1_Time, but the two are independent fields.
        /// </summary>
        public static float Booster_2_Time = 10.0f;
        /// <summary>
        /// Nothing here keeps Booster_3_MinCount at or below Booster_3_MaxCount; both are plain
        /// mutable ints, currently 2 and 5.
        /// </summary>
        public static int Booster_3_MaxCount = 5;
        public static int Booster_3_MinCount = 2;
        /// <summary>
        /// A plain mutable int, separate from the four weights in Booster_4_LevelUp_Rate.
        /// </summary>
        public static int Booster_4_MaxLevelUp = 3;

        /// <summary>
        /// The weights 20, 70, 5 and 5 add up to 100, as the comment requires. Changing one of them
        /// needs an equal and opposite change elsewhere to keep that total.
        /// </summary>
        public static int[] Booster_4_LevelUp_Rate = new int[4] { 20, 70, 5, 5  }; // 1~4// 확률 % 합은 100

		///////////// 연장시작 //////////////
		public static bool isContinue = false; // 연장시작인가?

		/// <summary>
		/// A mutable count of 5, held separately from CURRENT_DEVIL_COUNT and MAX_DEVIL_COUNT.
		/// </summary>
		public static int ContinueSpawnDevilCount = 5;

        //DEVIL_SPAWN_TIME_Arr[CURRENT_DEVIL_COUNT-1] 값으로 미친놈 상태값이 셋팅. 20%추가 삭감
        public static float[] DEVIL_SPAWN_TIME_Arr = new float[50] 
        {
            4.0f, 
                    3.0f, 3.0f, 2.75f, 2.75f, 2.50f, 
                    2.50f, 2.50f, 2.50f, 2.25f, 2.25f, 
                    2.0f, 2.0f, 2.0f, 2.0f, 2.0f, 
                    2.0f, 2.0f, 2.0f, 1.75f, 1.75f,
                    1.75f, 1.75f, 1.75f, 1.75f, 1.75f,
                    1.75f, 1.50f, 1.50f, 1.50f, 1.50f,
                    1.50f, 1.50f, 1.50f, 1.50f, 1.50f,
                    1.50f, 1.50f, 1.50f, 1.50f, 1.50f,
                    1.50f, 1.50f, 1.50f, 1.50f, 1.50f,
                    1.50f, 1.50f, 1.50f, 1.50f,
        }; 

        /// <summary>
        /// Ten entries rising from 1 at index 0 to 60 at index 9, which matches MAX_DEVIL_LEVEL.
        /// Any index outside 0 to 9 throws IndexOutOfRangeException.
        /// </summary>
        public static int[] DEVIL_HP_Arr = new int[10]         { 1, 2, 4, 6, 10, 16, 24, 32, 40, 60, }; 

        /// <summary>
        /// A cap of 10, while the tables described as indexed by CURRENT_DEVIL_COUNT-1 hold 50
        /// entries.
        /// </summary>
        public static int MAX_DEVIL_COUNT = 10;

        /// <summary>
        /// This equals the length of DEVIL_HP_Arr and DEVIL_LEVEL_RATE and the highest case in
        /// Devil_Spawn_Level_Check.
        /// </summary>
        public static int MAX_DEVIL_LEVEL = 10;
        
        /// <summary>
        /// This starts at 0, and a lookup at CURRENT_DEVIL_COUNT-1 would then use index -1 and
        /// throw. With a count of 1 the index is 0, which gives a spawn time of 4.0 and an angel
        /// respawn time of 8.0.
        /// </summary>
        public static int CURRENT_DEVIL_COUNT = 0;

        /// <summary>
        /// Stored as an int, so only whole numbers fit.
        /// </summary>
        public static int ANGEL_MOVE_TIME = 3; // 천사로 인해서 미친놈 감속 지속시간. 3초


        // ANGEL_RESPAWN_TIME_Arr[CURRENT_DEVIL_COUNT-1]값으로 천사 힘 감속 시간. 
        public static float[] ANGEL_RESPAWN_TIME_Arr = new float[50] 
        {
                    8.0f,
                    2.0f, 4.5f, 0.8f, 4.0f, 0.5f,
                    4.0f, 0.7f, 4.0f, 0.7f, 4.0f,
                    0.7f, 4.0f, 0.4f, 4.0f, 0.5f,
                    3.5f, 0.8f, 3.5f, 0.6f, 3.5f,
                    0.6f, 3.5f, 1.0f, 3.5f, 0.7f,
                    3.5f, 0.8f, 3.5f, 0.7f, 3.5f,
                    1.0f, 3.0f, 0.7f, 3.0f, 0.6f,
                    3.0f, 0.5f, 3.0f, 0.7f, 3.0f,
                    0.5f, 3.0f, 0.3f, 3.0f, 0.4f,
                    3.0f, 0.6f, 3.0f, 0.5f,
        };



        // 천사의 최초 HP. 
        public static int[] ANGEL_HP_Arr = new int[3] { 1, 2, 4, };      // Arr [CURRENT_DEVIL_COUNT-1]에 따라서 HP값 셋팅.


        //DEVIL RATE LEVEL UP  확률은 100% 베이스 입니다.
        public static int[] DEVIL_LEVEL_RATE = new int[10]
        {
            80, 94, 96, 98, 100, 101, 97, 98, 99, 100,
        }; 

        //Angel RATE 
        public static int[] ANGEL_HP_1_RATE_Arr = new int[50] 
        {        
            100, 
            100, 
            90, 
            90,  
            80, 
            90,  
            70, 
            80, 
            60, 
            80, 
            60, 
            70, 
            50, 
            70, 
            50, 
            60, 
            40, 
            50, 
            40, 
            40, 
            30, 
            40, 
            30, 
            40, 
            30, 
            30, 
            30, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            20, 
            10, 
        }; 

        /// <summary>
        /// This table runs parallel to ANGEL_HP_1_RATE_Arr and ANGEL_HP_3_RATE_Arr with 50 entries
        /// each. At index 0 the three give 100, 0 and 0, and at index 2 they give 90, 10 and 0.
        /// </summary>
        public static int[] ANGEL_HP_2_RATE_Arr = new int[50] 
        {
            0, 
            0, 
            10, 
            10,  
            15, 
            10,  
            25, 
            15, 
            30, 
            15, 
            30, 
            10, 
            35, 
            20, 
            35, 
            35, 
            40, 
            35, 
            40, 
            40, 
            40, 
            40, 
            40, 
            30, 
            30, 
            50, 
            30, 
            60, 
            50, 
            50, 
            50, 
            50, 
            45, 
            40, 
            30, 
            40, 
            30, 
            35,
            20, 
            30, 
            50, 
            60, 
            45, 
            50, 
            30,
            55, 
            35, 
            40,
            20,
            50,   
        };

        /// <summary>
        /// The first four entries are 0, and the first nonzero value, 5, appears at index 4.
        /// </summary>
        public static int[] ANGEL_HP_3_RATE_Arr = new int[50] 
        {
            0, 
            0, 
            0, 
            0,
            5, 
            0,
            5, 
            5, 
            10, 
            10, 
            10, 
            20, 
            15, 
            10, 
            15, 
            15, 
            20, 
            15, 
            20, 
            20, 
            30, 
            20, 
            30, 
            30, 
            40, 
            20, 
            40, 
            20, 
            30, 
            30, 
            30, 
            30, 
            35, 
            40, 
            50, 
            40, 
            50, 
            45, 
            60, 
            50, 
            30, 
            20, 
            35, 
            30, 
            50, 
            45, 
            45, 
            40, 
            60, 
            40,       
        };

        /// <summary>
        /// The speeds are ints, so only whole values fit. BG_MOVE_SPEED_1 and BG_MOVE_SPEED_3 are
        /// currently equal at 3.
        /// </summary>
        public static int BG_MOVE_SPEED_1 = 3; // 기본 스피드
        /// <summary>
        /// At 1, this is the lowest of the three speeds.
        /// </summary>
        public static int BG_MOVE_SPEED_2 = 1; // 컨티뉴시 천천히.
        public static int BG_MOVE_SPEED_3 = 3; // 컨티뉴시 빨리

        //광고 카운팅을 위해서 횟수를 체크.
        public static int Continue_Record = 0; // 광고이후 위치 / 곱하기 5가 이어가는 동력으로 사용함. 광고전 - 현재.

        /// <summary>
        /// Values rise strictly from 8 at index 0 to 3600 at index 49. The three tables below share
        /// this 50-entry length. WAVE_WARNING_Arr is 1 and Reward_Meter_Coin_Arr is 0 at every odd
        /// index, so as the tables stand no index both warns and pays coins. Record_Meter_Time_Arr
        /// never increases as it goes from 1.00 down to 0.10.
        /// </summary>
        public static int[] RECORD_DISTANCE_Arr = new int[50]  {  8, 14, 20, 26, 45,55,  80, 100,130, 170,
                                                           210,  240, 270, 300, 320,380, 410, 450,495, 550,
                                                           580, 650, 690, 740, 770, 840, 870, 940, 1000, 1150,
                                                           1220, 1350, 1450, 1600, 1680, 1850, 1920, 2100, 2300, 2600,
                                                           2700, 2800, 2880, 3000, 3060, 3150, 3250, 3320, 3400, 3600,
        }; // 천사-악마 거리 체크.

        // 웨이브 경고가 발생하는 웨이브 체크용.
        public static int[] WAVE_WARNING_Arr = new int[50]  { 
                                                            0, 1, 0, 1, 0, 1, 0, 1, 0, 1,
                                                            0, 1, 0, 1, 0, 1, 0, 1, 0, 1,
                                                            0, 1, 0, 1, 0, 1, 0, 1, 0, 1,
                                                            0, 1, 0, 1, 0, 1, 0, 1, 0, 1,
                                                            0, 1, 0, 1, 0, 1, 0, 1, 0, 1,
        }; // 거리당 시간 체크 1.

        //레코드미터 시간설정
        public static float[] Record_Meter_Time_Arr = new float[50]   {  
                                                                1.00f, 1.00f, 0.75f, 0.75f, 0.50f, 0.50f, 0.25f, 0.25f, 0.25f,0.25f,
                                                                0.25f, 0.25f, 0.25f, 0.25f, 0.25f, 0.20f, 0.20f, 0.20f, 0.20f,0.20f,
                                                                0.20f, 0.20f, 0.20f, 0.20f, 0.20f, 0.20f, 0.20f, 0.10f, 0.10f,0.10f,
                                                                0.10f, 0.10f, 0.10f, 0.10f, 0.10f, 0.10f, 0.10f, 0.10f, 0.10f,0.10f,
                                                                0.10f, 0.10f, 0.10f, 0.10f, 0.10f, 0.10f, 0.10f, 0.10f, 0.10f,0.10f,
        }; // 거리당 시간 체크 2.

        //보상코인
        public static int[] Reward_Meter_Coin_Arr = new int[50]  {   
                                                             0, 0, 5, 0, 10, 0, 10, 0, 15, 0,
                                                             15, 0, 20, 0, 20, 0, 30, 0, 15, 0,
                                                             15, 0, 20, 0, 15, 0, 20, 0, 20, 0,
                                                             25, 0, 25, 0, 30, 0, 30, 0, 30, 0,
                                                             30, 0, 30, 0, 35, 0, 30, 0, 30, 0,
        }; // 거리별 보상제공.


    }
}
