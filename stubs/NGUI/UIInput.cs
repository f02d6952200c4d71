// Stand-in for NGUI's UIInput: keeps the typed value (cut to characterLimit); a change runs onChange, Submit runs onSubmit.
// A host "type" command sets value and then calls Submit().
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string defaultText = "";
    public int characterLimit;
    public bool isSelected;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (mValue == value) return;
            mValue = value;
            EventDelegate.Execute(onChange);
        }
    }

    public void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }
}
