using UnityEngine;

/// <summary>
/// 血量: current and max HP, plus the blue (shield) HP a skill gives.
/// </summary>
public class HPController : MonoBehaviour
{
    public const float PER_LINE_VALUE = 100f;   //一格血条的血量
    public const float SLOW_REPLY_RATIO = 0.01f; //缓慢回血: 每秒最大血量的1%

    private float m_hp = 100f;
    private float m_maxHP = 100f;
    private float m_blueHP;
    private bool m_bReplySlow;

    public float MaxHP
    {
        get { return m_maxHP; }
    }

    public float getHP()
    {
        return m_hp;
    }

    public void setHP(float hp, float maxHP)
    {
        m_maxHP = maxHP;
        m_hp = Mathf.Clamp(hp, 0f, m_maxHP);
    }

    /// <summary>
    /// 加最大血量, and the same amount of current HP.
    /// </summary>
    public void addMaxHP(float value)
    {
        m_maxHP += value;
        m_hp = Mathf.Clamp(m_hp + value, 0f, m_maxHP);
    }

    public void SetBlueHP(float value)
    {
        m_blueHP = value;
    }

    /// <summary>
    /// 开始缓慢回血
    /// </summary>
    public void HPReplySlow()
    {
        m_bReplySlow = true;
    }

    void Update()
    {
        if (m_bReplySlow && m_hp > 0f && m_hp < m_maxHP)
        {
            m_hp = Mathf.Min(m_maxHP, m_hp + m_maxHP * SLOW_REPLY_RATIO * Time.deltaTime);
        }
    }
}
