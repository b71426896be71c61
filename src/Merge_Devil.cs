/*
 * A draggable merge devil that stores its level, binds itself as its own drag target on Init, and
 * plays a Scare trigger on its Animator.
 */
using UnityEngine;
namespace MergeAndRun
{
    public class Merge_Devil : Merge
    {
        [SerializeField] int devil_level;
        public int devilLevel { get { return devil_level; } set { devil_level = value; } }

        [SerializeField] Animator devil_Anim;
        void Start()
        {

        }

        public void Scare_Anim()
        {
            devil_Anim.ResetTrigger("Scare");
            devil_Anim.SetTrigger("Scare");
        }


        public void Init(int level)
        {
            devilLevel = level;
            this.devil_Transform(this);
        }
    }
}
