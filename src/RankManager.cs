/*
 * Each onUpdate call copies the rank list cached in NetDataCache into m_rankList, then drives one
 * of two score boards according to the match mode. The board components are looked up through
 * FindObjectOfType and cached. When no board exists yet, its prefab is created instead of being
 * refreshed. clearAllView empties the list, removes both views and drops the cached references, so
 * the next getter call searches the scene again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗排行榜: the live ranking of the online match; a 5v5 match shows it in the 5v5 score board
/// (Rank5V5Manager), a qualifying match in its kill scoreboard (QualifyingRankPanelComponent).
/// </summary>
public class RankManager : Singleton<RankManager>
{
    public List<ScoreData> m_rankList = new List<ScoreData>();
    private Rank5V5Manager m_rank5V5Manager;
    private QualifyingRankPanelComponent m_qualifyingRankPanel;

    public Rank5V5Manager getRank5V5Manager()
    {
        // Unity's overloaded == also treats a destroyed component as null, so a board destroyed
        // elsewhere is searched for again rather than returned.
        if (m_rank5V5Manager == null)
        {
            m_rank5V5Manager = FindObjectOfType<Rank5V5Manager>();
        }
        return m_rank5V5Manager;
    }

    public QualifyingRankPanelComponent getQualifyingRankPanel()
    {
        if (m_qualifyingRankPanel == null)
        {
            m_qualifyingRankPanel = FindObjectOfType<QualifyingRankPanelComponent>();
        }
        return m_qualifyingRankPanel;
    }

    public void onUpdate()
    {
        List<ScoreData> rankList = Singleton<NetDataCache>.Instance.getRankList();
        // A null list from the cache becomes an empty one, so readers of m_rankList never see
        // null.
        m_rankList = rankList != null ? rankList : new List<ScoreData>();
        // Without a mode manager only the list is updated and no board is created or refreshed;
        // modes other than the two below likewise touch no board.
        if (GameLogic.ModeManager == null)
        {
            return;
        }
        // 5v5 与排位赛的积分板在第一份排行到来时加到 UI Root 下，下一帧（Start 之后）开始刷新
        EModeType mode = GameLogic.ModeManager.getModeType();
        if (mode == EModeType.e5V5Limited)
        {
            Rank5V5Manager rank5V5 = getRank5V5Manager();
            if (rank5V5 == null)
            {
                NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("prefab/UI/rank5V5") as GameObject);
            }
            else
            {
                rank5V5.update5V5Online();
            }
        }
        else if (mode == EModeType.eQualifying)
        {
            QualifyingRankPanelComponent panel = getQualifyingRankPanel();
            if (panel == null)
            {
                NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("prefab/Qualifying/rankPanel") as GameObject);
            }
            else
            {
                panel.Refresh();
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
        // Cleared after removeView, so a board created later is found by a new scene search
        // instead of the removed one being returned from the cache.
        m_rank5V5Manager = null;
        QualifyingRankPanelComponent panel = getQualifyingRankPanel();
        if (panel != null)
        {
            panel.removeView();
        }
        m_qualifyingRankPanel = null;
    }
}
