// Stand-in for NGUI's UIDragScrollView: keeps the scroll view it would drag.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
