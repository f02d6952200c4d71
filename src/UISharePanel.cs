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
