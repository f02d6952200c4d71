// Stand-in for NGUI's UISlider: keeps its value (0..1).
using UnityEngine;

public class UISlider : UIWidgetContainer
{
    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}
