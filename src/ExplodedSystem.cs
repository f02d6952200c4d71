using UnityEngine;

/// <summary>
/// 散开效果: how far (defaultPosition) things fly to the corner MainAnchor picks.
/// </summary>
public class ExplodedSystem : MonoBehaviour
{
    public static ExplodedSystem instance;

    public int defaultPosition = 100;

    void Awake()
    {
        instance = this;
    }
}
