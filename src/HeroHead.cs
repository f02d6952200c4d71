using UnityEngine;

/// <summary>
/// 选英雄界面的一个头像: holds its hero, shows the selected border, and on a click makes its
/// hero the one the ChooseHeroPanel above it shows.
/// </summary>
public class HeroHead : MonoBehaviour
{
    public HeroSkinSystem heroSkinItem;     //英雄及其皮肤
    public SkinItemConfig heroData;         //英雄配置

    [SerializeField]
    [Header("选中边框")]
    GameObject selectedBorder;

    public void SetData(HeroSkinSystem skinSystem)
    {
        heroSkinItem = skinSystem;
        heroData = skinSystem != null ? Singleton<HeroSkinManager>.Instance.getSkinItemConfig(skinSystem.hero_id) : null;
        if (heroData != null)
        {
            gameObject.name = heroData.id.ToString();
            UISprite head = GetComponentInChildren<UISprite>();
            if (head != null)
            {
                head.spriteName = heroData.skinId;
            }
        }
    }

    void OnClick()
    {
        BeSelected(gameObject);
    }

    /// <summary>
    /// 点击头像: this head becomes the panel's last clicked one and its hero is shown.
    /// </summary>
    public void BeSelected(GameObject go)
    {
        ChooseHeroPanel panel = GetComponentInParent<ChooseHeroPanel>();
        if (panel == null || heroSkinItem == null)
        {
            return;
        }
        panel.lastClickedHead = this;
        panel.RefreshHeroSkillData(heroSkinItem);
    }

    public void ChangeToSelected()
    {
        if (selectedBorder != null)
        {
            selectedBorder.SetActive(true);
        }
    }

    public void ChangeToNoSelected()
    {
        if (selectedBorder != null)
        {
            selectedBorder.SetActive(false);
        }
    }
}
