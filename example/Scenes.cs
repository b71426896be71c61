// What the game's scenes and prefabs hold (scenes are not written: this plays their part), registered
// by name with the engine stand-in. Serialized fields are set as the engine's loader would, before
// the objects wake; the rest the scripts find by name.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MergeAndRun;
using PathologicalGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        EngineHost.RegisterScene("Title", Title);
        EngineHost.RegisterScene("Intro", Intro);
        EngineHost.RegisterScene("Lobby", () => Label("lobby_play"));
        EngineHost.RegisterScene("Tutorial", () => Label("tutorial_merge"));
        EngineHost.RegisterScene("GDPR", () => Label("gdpr_consent"));
        EngineHost.RegisterScene("GamePlay", GamePlay);
    }

    /// <summary>The creatures on the merge board, in drawing order.</summary>
    public static List<Merge_Devil> Devils()
    {
        Transform set = GamePlay_Manager.Merge_Manager.Devil_Set_Transform;
        return Enumerable.Range(0, set.childCount).Select(i => set.GetChild(i).GetComponent<Merge_Devil>()).ToList();
    }

    /// <summary>Sets a serialized field, private or not, as the engine's loader does.</summary>
    public static void Serialize(object component, string field, object value)
    {
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
    }

    static void Title()
    {
        MergeAndRun_Manager manager = new GameObject("MergeAndRun_Manager").AddComponent<MergeAndRun_Manager>();
        Serialize(manager, "us_Font", new Font("US_Font"));
        Serialize(manager, "ko_Font", new Font("KO_Font"));
        new GameObject("Scene_Manager", typeof(Scene_Manager), typeof(DontDestroy_Set));
        new GameObject("AdsMgr", typeof(AdsManager), typeof(DontDestroy_Set));
        new GameObject("Audio_Manager", typeof(Audio_Manager), typeof(DontDestroy_Set));
        new GameObject("MWPlatformService", typeof(MWPlatformService), typeof(DontDestroy_Set));
        new GameObject("IRVManager", typeof(IRVManager), typeof(DontDestroy_Set));
        new GameObject("Protocol_Set", typeof(Protocol_Set), typeof(DontDestroy_Set));
    }

    static void Intro()
    {
        new GameObject("Intro_Manager", typeof(Intro_Manager));
        new GameObject("Intro_Anim", typeof(Intro_Anim_Complete));
    }

    static void Label(string id)
    {
        GameObject label = new GameObject("Label", typeof(RectTransform), typeof(Text));
        Serialize(label.AddComponent<MWLocalize_Text>(), "_id", id);
    }

    // Screen points are world points. The merge area spans x -300.5..300.5 and y -500.5..100.5;
    // the battle area starts above y 300.
    static void GamePlay()
    {
        new GameObject("Main Camera", typeof(Camera));
        new GameObject("EventSystem", typeof(EventSystem));
        Marker("Merge_Area_Left", -300.5f, 0);
        Marker("Merge_Area_Right", 300.5f, 0);
        Marker("Merge_Area_Bottom", 0, -500.5f);
        Marker("Merge_Area_Top", 0, 100.5f);
        Marker("Battle_Area_Bottom", 0, 300);
        Marker("Devil_Set", 0, 0);
        Marker("Merge_Effect_Set", 0, 0);
        Marker("Effect_Set", 0, 0);
        Marker("Devil_Gauge", 0, 600).localScale = new Vector3(0, 1, 1);
        new GameObject("DevilCount_Text", typeof(RectTransform), typeof(Text));
        new GameObject("Merge_Manager", typeof(Merge_Manager));
        new GameObject("Battle_Manager", typeof(Battle_Manager));
        new GameObject("GamePlay_UIManager", typeof(GamePlay_UIManager));
        new GameObject("GameOver_Manager", typeof(GameOver_Manager));
        new GameObject("GamePlay_Manager", typeof(GamePlay_Manager));

        SpawnPool pool = new GameObject("PoolManager").AddComponent<SpawnPool>();
        for (int level = 1; level <= GamePlaydatas.MAX_DEVIL_LEVEL; level++)
        {
            int devilLevel = level;
            pool.AddPrefab("Merge_Devil_lv" + level, () => Devil(devilLevel));
        }
        pool.AddPrefab("devil_spawn_anim", () => new GameObject("devil_spawn_anim", typeof(RectTransform)).transform);
        pool.AddPrefab("levelup", () => new GameObject("levelup", typeof(RectTransform)).transform);
    }

    static Transform Marker(string name, float x, float y)
    {
        Transform marker = new GameObject(name, typeof(RectTransform)).transform;
        marker.position = new Vector3(x, y, 0);
        return marker;
    }

    static Transform Devil(int level)
    {
        GameObject devil = new GameObject("Merge_Devil_lv" + level, typeof(RectTransform), typeof(Animator));
        ((RectTransform)devil.transform).sizeDelta = new Vector2(60, 60);
        Merge_Devil merge_Devil = devil.AddComponent<Merge_Devil>();
        Serialize(merge_Devil, "devil_level", level);
        Serialize(merge_Devil, "devil_Anim", devil.GetComponent<Animator>());
        RectTransform area = (RectTransform)new GameObject("Devil_Area", typeof(RectTransform)).transform;
        area.sizeDelta = new Vector2(90, 90);
        area.SetParent(devil.transform);
        return devil.transform;
    }
}
