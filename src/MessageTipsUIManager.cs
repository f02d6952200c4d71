/*
 * Fills the invite popup from the sender's details and keeps them, so the accept button can join
 * that sender's 5v5 team.
 */
using UnityEngine;

/// <summary>
/// 消息弹板（UIPanels/MessageTips）：好友邀请组队时显示邀请人。
/// </summary>
public class MessageTipsUIManager : MonoBehaviour
{
    public GameObject inviteMessage;    //邀请消息节点
    public UILabel nameLabel;           //邀请人名字

    private UIMessageType m_type;
    private string m_strFromUserName;
    private int m_nFromUser;
    private string m_strFromTeamId;

    public void switchUIType(UIMessageType type, string fromUserName, int fromUser, string fromTeamId)
    {
        m_type = type;
        m_strFromUserName = fromUserName;
        m_nFromUser = fromUser;
        m_strFromTeamId = fromTeamId;
        // The invite node shows only for UI_INVITE_MESSAGE; other types hide it.
        if (inviteMessage != null)
            inviteMessage.SetActive(type == UIMessageType.UI_INVITE_MESSAGE);
        if (nameLabel != null)
            nameLabel.text = fromUserName;
    }

    //接受邀请：加入邀请人的5v5队伍（join5v5Team 会关掉本弹板）
    public void OnAcceptButton()
    {
        // The team key is the user id and team id joined by an underscore, e.g. 42 and "t7" give
        // "42_t7".
        ShareHelper.join5v5Team(m_nFromUser + "_" + m_strFromTeamId);
    }

    //拒绝邀请
    public void OnCloseButton()
    {
        UIManager.PopMessageUI();
    }
}
