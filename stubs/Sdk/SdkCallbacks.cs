// Helper of the SDK stand-ins (IronSource, TGSDK): a hidden object that delivers their callbacks on the next
// frame, the way the real SDKs call back into Unity after the native ad has been shown.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class SdkCallbacks : MonoBehaviour
{
    private static SdkCallbacks s_host;
    private readonly List<Action> m_pending = new List<Action>();

    public static void NextFrame(Action callback)
    {
        if (s_host == null)
        {
            GameObject go = new GameObject("SdkCallbacks");
            UnityEngine.Object.DontDestroyOnLoad(go);
            s_host = go.AddComponent<SdkCallbacks>();
        }
        s_host.m_pending.Add(callback);
    }

    private void Update()
    {
        if (m_pending.Count == 0)
            return;
        Action[] due = m_pending.ToArray();
        m_pending.Clear();
        foreach (Action callback in due)
            callback();
    }
}
