/*
 * Localizes a UI Text on the same GameObject. Awake takes the Text component, and Start picks
 * KO_Font when MWLocalize.GetCountry() is "ko" and US_Font for any other value, then sets the
 * string for _id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MergeAndRun
{
    public class MWLocalize_Text : MonoBehaviour
    {
        [SerializeField] private Text _text;
        [SerializeField] private string _id;

        // Use this for initialization
        void Awake()
        {
            // Replaces any Text assigned in the inspector with the one on this GameObject.
            _text = transform.GetComponent<Text>();
        }

        // Use this for initialization
        void Start()
        {
            if (MWLocalize.GetCountry().Equals("ko"))
            {
                // The fonts come through MergeAndRun_Manager's static instance, so that manager's
                // Awake must already have run.
                _text.font = MergeAndRun_Manager.KO_Font;
            }
            else
            {
                _text.font = MergeAndRun_Manager.US_Font;
            }

            _text.text = MWLocalize.GetData(_id);
        }
    }
}
