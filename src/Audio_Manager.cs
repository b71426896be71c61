/*
 * Plays the game's music and sound effects through AudioController by fixed string IDs, and each
 * call is gated by one of two flags. Start calls Force_Start, which loads the saved music and
 * effect settings through GamePreference_Manager and copies them into isMusic and isEffect. The
 * flags are read on every call, so a changed preference only takes effect after Force_Start runs
 * again. BGM and intro playback check isMusic and skip a clip that is already playing, while each
 * effect method checks only isEffect. Devil_Spawn_Level_Check sends a level from 1 to 10 to the
 * matching voice clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Security.Cryptography;
using UnityEngine.UI;

namespace MergeAndRun
{
    public class Audio_Manager : MonoBehaviour
    {
        /// <summary>
        /// The inspector value only matters until Start, because Force_Start replaces it with the
        /// saved music preference.
        /// </summary>
        public bool isMusic = true;
        /// <summary>
        /// Force_Start likewise replaces this inspector value with the saved effect preference.
        /// </summary>
        public bool isEffect = true;
        private void Start()
        {
            Force_Start();
        }

        /// <summary>
        /// Call this again after changing a sound preference; otherwise the component keeps the
        /// values it read at start.
        /// </summary>
        public void Force_Start()
        {
            // Each getter returns true when no key has been saved yet, and it also writes the
            // value into GamePlaydatas itself.
            GamePlaydatas.IS_EFFECT_SOUND = GamePreference_Manager.GetIsEffectSound();
            GamePlaydatas.IS_MUSIC_SOUND = GamePreference_Manager.GetIsMusicSound();

            isEffect = GamePlaydatas.IS_EFFECT_SOUND;
            isMusic = GamePlaydatas.IS_MUSIC_SOUND;
        }

        public void BGM_Play()
        {
            // With isMusic false nothing new plays, but a track that is already running keeps
            // going until BGM_Stop is called.
            if (isMusic == true)
            {
                // Keeps a repeated call from restarting the track from the beginning.
                if (AudioController.IsPlaying("BGM") == false)
                {
                    AudioController.Play("BGM");
                }
            }
        }
        public void BGM_Stop()
        {
              // This is not gated by isMusic, so it stops the track whatever the flag says.
              AudioController.Stop("BGM");
        }

		public void Intro_Play()
		{
			if (isMusic == true)
			{
			    // The check runs before the delay, so a second call within the 0.05 s window also
			    // passes it and schedules another Play.
			    if (AudioController.IsPlaying("intro") == false)
			    {
				    // The coroutine is started by name, so StopCoroutine("Delay_Intro") on this
				    // component can cancel it. It does not start if the GameObject is inactive.
				    StartCoroutine("Delay_Intro");
			    }
			}
		}

		IEnumerator Delay_Intro()
        {
			// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the intro waits until
			// time resumes.
			yield return new WaitForSeconds(0.05f);
			AudioController.Play("intro");
		}
		
		public void Intro_Stop()
		{
			// This does not cancel a pending Delay_Intro, so calling it during the 0.05 s wait
			// still lets the intro start afterward.
			AudioController.Stop("intro");
		}

		public void BestScore_Play()
		{
            // This and every effect method below play their one ID only when isEffect is true and
            // otherwise do nothing. Unlike BGM, none of them checks IsPlaying first.
            if (isEffect == true)
            {
                AudioController.Play("bestscore");
            }
        }
		public void BoosterClick_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("boosterclick");
            }
        }
		public void ButtonClick_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("buttonclick");
            }
        }
		public void Collision_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("collision");
            }
        }
		public void GameOver_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("gameover");
            }
        }
		public void GetCoin_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("getcoin");
            }
        }
		public void LevelUp_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("level_up");
            }
        }
		public void LevelDown_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("level_down");
            }
        }
		public void Merge_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("merge");
            }
        }
		public void MergeFail_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("mergefail");
            }
        }
		public void PopupOpen_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("popupopen");
            }
        }
		public void PopupClose_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("popupclose");
            }
        }
		public void UseCoin_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("usecoin");
            }
        }
		public void Warning_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("warning");
            }
        }

		public void Devil_Spawn()
		{
            if (isEffect == true)
            {
                AudioController.Play("devilspawn");
            }
        }

		public void AngelDie_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("angeldie");
            }
        }

		public void Booster_1_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("booster_1");
            }
        }
		public void Booster_2_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("booster_2");
            }
        }
		public void Booster_3_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("booster_3");
            }
        }
		public void Booster_4_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("booster_4");
            }
        }
		public void Devil_Revival_Play()
		{
            if (isEffect == true)
            {
                AudioController.Play("devilrevival");
            }
        }
		/// <summary>
		/// Devil_Level1 to Devil_Level10 play vox_01 to vox_10 in the same order.
		/// </summary>
		public void Devil_Level1()
		{
            if (isEffect == true)
            {
                AudioController.Play("vox_01");
            }
        }
		public void Devil_Level2()
		{
            if (isEffect == true)
            {
                AudioController.Play("vox_02");
            }
        }
		public void Devil_Level3()
		{
            if (isEffect == true)
            {
                AudioController.Play("vox_03");
            }
        }
		public void Devil_Level4()
		{
            if (isEffect == true)
            {
                AudioController.Play("vox_04");
            }
        }
		public void Devil_Level5()
		{
            if (isEffect == true)
            {
                AudioController.Play("vox_05");
            }
        }
		public void Devil_Level6()
		{
            if (isEffect == true)
            {
                AudioController.Play("vox_06");
            }
        }
		public void Devil_Level7()
		{
            if (isEffect == true)
            {
                AudioController.Play("vox_07");
            }
        }
		public void Devil_Level8()
		{
            if (isEffect == true)
            {
                AudioController.Play("vox_08");
            }
        }
		public void Devil_Level9()
		{
            if (isEffect == true)
            {
                AudioController.Play("vox_09");
            }
        }
		public void Devil_Level10()
		{
            if (isEffect == true)
            {
                AudioController.Play("vox_10");
            }
        }

		public void Devil_Spawn_Level_Check(int level)
		{
			// For example, level 3 calls Devil_Level3, which plays "vox_03" if effects are on. A
			// level of 0, a negative level or one above 10 matches no case and plays nothing.
			switch(level)
			{
				case 1:
				Devil_Level1();
				break;
				case 2:
				Devil_Level2();
				break;
				case 3:
				Devil_Level3();
				break;
				case 4:
				Devil_Level4();
				break;
				case 5:
				Devil_Level5();
				break;
				case 6:
				Devil_Level6();
				break;
				case 7:
				Devil_Level7();
				break;
				case 8:
				Devil_Level8();
				break;
				case 9:
				Devil_Level9();
				break;
				case 10:
				Devil_Level10();
				break;


			}


		}


    }
}
