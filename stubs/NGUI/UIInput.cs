// Stand-in for NGUI's UIInput: keeps the typed value (cut to characterLimit) and shows it on its label; a change runs onChange, Submit runs onSubmit.
// A host "type" command sets value and then calls Submit().
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string defaultText = "";
    public int characterLimit;
    public bool isSelected;
    /// <summary>The label that shows the value (the default text while empty and not selected).</summary>
    public UILabel label;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    [SerializeField] string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (mValue == value) return;
            mValue = value;
            if (label != null) label.text = mValue.Length == 0 && !isSelected ? defaultText : mValue;
            EventDelegate.Execute(onChange);
        }
    }

    public void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }
}
