// Stand-in for NGUI's UIPanel: depth and clipping kept as plain state (no drawing).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    public Vector2 clipOffset;
    public Vector4 baseClipRegion;
}
