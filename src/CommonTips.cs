/*
 * Shows one dialog. SetTips stores the click handler, writes the text and shows the button group
 * that matches SINGLE_BUTTON or DOUBLE_BUTTON; any other type hides both groups. Button texts are
 * set by separate calls after SetTips. Every button click goes through OnButton, which passes the
 * clicked side to the handler given in the latest SetTips call.
 */
using UnityEngine;

/// <summary>
/// The common dialog (UIPanels/CommonTipsPanel): a text with one centre button or a left/right
/// pair; a click is passed to the handler given in SetTips.
/// </summary>
public class CommonTips : MonoBehaviour
{
    public delegate void ClickEventHandler(TpisClickType clickType);

    public UILabel contentLabel;
    public GameObject singleButtonNode;
    public GameObject doubleButtonNode;
    public UILabel centerButtonLabel;
    public UILabel leftButtonLabel;
    public UILabel rightButtonLabel;

    private ClickEventHandler m_handler;

    /// <summary>
    /// Calling this again replaces the previous handler. With a null handler, clicks do nothing.
    /// </summary>
    public void SetTips(TipsType type, string content, ClickEventHandler handler)
    {
        m_handler = handler;
        if (contentLabel != null)
        {
            contentLabel.text = content;
        }
        if (singleButtonNode != null)
        {
            // The single group is visible only for SINGLE_BUTTON, so switching the type on a
            // reused dialog hides the group it showed before.
            singleButtonNode.SetActive(type == TipsType.SINGLE_BUTTON);
        }
        if (doubleButtonNode != null)
        {
            doubleButtonNode.SetActive(type == TipsType.DOUBLE_BUTTON);
        }
    }

    public void SetSingleButtonText(string text)
    {
        if (centerButtonLabel != null)
        {
            centerButtonLabel.text = text;
        }
    }

    public void SetDoubleButtonText(string leftText, string rightText)
    {
        if (leftButtonLabel != null)
        {
            leftButtonLabel.text = leftText;
        }
        if (rightButtonLabel != null)
        {
            rightButtonLabel.text = rightText;
        }
    }

    public void OnCenterButton()
    {
        OnButton(TpisClickType.CENTER_BUTTON);
    }

    // 单按钮时的关闭也走左键
    public void OnLeftButton()
    {
        OnButton(TpisClickType.LEFT_BUTTON);
    }

    public void OnRightButton()
    {
        OnButton(TpisClickType.RIGHT_BUTTON);
    }

    private void OnButton(TpisClickType clickType)
    {
        // A click that comes before any SetTips call, or with a null handler, is ignored.
        if (m_handler != null)
        {
            m_handler(clickType);
        }
    }
}
