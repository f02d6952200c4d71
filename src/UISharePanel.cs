/*
 * Share screen. The ShareContentType setter shows either the score panel or the rank panel.
 * setRankAndKill stores and displays the battle-royale rank and kills. Each platform button merges
 * an image from either the stored rank and kills or the player's final score and collection
 * percent, then shares it to that platform.
 */
using UnityEngine;

/// <summary>
/// 分享界面（UIPanels/SharePanel）：按分享内容显示结算分数或大逃杀的排名和击杀。
/// </summary>
public class UISharePanel : MonoBehaviour
{
    public GameObject scoreContent;     //分数内容
    public GameObject rankContent;      //排名内容
    public UILabel rankLabel;
    public UILabel killLabel;

    /// <summary>
    /// Defaults to the score content; the setter must run to switch the visible panels, because
    /// assigning the field directly does not toggle them.
    /// </summary>
    private SHARE_CONTENT_TYPE m_shareContentType = SHARE_CONTENT_TYPE.SHARE_CONTENT_TYPE_SCORE;
    private int m_nRank;
    private int m_nKills;

    public SHARE_CONTENT_TYPE ShareContentType
    {
        get { return m_shareContentType; }
        set
        {
            m_shareContentType = value;
            if (scoreContent != null)
                scoreContent.SetActive(value == SHARE_CONTENT_TYPE.SHARE_CONTENT_TYPE_SCORE);
            if (rankContent != null)
                rankContent.SetActive(value == SHARE_CONTENT_TYPE.SHARE_CONTENT_TYPE_RANK);
        }
    }

    // 分享按钮：合成分享图（MerageImage：分数和收集百分比，或排名和击杀），交给所选平台
    public void OnShareQQ() { share(ShareType.SHARE_QQ); }
    public void OnShareQZone() { share(ShareType.SHARE_QZONE); }
    public void OnShareWechat() { share(ShareType.SHARE_WECHAT); }
    public void OnShareWechatTimeline() { share(ShareType.SHARE_WECHAT_TIMELINE); }
    public void OnShareWeibo() { share(ShareType.SHARE_SINA_WEIBO); }

    public void OnClose()
    {
        UIManager.PopUI();
    }

    private void share(ShareType type)
    {
        // Without a prior setRankAndKill call, a rank share uses 0 for both values.
        string imgPath = m_shareContentType == SHARE_CONTENT_TYPE.SHARE_CONTENT_TYPE_RANK
            ? Singleton<MerageImage>.Instance.merageRank(m_nRank, m_nKills)
            : Singleton<MerageImage>.Instance.merageScore(Singleton<UserDataManager>.Instance.FinalScore, Singleton<UserDataManager>.Instance.getCollectPercent());
        ShareHelper.shareImg(type, imgPath);
    }

    /// <summary>
    /// The stored values feed the shared image, not only the labels.
    /// </summary>
    public void setRankAndKill(int rank, int kills)
    {
        m_nRank = rank;
        m_nKills = kills;
        if (rankLabel != null)
            rankLabel.text = rank.ToString();
        if (killLabel != null)
            killLabel.text = kills.ToString();
    }
}
