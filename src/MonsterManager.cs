using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 野怪管理: the monsters of the current match.
/// </summary>
public class MonsterManager : Singleton<MonsterManager>
{
    public List<GameObject> m_monsterList = new List<GameObject>();

    /// <summary>
    /// 初始化怪物 for a new match: the monsters of the last match are removed.
    /// </summary>
    public void MonsterInit()
    {
        foreach (GameObject monster in m_monsterList)
        {
            if (monster != null)
            {
                Destroy(monster);
            }
        }
        m_monsterList.Clear();
    }
}
