using UnityEngine;

/// <summary>
/// 一支箭 (or any shot/blade object): who shot it, its damage, its type and whether it is used up
/// on a hit or on a wall.
/// </summary>
public class ArrowController : MonoBehaviour
{
    public static int TEST_JI_GUANG_QIANG_TIME = 20;   //测试: 激光枪持续帧数

    public float hit;
    public bool m_destroy = true;       //击中后销毁
    public bool m_wallDestroy = true;   //撞墙后销毁
    public ESkillType arrowType = ESkillType.TYPE_END;
    public Transform m_player;
    public bool m_isBaby;

    public void setPlayer(Transform player, bool isBaby)
    {
        m_player = player;
        m_isBaby = isBaby;
    }

    public void setArrowType(ESkillType type)
    {
        arrowType = type;
    }
}
