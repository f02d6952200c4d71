using System.Collections.Generic;

/// <summary>
/// 毒圈: the poison circles of the battle royale map by index, as the server moves them.
/// </summary>
public class CircleController : UnityEngine.MonoBehaviour
{
    public Dictionary<int, ToxicSmog> m_smogs = new Dictionary<int, ToxicSmog>();

    public void refreshSmogByData(ToxicSmog smog)
    {
        m_smogs[smog.idx] = smog;
    }
}
