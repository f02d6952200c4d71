/*
 * Shows a hero card with a portrait, name, hit points and one icon per skill; Refresh writes all
 * of them in one call and matches the shown icon slots to the length of the skill list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄卡组件
/// </summary>
public class QualifyingSeasonHeroCardComponent : MonoBehaviour
{
    [Tooltip("名字")]
    [SerializeField]
    private UILabel _name;

    [Tooltip("血量")]
    [SerializeField]
    private UILabel _hp;

    [Tooltip("英雄图片")]
    [SerializeField]
    private UISprite _heroImage;

    [Tooltip("技能列表")]
    [SerializeField]
    private List<UISprite> _skillIconList;

    void Start()
    {

    }

    public void Refresh(string icon, string name, List<string> skillList, int hp)
    {
        _heroImage.spriteName = icon;
        _name.text = name;
        _hp.text = hp.ToString();
        // A skill list longer than the slots is cut off at the slot count, and an empty list hides
        // every slot.
        for(int i = 0; i < _skillIconList.Count; ++i)
        {
            UISprite sprite = _skillIconList[i];
            // Extra icon slots are hidden, and slots in use are enabled again.
            if(i >= skillList.Count)
            {
                sprite.gameObject.SetActive(false);
                continue;
            }

            sprite.gameObject.SetActive(true);
            sprite.spriteName = skillList[i];
        }
    }
}
