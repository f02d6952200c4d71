/*
 * Shows one hero entry in a qualifying list. Refresh stores the SkinItemConfig, sets the portrait
 * and background colour, and fills the skill icon slots from the hero's semicolon-separated skill
 * ids. Clicking a skill icon looks up that skill's description and shows it in a tip node, which
 * hides itself after a timer. The cell can also be marked selected and hooked to a scroll view.
 * HeroInfo is set only by Refresh, so Refresh must run before OnClickSkillIcon.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄展示组件
/// </summary>
public class QualifyingHeroCellComponent : MonoBehaviour
{
    [Tooltip("选中节点")]
    [SerializeField]
    private UISprite _heroIcon;

    [Tooltip("选中节点")]
    [SerializeField]
    private GameObject _selectNode;

    [SerializeField]
    [Tooltip("技能Tips节点")]
    private GameObject _skillTipsNode;

    [SerializeField]
    [Tooltip("技能Tips")]
    private UILabel _skillTips;

    [Tooltip("背景")]
    [SerializeField]
    private UISprite _bg;

    [SerializeField]
    [Tooltip("UIDragScrollView")]
    private UIDragScrollView _DragScrollViewComponent;

    [Tooltip("技能Icon列表")]
    [SerializeField]
    private List<QualifyingSkillIconComponent> _skillIconList;
    /// <summary>
    /// Seconds the skill tip stays visible; this value is passed to Invoke.
    /// </summary>
    private float SKILL_TIPS_SHOW_TIME = 1;
    public SkinItemConfig HeroInfo
    {
        get;
        private set;
    }
    public void Refresh(SkinItemConfig heroInfo, Color bgColor)
    {
        // A null config returns early, so the cell keeps whatever it showed before.
        if (heroInfo == null)
        {
            return;
        }
        HeroInfo = heroInfo;
        // Id 203 gets a fixed sprite, resized to its native size by MakePixelPerfect; every other
        // hero takes its icon from the skin id.
        if (heroInfo.id == 203)
        {
            _heroIcon.spriteName = "specialAngle";
            _heroIcon.MakePixelPerfect();
        }
        else
        {
            _heroIcon.spriteName = Utils.GetHeroIconName(HeroInfo.skinId);
        }
        
        RefreshSkillIcon();
        _bg.color = bgColor;
    }

    /// <summary>
    /// 设置是否选中
    /// </summary>
    /// <param name="isSelected">If set to <c>true</c> is selected.</param>
    public void SetIsSeleted(bool isSelected)
    {
        _selectNode.SetActive(isSelected);
    }

    public void SetScrollViewTarget(UIScrollView scrollView)
    {
        _DragScrollViewComponent.enabled = true;
        _DragScrollViewComponent.scrollView = scrollView;
    }

    public void OnClickSkillIcon(int skillID)
    {
        // When the hero has a weapon icon, the first entry of this list is the weapon slot,
        // matching the first icon set in RefreshSkillIcon.
        var split = HeroInfo.skillIds.Split(';');
        var skillData = Singleton<SkillManager>.Instance.GetSkillData(skillID);

        if (skillData == null)
        {
            return;
        }

        if ((HeroInfo.hasWiQiIcon() == true) && (split[0] == skillID.ToString()))
        {
            _skillTips.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weapon_content_des_" + HeroInfo.wuqi_icon);
        }
        else
        {
            _skillTips.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_des_" + skillData.ContentID);
        }
        _skillTipsNode.SetActive(true);

        // Cancelling first restarts the timer, so a second click while the tip is open keeps it
        // open for another full interval.
        CancelInvoke("SkillTipsHide");
        Invoke("SkillTipsHide", SKILL_TIPS_SHOW_TIME);
    }  

    // Use this for initialization
    void Start()
    {

    }

    private void RefreshSkillIcon()
    {
        if (string.IsNullOrEmpty(HeroInfo.skillIds))
        {
            return;
        }
        var skillData = LoadSkill.getSkillDictionary("CSV/skill");
        // Slot i receives the i-th id; for example "11;12" fills slots 0 and 1 with ids 11 and 12.
        var skills = HeroInfo.skillIds.Split(';');
        for (int i = 0; i < skills.Length; ++i)
        {
            var skillIconComponent = _skillIconList[i];
            if (skillIconComponent == null)
            {
                break;
            }
            skillIconComponent.gameObject.SetActive(true);

            var skillId = int.Parse (skills[i]);
            skillIconComponent.SkillID = skillId;
            var skillCfg = skillData[skillId];
            if (skillCfg != null)
            {

                // The first slot shows the weapon icon instead of the skill icon when the hero has
                // one, and OnClickSkillIcon does the same when it picks the tip text.
                if (i == 0 && (HeroInfo.hasWiQiIcon() == true))
                {
                    skillIconComponent.SetIcon( HeroInfo.wuqi_icon);
                }
                else
                {
                    skillIconComponent.SetIcon(skillCfg.icon);
                }

                skillIconComponent.SkillID = skillId;
            }
        }
    }

    private void SkillTipsHide()
    {
        _skillTipsNode.SetActive(false);
    }
}
