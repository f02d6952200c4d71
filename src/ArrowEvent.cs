using UnityEngine;

/// <summary>
/// 射箭: what a hero shoots and in which directions, as set by its skills.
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
    /// 更新射击方向: called after a skill changes the direction counts; no shot in this build reads a direction list
    /// made from them, so there is nothing to update.
    /// </summary>
    public void updateArrow()
    {
    }
}
