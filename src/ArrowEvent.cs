using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 射箭: what a hero shoots and in which directions, as set by its skills. updateArrow turns the
/// direction counts into the list of shot angles (degrees from facing, 0 = forward).
/// </summary>
public class ArrowEvent : MonoBehaviour
{
    public EAttackType attackType = EAttackType.eNormal;
    public ESkillType handArrowType = ESkillType.TYPE_END;     //手上的武器
    public ESkillType arrowType = ESkillType.TYPE_END;         //当前射出的武器
    public ESkillType autoType = ESkillType.TYPE_END;          //自动放箭
    public ESkillType meleeType = ESkillType.TYPE_END;         //近战武器
    public ESkillType trajectory = ESkillType.TYPE_END;        //轨迹
    public ESkillType scaleType = ESkillType.TYPE_END;         //大小变化
    public bool isMelee;
    public bool bLearnSniper;
    public bool fourDorection;
    public bool sightGlass;
    public bool dragonAtkDouble;

    public int forwardCount;    //前射
    public int backwardCount;   //后射
    public int continueCount;   //连续射
    public int forward1Count;   //45度
    public int forward2Count;   //37度
    public int upCount;         //上射
    public int downCount;       //下射

    public float updateTimeInit = 1f;   //自动放箭间隔
    public float updateTime = 1f;
    public float xuliTime;              //蓄力时间

    public List<float> m_arrowAngles = new List<float>() { 0f };

    public void SetDragonAtkDouble(bool isDouble)
    {
        dragonAtkDouble = isDouble;
    }

    public void changHandArrow(ESkillType type)
    {
        handArrowType = type;
    }

    /// <summary>
    /// 换成手上的武器
    /// </summary>
    public void changeArrow()
    {
        arrowType = handArrowType;
    }

    public void changeSightGlass()
    {
        sightGlass = true;
    }

    public void setXuliTime(float time)
    {
        xuliTime = time;
    }

    /// <summary>
    /// 更新射击方向: forward shots fan 10 degrees apart around 0, backward ones around 180, the 45
    /// and 37 degree pairs go both sides, up/down are 90 and 270, four directions add all four.
    /// </summary>
    public void updateArrow()
    {
        m_arrowAngles.Clear();
        addFan(0f, 1 + forwardCount);
        addFan(180f, backwardCount);
        for (int i = 0; i < forward1Count; i++)
        {
            m_arrowAngles.Add(45f);
            m_arrowAngles.Add(-45f);
        }
        for (int i = 0; i < forward2Count; i++)
        {
            m_arrowAngles.Add(37f);
            m_arrowAngles.Add(-37f);
        }
        for (int i = 0; i < upCount; i++)
        {
            m_arrowAngles.Add(90f);
        }
        for (int i = 0; i < downCount; i++)
        {
            m_arrowAngles.Add(270f);
        }
        if (fourDorection)
        {
            m_arrowAngles.Add(90f);
            m_arrowAngles.Add(180f);
            m_arrowAngles.Add(270f);
        }
    }

    private void addFan(float center, int count)
    {
        for (int i = 0; i < count; i++)
        {
            m_arrowAngles.Add(center + (i - (count - 1) / 2f) * 10f);
        }
    }
}
