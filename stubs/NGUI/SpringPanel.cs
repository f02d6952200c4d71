// Stand-in for NGUI's SpringPanel: Begin moves the panel to the target at once, shifting its clip offset to match.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();

        Transform t = go.transform;
        Vector3 offset = pos - t.localPosition;
        t.localPosition = pos;
        UIPanel panel = go.GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset = new Vector2(panel.clipOffset.x - offset.x, panel.clipOffset.y - offset.y);
        return sp;
    }
}
