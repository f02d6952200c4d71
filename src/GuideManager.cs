using UnityEngine;

/// <summary>
/// The new-player guide: its current step and the "choose a skill" hint label shown in it. The guide is the
/// first game, offline: StepThird up to level 5, StepFourth from there until level 10 opens the guide-end panel
/// (the level-ups of both offer the guide's fixed skills, SkillController.random9); the panel's button ends the
/// match and the results' home button ends the guide.
/// </summary>
public class GuideManager : Singleton<GuideManager>
{
    public const int STEP_FOURTH_LEVEL = 5; //第四步的等级
    public const int GUIDE_END_LEVEL = 10;  //引导结束的等级
    public eGuideStep guideStep = eGuideStep.None;
    // 引导时的选技能提示
    public GameObject chooseSkillLabel;
    private bool m_bShowEnd;

    public void removeChooseSkillLabel()
    {
        if (chooseSkillLabel != null)
        {
            Object.Destroy(chooseSkillLabel);
            chooseSkillLabel = null;
        }
    }

    public static string getMessage()
    {
        return "引导步骤：" + Instance.guideStep;
    }

    /// <summary>
    /// 开始引导 with the guide's match.
    /// </summary>
    public void startGuide()
    {
        guideStep = eGuideStep.StepThird;
        m_bShowEnd = false;
        Singleton<LevelManager>.Instance.guideCurrentLevel = 1;
        InfocUtils.reportNewUserGuide(3, 1);
    }

    void Update()
    {
        if (guideStep == eGuideStep.None || Singleton<GameValues>.Instance.OnNet || !Singleton<TempNetData>.Instance.isInGame)
        {
            return;
        }
        if (guideStep == eGuideStep.StepThird && Singleton<LevelManager>.Instance.getLevel() >= STEP_FOURTH_LEVEL)
        {
            guideStep = eGuideStep.StepFourth;
            InfocUtils.reportNewUserGuide(4, (byte)Singleton<LevelManager>.Instance.getLevel());
        }
        if (guideStep == eGuideStep.StepFourth && !m_bShowEnd && Singleton<LevelManager>.Instance.getLevel() >= GUIDE_END_LEVEL)
        {
            m_bShowEnd = true;
            InfocUtils.reportNewUserGuide(5, (byte)Singleton<LevelManager>.Instance.getLevel());
            UIManager.CreateUI(UIType.UI_GuideEnd);
        }
    }
}
