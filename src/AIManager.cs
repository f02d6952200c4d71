using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AI管理: the computer heroes of the match.
/// </summary>
public class AIManager : Singleton<AIManager>
{
    public List<GameObject> m_AIList = new List<GameObject>();
}
