using System.Collections.Generic;

/// <summary>
/// Data of the battle just played that goes into the result upload: skin used, revives, whether an
/// ad was watched, and rank / MVP / win worked out from the server's rank list. Also counts the ad
/// views and keeps the battle-reward star count.
/// </summary>
public class BattleOverData : Singleton<BattleOverData>
{
    private int m_nUseSkinId;
    private int m_nReliveNum;
    private int m_nLookAds;
    private int m_nBattleRewardStarRemaining;
    // 看过的广告次数（还没报给服务器的）
    private int m_nAdsLookCount;

    public void SetUseSkinId(int skinId)
    {
        m_nUseSkinId = skinId;
    }

    public int GetCurGameUseSkinId()
    {
        return m_nUseSkinId;
    }

    public void SetReliveNum(int num)
    {
        m_nReliveNum = num;
    }

    public int GetReliveNum()
    {
        return m_nReliveNum;
    }

    public void ClearReliveNum()
    {
        m_nReliveNum = 0;
    }

    public void SetLookAds(int lookAds)
    {
        m_nLookAds = lookAds;
    }

    public int GetLookAds()
    {
        return m_nLookAds;
    }

    public void SetBattleRewardStarRemaining(int remaining)
    {
        m_nBattleRewardStarRemaining = remaining;
    }

    public int GetBattleRewardStarRemaining()
    {
        return m_nBattleRewardStarRemaining;
    }

    // 名次：自己在排行榜里的位置，从 1 开始；不在榜上为 0
    public int GetCurGameRank()
    {
        List<ScoreData> list = Singleton<NetDataCache>.Instance.getRankList();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].eid == Singleton<TempNetData>.Instance.entityId)
            {
                return i + 1;
            }
        }
        return 0;
    }

    // 第一名为 MVP：1 是 0 否
    public int GetCurGameIsMvp()
    {
        return GetCurGameRank() == 1 ? 1 : 0;
    }

    // 5v5 按双方总击杀比较，其他模式第一名算胜：1 是 0 否
    public int GetCurGameIsWin()
    {
        if (Singleton<GameValues>.Instance.Team5V5Battle)
        {
            int red = 0;
            int blue = 0;
            foreach (ScoreData item in Singleton<NetDataCache>.Instance.getRank5V5RedList())
            {
                red += item.killed;
            }
            foreach (ScoreData item in Singleton<NetDataCache>.Instance.getRank5V5BlueList())
            {
                blue += item.killed;
            }
            bool myRed = Utils.isRed(Singleton<TempNetData>.Instance.entityId);
            return (myRed ? red > blue : blue > red) ? 1 : 0;
        }
        return GetCurGameRank() == 1 ? 1 : 0;
    }

    // 看完一次广告
    public void SendServerAdsLookByNewFunction()
    {
        m_nAdsLookCount++;
        Debugger.Log("BattleOverData ads look count " + m_nAdsLookCount);
    }

    // 同步完用户数据后报之前看过的广告
    public void SendServerLookAdsFirst()
    {
        Debugger.Log("BattleOverData ads look before sync " + m_nAdsLookCount);
        m_nAdsLookCount = 0;
    }

    // 回到首页时刷新星数
    public void SendGetCurStar()
    {
        Debugger.Log("BattleOverData star remaining " + m_nBattleRewardStarRemaining);
    }
}
