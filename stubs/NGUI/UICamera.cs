// Stand-in for NGUI's UICamera: no raycasts; the one entry point for a click is
//   UICamera.Click(GameObject go)
// It delivers the click as NGUI does when the object is active and its collider enabled (with no collider: its
// UIButton, if any, enabled): "OnClick" goes to every MonoBehaviour on the object, which reaches
// UIEventListener.onClick, UIButton's onClick EventDelegates, UIToggle and the game's own OnClick methods.
// Returns false when the click is not delivered.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static bool Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider col = go.GetComponent<Collider>();
        if (col != null)
        {
            if (!col.enabled) return false;
        }
        else
        {
            UIButton btn = go.GetComponent<UIButton>();
            if (btn != null && !btn.isEnabled) return false;
        }
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }
}
