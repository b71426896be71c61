using System.Collections.Generic;
using UnityEngine;

namespace MergeAndRun
{
    /// <summary>
    /// The game's texts by id, in Korean and English.
    /// </summary>
    public static class MWLocalize
    {
        static readonly Dictionary<string, string[]> texts = new Dictionary<string, string[]>()
        {
            // id, Korean, English
            { "lobby_play", new[] { "게임 시작", "Play" } },
            { "tutorial_merge", new[] { "같은 레벨의 데블을 끌어서 합치세요", "Drag a devil onto one of the same level to merge them" } },
            { "gdpr_consent", new[] { "개인정보 수집에 동의해 주세요", "Please agree to the collection of your data" } },
        };

        public static string GetCountry()
        {
            if (Application.systemLanguage == SystemLanguage.Korean)
                return "ko";
            return "en";
        }

        public static string GetData(string id)
        {
            return texts[id][GetCountry().Equals("ko") ? 0 : 1];
        }
    }
}
