using System.Collections.Generic;

/// <summary>
/// 等级经验: the player's level and experience in this match, the experience each level needs,
/// the total collected (the score) and the level of the guided tutorial match. Offline the experience is
/// added here and each level the player has not chosen a skill for offers one (online BattleManager offers
/// them as the snapshots come).
/// </summary>
public class LevelManager : Singleton<LevelManager>
{
    public int MaxLevel = 30;
    public List<float> m_expList = new List<float>();   //升到下一级需要的经验, 按等级
    public float CurrentExp;
    public int totalCount;              //总得分
    public int guideCurrentLevel = 1;   //新手引导关卡
    private int m_level = 1;

    public LevelManager()
    {
        // Level n needs 5 + 5n experience to reach level n + 1 (index 0 is unused).
        for (int i = 0; i <= MaxLevel; i++)
        {
            m_expList.Add(5f + 5f * i);
        }
    }

    public int getLevel()
    {
        return m_level;
    }

    /// <summary>
    /// 服务器同步等级经验; the total is the experience of the levels passed plus the current one.
    /// </summary>
    public void setLevel(int level, float exp)
    {
        m_level = level;
        CurrentExp = exp;
        float total = exp;
        for (int i = 1; i < level && i < m_expList.Count; i++)
        {
            total += m_expList[i];
        }
        totalCount = (int)total;
    }

    /// <summary>
    /// 单机加经验: each full level's experience raises the level, and the player's hero grows with it.
    /// </summary>
    public void addExp(float exp)
    {
        float current = CurrentExp + exp;
        int level = m_level;
        while (level < MaxLevel && current >= m_expList[level])
        {
            current -= m_expList[level];
            level++;
        }
        setLevel(level, current);
        SkillController skillController = Singleton<GameValues>.Instance.m_skillController;
        if (skillController != null)
        {
            skillController.updateLevel(level);
        }
    }

    void Update()
    {
        if (Singleton<GameValues>.Instance.OnNet || !Singleton<TempNetData>.Instance.isInGame)
        {
            return;
        }
        if (Singleton<EnemyManager>.Instance.getIsShowSlotMachine())
        {
            // 新手引导: the fixed offers (SkillController.random9) go by the guided level-up it is
            if (Singleton<GuideManager>.Instance.guideStep != eGuideStep.None)
            {
                guideCurrentLevel = Singleton<GameValues>.Instance.m_skillController.m_learnSkillList.Count + 1;
            }
            Singleton<SkillManager>.Instance.showSkill();
        }
    }
}
