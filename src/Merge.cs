/*
 * Drag handling for a merge devil in the UI. The devil follows the pointer inside the merge area.
 * On release it merges with another devil of equal level, feeds the battle side when its level
 * matches Battle_Manager.Devil_Level, or snaps back with a failure sound. Positions come from
 * converting Input.mousePosition through the gameplay camera, and the area bounds come from
 * Merge_Manager and Battle_Manager. The devil being moved is my_Devil, which devil_Transform binds
 * before any drop is handled.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

namespace MergeAndRun
{
    public class Merge : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        /// <summary>
        /// Pointer world position at drag start. A rejected drop returns the devil here, so it goes
        /// back to where it was grabbed.
        /// </summary>
        Vector3 StartPos;
        /// <summary>
        /// Devil moved and compared on drop. It is set by devil_Transform, and for a Merge_Devil it
        /// is the same object after Init.
        /// </summary>
        Merge_Devil my_Devil;

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (GamePlay_Manager.GamePlay_State != GAMEPLAY_STATE.END)
            {
                // Moving this object last among its siblings makes the UI draw it above the other
                // devils while it is dragged.
                this.transform.SetAsLastSibling();
                this.transform.position = GamePlay_Manager.GamePlay_Camera.ScreenToWorldPoint(Input.mousePosition);
                StartPos = this.transform.position;

            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (GamePlay_Manager.GamePlay_State != GAMEPLAY_STATE.END)
            {
                //LIMIT AREA
                if (GamePlay_Manager.GamePlay_Camera.ScreenToWorldPoint(Input.mousePosition).x > GamePlay_Manager.Merge_Manager.Area_Left_PosX)
                {
                    if (GamePlay_Manager.GamePlay_Camera.ScreenToWorldPoint(Input.mousePosition).x < GamePlay_Manager.Merge_Manager.Area_Right_PosX)
                    {
                        if (GamePlay_Manager.GamePlay_Camera.ScreenToWorldPoint(Input.mousePosition).y > GamePlay_Manager.Merge_Manager.Area_Bottom_PosY)
                        {
                            // Only the left, right and bottom bounds are checked, so the devil can
                            // be dragged above the merge area; outside those bounds it stays at
                            // its last valid position.
                            this.transform.position = GamePlay_Manager.GamePlay_Camera.ScreenToWorldPoint(Input.mousePosition);
                        }
                    }
                }
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (GamePlay_Manager.GamePlay_State != GAMEPLAY_STATE.END)
            {
                // A merge is only tried when the pointer is below the battle area's bottom edge
                // and inside the merge area's left, right and bottom bounds.
                if (GamePlay_Manager.GamePlay_Camera.ScreenToWorldPoint(Input.mousePosition).y < GamePlay_Manager.Battle_Manager.Area_Bottom_PosY)
                {
                    if (GamePlay_Manager.GamePlay_Camera.ScreenToWorldPoint(Input.mousePosition).x > GamePlay_Manager.Merge_Manager.Area_Left_PosX)
                    {
                        if (GamePlay_Manager.GamePlay_Camera.ScreenToWorldPoint(Input.mousePosition).x < GamePlay_Manager.Merge_Manager.Area_Right_PosX)
                        {
                            if (GamePlay_Manager.GamePlay_Camera.ScreenToWorldPoint(Input.mousePosition).y > GamePlay_Manager.Merge_Manager.Area_Bottom_PosY)
                            {
                                List<RaycastResult> raycastResults = new List<RaycastResult>();
                                // Collects every UI element under the pointer. A devil can be hit
                                // directly or through its child named Devil_Area, whose parent
                                // carries the Merge_Devil.
                                EventSystem.current.RaycastAll(eventData, raycastResults);

                                for (int i = 0; i < raycastResults.Count; i++)
                                {
                                    if (raycastResults[i].gameObject.GetComponent<Merge_Devil>() != null)
                                    {
                                        Merge_Devil _TargetDevil = raycastResults[i].gameObject.GetComponent<Merge_Devil>();

                                        // A merge needs a different devil of the same level whose
                                        // next level stays below MAX_DEVIL_LEVEL. If
                                        // MAX_DEVIL_LEVEL were 10, two level 8 devils merge into 9
                                        // but two level 9 devils do not.
                                        if (_TargetDevil != my_Devil && _TargetDevil.devilLevel == my_Devil.devilLevel && GamePlaydatas.MAX_DEVIL_LEVEL > _TargetDevil.devilLevel + 1)
                                        {
                                            MergeAndRun_Manager.Audio_Manager.Merge_Play();
                                            GamePlay_Manager.devil_Merge(_TargetDevil.GetComponent<RectTransform>(), my_Devil.GetComponent<RectTransform>(), _TargetDevil.devilLevel, transform.position);
                                            // Rechecked after the merge so the spawn timer can
                                            // restart if the count is now below the maximum.
                                            GamePlay_Manager.Merge_Manager.Check_Devil_Timer();
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (raycastResults[i].gameObject.name.Equals("Devil_Area"))
                                        {
                                            Merge_Devil _TargetDevil = raycastResults[i].gameObject.transform.parent.GetComponent<Merge_Devil>();
                                            if (_TargetDevil != my_Devil && _TargetDevil.devilLevel == my_Devil.devilLevel && GamePlaydatas.MAX_DEVIL_LEVEL > _TargetDevil.devilLevel + 1)
                                            {
                                                MergeAndRun_Manager.Audio_Manager.Merge_Play();
                                                GamePlay_Manager.devil_Merge(_TargetDevil.GetComponent<RectTransform>(), my_Devil.GetComponent<RectTransform>(), _TargetDevil.devilLevel, transform.position);
                                                GamePlay_Manager.Merge_Manager.Check_Devil_Timer();
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Returns whether or not a match was found, so a drop inside the
                                // merge area with no valid partner leaves the devil where it was
                                // released.
                                return;
                            }
                        }
                    }
                }

                if (GamePlay_Manager.GamePlay_State != GAMEPLAY_STATE.END)
                {
                    // Feeding the battle side needs the level to equal Battle_Manager.Devil_Level
                    // and stay below MAX_DEVIL_LEVEL, and the pointer to be above the battle
                    // area's bottom edge.
                    if (my_Devil.devilLevel == GamePlay_Manager.Battle_Manager.Devil_Level && GamePlaydatas.MAX_DEVIL_LEVEL > my_Devil.devilLevel)
                    {
                        if (GamePlay_Manager.GamePlay_Camera.ScreenToWorldPoint(Input.mousePosition).y > GamePlay_Manager.Battle_Manager.Area_Bottom_PosY)
                        {
                            GameUtils.DespawnPrefab(my_Devil.transform);
                            GamePlay_Manager.Battle_Manager.Devil_Merge();
                            // The count is lowered here because the despawned devil is not
                            // replaced on the merge side.
                            GamePlaydatas.CURRENT_DEVIL_COUNT -= 1;
                            GamePlay_Manager.Merge_Manager.Check_Devil_Timer();
                            GamePlay_Manager.GamePlay_UIManager.SetDevilCount();
                            return;
                        }
                    }
                    MergeAndRun_Manager.Audio_Manager.MergeFail_Play();
                    // Any other drop plays the failure sound and returns the devil to StartPos.
                    my_Devil.transform.position = StartPos;
                }
            }
            else
            {
                MergeAndRun_Manager.Audio_Manager.MergeFail_Play();
                my_Devil.transform.position = StartPos;
            }
        }

        public void devil_Transform(Merge_Devil devil)
        {
            // Binds the devil this handler moves and whose level it compares; Merge_Devil.Init
            // passes itself.
            my_Devil = devil;
        }
    }
}
