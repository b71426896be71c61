using UnityEngine;
using UnityEngine.UI;

namespace MergeAndRun
{
    public class GamePlay_UIManager : MonoBehaviour
    {
        [SerializeField] Text DevilCount_Text;
        [SerializeField] RectTransform mEffect_Set;

        public Transform Effect_Set { get { return mEffect_Set; } }

        void Awake()
        {
            if (DevilCount_Text == null)
            {
                DevilCount_Text = GameObject.Find("DevilCount_Text").GetComponent<Text>();
            }
            if (mEffect_Set == null)
            {
                mEffect_Set = GameObject.Find("Effect_Set").GetComponent<RectTransform>();
            }
        }

        public void SetDevilCount()
        {
            DevilCount_Text.text = GamePlaydatas.CURRENT_DEVIL_COUNT + " / " + GamePlaydatas.MAX_DEVIL_COUNT;
        }
    }
}
