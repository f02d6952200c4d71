// Stand-in for NGUI's UIScrollView: no dragging or scrolling; the calls are no-ops.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition() { }

    public void SetDragAmount(float x, float y, bool updateScrollbars) { }
}
