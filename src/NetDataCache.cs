/*
 * Hands battle data from the socket thread to the main thread under one lock. InsertNetData queues
 * hero snapshots and GetNetData drains them in arrival order, while the rank updaters parse a
 * binary block and swap in new lists. Stored rank lists are only replaced, never changed in place
 * here, so a list returned by a getter is not altered by later updates or by clearNetData.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// What the socket thread receives for the battle, kept until the main thread takes it: the hero
/// snapshots (queue), the rank lists and the time-battle flag. All access is locked.
/// </summary>
public class NetDataCache : Singleton<NetDataCache>
{
    private readonly object m_lock = new object();
    private List<HerosList> m_listHeros = new List<HerosList>();
    private List<ScoreData> m_listRank = new List<ScoreData>();
    private List<ScoreData> m_listRank5V5Red = new List<ScoreData>();
    private List<ScoreData> m_listRank5V5Blue = new List<ScoreData>();
    // 限时赛状态，-1 为无
    private int m_nTimeTriaEnd = -1;

    public void InsertNetData(HerosList herosList)
    {
        lock (m_lock)
        {
            m_listHeros.Add(herosList);
        }
    }

    // 取出缓存的全部快照（按收到的顺序）
    public void GetNetData(List<HerosList> outList)
    {
        lock (m_lock)
        {
            // Appends without clearing outList and empties the cache, so each snapshot is handed
            // out once.
            outList.AddRange(m_listHeros);
            m_listHeros.Clear();
        }
    }

    public void setTimeTriaEnd(int flag)
    {
        lock (m_lock)
        {
            m_nTimeTriaEnd = flag;
        }
    }

    public int getTimeTriaEnd()
    {
        lock (m_lock)
        {
            return m_nTimeTriaEnd;
        }
    }

    /// <summary>
    /// count entries in rank order, each: eid Int64 (8), killed Int16 (2), icon (1), zero-terminated
    /// UTF-8 name.
    /// </summary>
    public void updateRankData(byte[] content, ref int readCount, int count)
    {
        // Parsing happens outside the lock, so the lock is held only for the swap.
        List<ScoreData> list = readRankList(content, ref readCount, count);
        lock (m_lock)
        {
            m_listRank = list;
        }
    }

    // 5v5：同样的格式，再按 entityId 分成红蓝两方
    public void update5V5RankData(byte[] content, ref int readCount, int count)
    {
        List<ScoreData> list = readRankList(content, ref readCount, count);
        List<ScoreData> red = new List<ScoreData>();
        List<ScoreData> blue = new List<ScoreData>();
        foreach (ScoreData item in list)
        {
            // The split keeps rank order within each side, and m_listRank also gets the combined
            // list.
            if (Utils.isRed(item.eid))
            {
                red.Add(item);
            }
            else
            {
                blue.Add(item);
            }
        }
        lock (m_lock)
        {
            m_listRank = list;
            m_listRank5V5Red = red;
            m_listRank5V5Blue = blue;
        }
    }

    /// <summary>
    /// readCount is advanced past every entry so the caller continues after the list. For example,
    /// one entry whose name read consumes 3 bytes moves it 8+2+1+3 = 14 bytes.
    /// </summary>
    private static List<ScoreData> readRankList(byte[] content, ref int readCount, int count)
    {
        List<ScoreData> list = new List<ScoreData>();
        for (int i = 0; i < count; i++)
        {
            ScoreData item = new ScoreData();
            // BitConverter uses the machine's byte order, and reading past the end of content
            // throws.
            item.eid = BitConverter.ToInt64(content, readCount);
            readCount += 8;
            item.killed = BitConverter.ToInt16(content, readCount);
            readCount += 2;
            item.icon = content[readCount];
            readCount += 1;
            item.name = NetByteClassData.getNickName(content, ref readCount);
            // rank is the 1-based position in the block.
            item.rank = i + 1;
            list.Add(item);
        }
        return list;
    }

    public List<ScoreData> getRankList()
    {
        lock (m_lock)
        {
            return m_listRank;
        }
    }

    public List<ScoreData> getRank5V5RedList()
    {
        lock (m_lock)
        {
            return m_listRank5V5Red;
        }
    }

    public List<ScoreData> getRank5V5BlueList()
    {
        lock (m_lock)
        {
            return m_listRank5V5Blue;
        }
    }

    // 离开战斗时清空
    public void clearNetData()
    {
        lock (m_lock)
        {
            // m_nTimeTriaEnd is left as it is.
            m_listHeros.Clear();
            m_listRank = new List<ScoreData>();
            m_listRank5V5Red = new List<ScoreData>();
            m_listRank5V5Blue = new List<ScoreData>();
        }
    }
}
