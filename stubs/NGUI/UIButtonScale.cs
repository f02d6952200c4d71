// Stand-in for NGUI's UIButtonScale: the hover/pressed scales kept as state (no animation).
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
}
