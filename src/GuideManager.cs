using UnityEngine;

/// <summary>
/// The new-player guide: its current step and the "choose a skill" hint label shown in it.
/// </summary>
public class GuideManager : Singleton<GuideManager>
{
    public eGuideStep guideStep = eGuideStep.None;
    // 引导时的选技能提示
    public GameObject chooseSkillLabel;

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
}
