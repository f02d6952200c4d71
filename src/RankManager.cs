using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗排行榜: the live ranking of the online match; 5v5 and qualifying matches show it in the
/// 5v5 score panel.
/// </summary>
public class RankManager : Singleton<RankManager>
{
    public List<ScoreData> m_rankList = new List<ScoreData>();
    private Rank5V5Manager m_rank5V5Manager;

    public Rank5V5Manager getRank5V5Manager()
    {
        if (m_rank5V5Manager == null)
        {
            m_rank5V5Manager = FindObjectOfType<Rank5V5Manager>();
        }
        return m_rank5V5Manager;
    }

    public void onUpdate()
    {
        List<ScoreData> rankList = Singleton<NetDataCache>.Instance.getRankList();
        m_rankList = rankList != null ? rankList : new List<ScoreData>();
        if (GameLogic.ModeManager == null)
        {
            return;
        }
        EModeType mode = GameLogic.ModeManager.getModeType();
        if (mode == EModeType.e5V5Limited || mode == EModeType.eQualifying)
        {
            Rank5V5Manager rank5V5 = getRank5V5Manager();
            if (rank5V5 != null)
            {
                rank5V5.update5V5Online();
            }
        }
    }

    public void clearAllView()
    {
        m_rankList = new List<ScoreData>();
        Rank5V5Manager rank5V5 = getRank5V5Manager();
        if (rank5V5 != null)
        {
            rank5V5.removeView();
        }
        m_rank5V5Manager = null;
    }
}
