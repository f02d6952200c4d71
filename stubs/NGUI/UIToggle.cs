// Stand-in for NGUI's UIToggle: keeps its value (startsActive until Start), a click flips it, a change runs onChange;
// Start sets the starting value with its onChange, and toggles of one group (group != 0) are radio buttons:
// turning one on turns the others off, and an active one is not turned off by itself.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    static readonly List<UIToggle> s_list = new List<UIToggle>();

    public int group;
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
            else if (group == 0 || value) Set(value);
        }
    }

    void OnEnable() { s_list.Add(this); }

    void OnDisable() { s_list.Remove(this); }

    void Start()
    {
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive);
    }

    void Set(bool state)
    {
        if (!mStarted)
        {
            mIsActive = state;
            startsActive = state;
        }
        else if (mIsActive != state)
        {
            if (group != 0 && state)
            {
                foreach (UIToggle other in s_list.ToArray())
                    if (other != this && other.group == group) other.Set(false);
            }
            mIsActive = state;
            EventDelegate.Execute(onChange);
        }
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }
}
