using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs coroutines for classes that are not MonoBehaviours; a new coroutine of a type replaces the
/// one of that type still running.
/// </summary>
public class CoroutineManager : Singleton<CoroutineManager>
{
    private Dictionary<CoroutineManagerType, Coroutine> m_dicCoroutines = new Dictionary<CoroutineManagerType, Coroutine>();

    public static void CreateCoroutine(CoroutineManagerType type, IEnumerator routine)
    {
        CoroutineManager manager = Instance;
        Coroutine old;
        if (manager.m_dicCoroutines.TryGetValue(type, out old) && old != null)
        {
            manager.StopCoroutine(old);
        }
        manager.m_dicCoroutines[type] = manager.StartCoroutine(routine);
    }
}
