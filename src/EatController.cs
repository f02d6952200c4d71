using UnityEngine;

/// <summary>
/// 吃东西的范围 (the hero's "box_eat" child): the magnet skill widens it. Offline the local hero eats the food in
/// its range (online the server does).
/// </summary>
public class EatController : MonoBehaviour
{
    public const float EAT_RADIUS = 1f;
    public float m_scale = 1f;

    public void setScale(float scale)
    {
        m_scale = scale;
        transform.localScale = Vector3.one * scale;
    }

    void Update()
    {
        if (Singleton<GameValues>.Instance.OnNet || !Singleton<TempNetData>.Instance.isInGame || transform.parent == null
            || transform.parent.gameObject != Singleton<GameValues>.Instance.player)
        {
            return;
        }
        float exp = Singleton<FoodsManager>.Instance.eatOffline(transform.position, EAT_RADIUS * m_scale * transform.parent.localScale.x);
        if (exp > 0f)
        {
            Singleton<LevelManager>.Instance.addExp(exp);
        }
    }
}
