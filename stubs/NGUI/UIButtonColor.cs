// Stand-in for NGUI's UIButtonColor: the button state and its default colour, kept as state.
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    protected State mState = State.Normal;
    Color mDefaultColor = Color.white;

    public Color defaultColor
    {
        get { return mDefaultColor; }
        set { mDefaultColor = value; }
    }

    public State state
    {
        get { return mState; }
        set { SetState(value); }
    }

    protected virtual void SetState(State state)
    {
        mState = state;
    }
}
