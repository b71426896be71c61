// The start: plays the engine's part. Loads the Title scene on fresh prefs, runs the clock through
// the intro into the tutorial, then plays the merge board with the pointer and a reward video.
using System;
using System.Collections.Generic;
using System.Linq;
using MergeAndRun;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static int soundsShown;
    static int eventsShown;

    public static int Main()
    {
        EngineHost.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Title");
        EngineHost.Run(0.5f);
        Show("Boot and intro");

        GameObject.Find("Intro_Anim").GetComponent<Intro_Anim_Complete>().Intro_Anim_Complete_();
        EngineHost.Run(0.1f);
        Show("Intro animation ended");
        Console.WriteLine("  label: " + GameObject.Find("Label").GetComponent<Text>().text);

        MergeAndRun_Manager.Scene_Manager.LoadScene(Scene_Manager.SceneType.GamePlay);
        EngineHost.Run(8.6f);
        Show("GamePlay after 8.6 s");

        List<Merge_Devil> levelOne = Scenes.Devils().Where(devil => devil.devilLevel == 1).ToList();
        Vector3 drop = TouchPoint(levelOne[1]);
        Drag(TouchPoint(levelOne[0]), drop);
        Show("Dragged a level-1 creature onto another at " + drop);

        Merge_Devil sent = Scenes.Devils().First(devil => devil.devilLevel == GamePlay_Manager.Battle_Manager.Devil_Level);
        Drag(TouchPoint(sent), new Vector3(0, 400, 0));
        Show("Dragged a level-" + sent.devilLevel + " creature into the battle area");

        Merge_Devil dropped = Scenes.Devils().First();
        Vector3 start = TouchPoint(dropped);
        Drag(start, new Vector3(start.x, -600, 0));
        Show("Dropped a creature below the merge area: back at " + dropped.transform.position);

        GamePlay_Manager.GamePlay_State = GAMEPLAY_STATE.END;
        MergeAndRun_Manager.AdsManager._rewardType = RewardType.Revival;
        MergeAndRun_Manager.AdsManager.PlayRewardVideo();
        MergeAndRun_Manager.AdsManager.HandleShowResult("0");
        EngineHost.Run(1.1f);
        Show("Game ended, revival video watched, 1.1 s later");
        return 0;
    }

    /// <summary>A point of the creature that no other creature draws over, as a player would touch it.</summary>
    static Vector3 TouchPoint(Merge_Devil devil)
    {
        int[] offsets = { 0, 10, -10, 20, -20 };
        foreach (int dy in offsets)
        {
            foreach (int dx in offsets)
            {
                Vector3 point = devil.transform.position + new Vector3(dx, dy, 0);
                List<RaycastResult> hits = new List<RaycastResult>();
                EventSystem.current.RaycastAll(new PointerEventData(EventSystem.current) { position = point }, hits);
                if (hits.Select(hit => hit.gameObject.transform.GetComponentInParent<Merge_Devil>()).First(found => found != null) == devil)
                    return point;
            }
        }
        return devil.transform.position;
    }

    static void Drag(Vector3 from, Vector3 to)
    {
        EventSystem.current.Drag(from, to);
        EngineHost.Run(0.3f);
    }

    static void Show(string step)
    {
        Console.WriteLine();
        Console.WriteLine("== " + step + " (t = " + EngineHost.time.ToString("F2") + " s)");
        Console.WriteLine("  scene: " + MergeAndRun_Manager.Scene_Manager.Current_SceneType);
        if (MergeAndRun_Manager.Scene_Manager.Current_SceneType == Scene_Manager.SceneType.GamePlay)
        {
            Console.WriteLine("  creatures: " + string.Join(", ", Scenes.Devils().Select(devil => "lv" + devil.devilLevel + " " + devil.transform.position)));
            Console.WriteLine("  count text: " + GameObject.Find("DevilCount_Text").GetComponent<Text>().text);
            Console.WriteLine("  battle level: " + GamePlay_Manager.Battle_Manager.Devil_Level);
        }
        Console.WriteLine("  sounds: " + string.Join(", ", AudioController.History.Skip(soundsShown)));
        Console.WriteLine("  analytics: " + string.Join(", ", AnalyticsEvent.Sent.Skip(eventsShown).Select(sent => sent.Key)));
        soundsShown = AudioController.History.Count;
        eventsShown = AnalyticsEvent.Sent.Count;
    }
}
