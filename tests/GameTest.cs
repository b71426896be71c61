using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MergeAndRun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from the engine stand-in's reset and a fresh Title boot, which ends in Intro.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        EngineHost.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Title");
        EngineHost.Run(0.1f);
    }

    /// <summary>Loads the scene and runs until its Starts have run.</summary>
    protected static void Load(Scene_Manager.SceneType scene)
    {
        MergeAndRun_Manager.Scene_Manager.LoadScene(scene);
        EngineHost.Run(0.05f);
    }

    protected static List<Merge_Devil> Devils()
    {
        return Scenes.Devils();
    }

    protected static Vector3 Place(Merge_Devil devil, float x, float y)
    {
        devil.transform.position = new Vector3(x, y, 0);
        return devil.transform.position;
    }

    protected static void Drag(Vector3 from, Vector3 to)
    {
        EventSystem.current.Drag(from, to);
    }

    protected static int Played(string sound)
    {
        return AudioController.History.Count(played => played == sound);
    }

    protected static string CountText()
    {
        return GameObject.Find("DevilCount_Text").GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }
}
