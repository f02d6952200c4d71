// Stand-in for NGUI's UIToggle: keeps its value (startsActive until Start), a click flips it, a change runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive;
    bool mStarted;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (mIsActive != value)
            {
                mIsActive = value;
                EventDelegate.Execute(onChange);
            }
        }
    }

    void Start()
    {
        mIsActive = startsActive;
        mStarted = true;
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }
}
