using UnityEngine;

namespace MergeAndRun
{
    /// <summary>
    /// The battle creature: a creature of its level dropped above the battle area's bottom joins it.
    /// </summary>
    public class Battle_Manager : MonoBehaviour
    {
        [SerializeField] RectTransform Area_Bottom;
        [SerializeField] int devil_Level;

        public float Area_Bottom_PosY { get { return Area_Bottom.position.y; } }
        public int Devil_Level { get { return devil_Level; } }

        void Awake()
        {
            if (Area_Bottom == null)
            {
                Area_Bottom = GameObject.Find("Battle_Area_Bottom").GetComponent<RectTransform>();
            }
            devil_Level = GamePlaydatas.DEVIL_START_LEVEL;
        }

        public void Devil_Merge()
        {
            devil_Level += 1;
            MergeAndRun_Manager.Audio_Manager.LevelUp_Play();
        }
    }
}
