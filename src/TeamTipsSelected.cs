/*
 * setTips stores the code and shows only the matching tip node. Each closing handler passes that
 * stored code and its button number to the saved callback, so setTips should run before the popup
 * is used. Without setButtonCallback, the buttons only close the popup.
 */
using UnityEngine;

/// <summary>
/// 二次确认弹板（UIPanels/TeamTips2）：setTips 选择显示的提示，按钮点击交给 setButtonCallback
/// 设置的回调，参数为 (提示类型, 按钮)；按钮 0 取消、按钮 1 确认，弹板都先自行关闭再回调
/// (买皮肤确认的回调会再开一个弹板，去商店的回调 PopUI 关的是弹板下面的界面)；看完免费视频后回调按钮 2。
/// </summary>
public class TeamTipsSelected : MonoBehaviour
{
    public UIButton Button_ok;
    public UIButton Button_RtBy;
    public UIButton Button_Cancel;
    public UIButton Button_Confirm;
    public UIButton Button_ZJBuy;
    public UIButton Button_FreeVido;

    /// <summary>提示节点，Tips[code - 1] 对应 setTips(code)</summary>
    public GameObject[] Tips;

    /// <summary>提示 7（购买皮肤确认）对应的皮肤</summary>
    public SkinItemConfig config;

    private int m_nMode;
    private ButtonCallback m_callback;

    public void setTips(int code)
    {
        m_nMode = code;
        if (Tips == null)
            return;
        for (int i = 0; i < Tips.Length; i++)
        {
            // For code 3 only Tips[2] is shown. A code of 0 or above Tips.Length hides every node,
            // but the code is still stored and passed to the callback.
            if (Tips[i] != null)
                Tips[i].SetActive(i == code - 1);
        }
    }

    public void setButtonCallback(ButtonCallback callback)
    {
        m_callback = callback;
    }

    public void OnClickCancel()
    {
        UIManager.PopUI();
        doCallback(0);
    }

    public void OnClickConfirm()
    {
        UIManager.PopUI();
        doCallback(1);
    }

    public void OnClickFreeVido()
    {
        // This only starts the video, and the popup stays open. Closing it and calling back with
        // button 2 happen in OnVideoAdComplete.
        Singleton<AdsManager>.Instance.showLoginVideo(true);
    }

    /// <summary>
    /// 免费视频看完（AdsManager 在本弹板处于栈顶时调用）。
    /// </summary>
    public void OnVideoAdComplete()
    {
        UIManager.PopUI();
        doCallback(2);
    }

    private void doCallback(int button)
    {
        ButtonCallback callback = m_callback;
        if (callback != null)
        {
            callback(m_nMode, button);
        }
    }
}
