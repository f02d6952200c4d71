using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 宝宝管理: the pets heroes called in this match.
/// </summary>
public class BabyManager : Singleton<BabyManager>
{
    public List<GameObject> m_babyList = new List<GameObject>();

    public void clear()
    {
        foreach (GameObject baby in m_babyList)
        {
            if (baby != null)
            {
                Destroy(baby);
            }
        }
        m_babyList.Clear();
    }
}
