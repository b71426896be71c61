// Stand-in for PoolManager (PathologicalGames), the pooling plug-in: a small working replacement.
// A SpawnPool registers under its object's name when it wakes; the host gives it its prefabs as
// named builders, as the scene would; despawned instances are kept inactive and reused.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        readonly Dictionary<string, Func<Transform>> prefabs = new Dictionary<string, Func<Transform>>();
        readonly Dictionary<Transform, string> instances = new Dictionary<Transform, string>();
        readonly HashSet<Transform> spawned = new HashSet<Transform>();

        void Awake()
        {
            PoolManager.Pools[name] = this;
        }

        /// <summary>For the host: the prefab of that name, as build makes it.</summary>
        public void AddPrefab(string prefabName, Func<Transform> build)
        {
            prefabs[prefabName] = build;
        }

        /// <summary>Reuses a despawned instance of the prefab, or builds one; active, under the pool.</summary>
        public Transform Spawn(string prefabName)
        {
            Transform instance = instances.Where(pair => pair.Value == prefabName && !spawned.Contains(pair.Key)).Select(pair => pair.Key).FirstOrDefault();
            if (instance == null)
            {
                EngineHost.Build(() => instance = prefabs[prefabName]());
                instances.Add(instance, prefabName);
            }
            instance.SetParent(transform);
            instance.gameObject.SetActive(true);
            spawned.Add(instance);
            return instance;
        }

        public bool IsSpawned(Transform instance)
        {
            return spawned.Contains(instance);
        }

        public void Despawn(Transform instance)
        {
            spawned.Remove(instance);
            instance.gameObject.SetActive(false);
        }
    }
}
