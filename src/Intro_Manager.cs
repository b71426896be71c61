/*
 * On start, plays the intro audio and stores the user date. Skip_Intro stops that audio and loads
 * the Lobby once the tutorial is cleared, otherwise the Tutorial scene.
 */
using UnityEngine;
using DG.Tweening;


namespace MergeAndRun
{
    public class Intro_Manager : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
            MergeAndRun_Manager.Audio_Manager.Intro_Play();
            GamePreference_Manager.SetUserDate();
        }

        public void Skip_Intro()
        {
            MergeAndRun_Manager.Audio_Manager.Intro_Stop();
            // Until the tutorial flag is cleared, the player is sent to the Tutorial scene instead
            // of the Lobby.
            if (GamePreference_Manager.GetIsTutorialClear() == true)
                MergeAndRun_Manager.Scene_Manager.LoadScene(Scene_Manager.SceneType.Lobby);
            else
                MergeAndRun_Manager.Scene_Manager.LoadScene(Scene_Manager.SceneType.Tutorial);
        }

    }
}
