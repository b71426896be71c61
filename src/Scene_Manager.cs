/*
 * Loads scenes by enum value and keeps track of the current and previous scene. LoadScene copies
 * Current_Scene into Before_Scene, then sets Current_Scene and calls SceneManager.LoadScene with a
 * scene name spelled like the enum member, so each name must be in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace MergeAndRun
{
    public class Scene_Manager : MonoBehaviour
    {
        [SerializeField]
        SceneType Current_Scene = SceneType.Title;

        [SerializeField]
        SceneType Before_Scene = SceneType.Title;

        // Use this for initialization
        void Start()
        {

        }

        public void LoadScene(SceneType _scene)
        {
            // This runs before the switch, so a value outside the enum members still changes
            // Before_Scene while Current_Scene stays as it was. For example, going from Lobby to
            // GamePlay leaves Before_Scene as Lobby and Current_Scene as GamePlay.
            Before_Scene = Current_Scene;

            switch (_scene)
            {
                case SceneType.Title:
                    Current_Scene = SceneType.Title;
                    // A single-mode load replaces the scenes that are open. It completes on the
                    // next frame, so Current_Scene already names the new scene while the old
                    // scene's objects are still running.
                    SceneManager.LoadScene("Title");
                    break;

                case SceneType.Lobby:
                    Current_Scene = SceneType.Lobby;
                    SceneManager.LoadScene("Lobby");
                    break;

                case SceneType.GamePlay:
                    Current_Scene = SceneType.GamePlay;
                    SceneManager.LoadScene("GamePlay");
                    break;

                case SceneType.Intro:
                    Current_Scene = SceneType.Intro;
                    SceneManager.LoadScene("Intro");
                    break;

                case SceneType.Tutorial:
                    Current_Scene = SceneType.Tutorial;
                    SceneManager.LoadScene("Tutorial");
                    break;
                case SceneType.GDPR:
                    Current_Scene = SceneType.GDPR;
                    SceneManager.LoadScene("GDPR");
                    break;
            }
        }


        public SceneType Current_SceneType
        {
            get
            {
                return Current_Scene;
            }
        }

        public enum SceneType
        {
            Title,
            Lobby,
            GamePlay,
            Intro,
            Tutorial,
            GDPR
        }
    }
}
