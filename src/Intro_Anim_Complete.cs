/*
 * Animation-event target that ends the intro by calling Skip_Intro on the object named
 * Intro_Manager.
 */
using UnityEngine;


namespace MergeAndRun
{
    public class Intro_Anim_Complete : MonoBehaviour
    {
        public void Intro_Anim_Complete_()
        {
            GameObject.Find("Intro_Manager").GetComponent<Intro_Manager>().Skip_Intro();
        }
    }
}
