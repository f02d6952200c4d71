/*
 * Fills one skill cell. The sprite name is set directly; the title and the description are looked
 * up by language TID built from the content id.
 */
using UnityEngine;

/// <summary>
/// 限时英雄界面的一个技能格：技能图标、名字和描述。
/// </summary>
public class BuyHeroActivitiesSkillItemComponent : MonoBehaviour
{
    [SerializeField]
    private UISprite _icon;
    [SerializeField]
    private UILabel _name;
    [SerializeField]
    private UILabel _desc;

    /// <summary>
    /// For example, contentID 7 reads skill_content_title_7 and skill_content_des_7. Any widget
    /// that is not assigned is skipped.
    /// </summary>
    public void Refresh(int contentID, string icon)
    {
        if (_icon != null)
            _icon.spriteName = icon;
        if (_name != null)
            _name.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_title_" + contentID);
        if (_desc != null)
            _desc.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_des_" + contentID);
    }
}
