using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// 技能管理: the skill table of this version (from the server's game config), the weight pools
/// for random skills, the skills the player learned this match and the skill choice view.
/// </summary>
public class SkillManager : Singleton<SkillManager>
{
    public Dictionary<int, SkillData> m_SkillList = new Dictionary<int, SkillData>();     //所有可用技能
    public Dictionary<int, SkillData> m_skillContent = new Dictionary<int, SkillData>();  //技能图鉴, 按ContentID
    public Dictionary<int, List<int>> m_skillWeight = new Dictionary<int, List<int>>();   //混搭id -> 技能池
    public Dictionary<int, List<int>> m_SkillMask = new Dictionary<int, List<int>>();     //拥有技能后隐藏的技能
    public Dictionary<int, List<int>> m_tempMaskList = new Dictionary<int, List<int>>();  //随机到后隐藏的技能
    public JsonData m_mySkill = newMySkill();   //本局学到的技能, [-1] 为空

    private GameObject m_skillObject;

    /// <summary>
    /// 技能选择界面 (UIPanels/SkillPanel under UI Root): the three offers skill0..skill2 with their icons, a click learns one.
    /// </summary>
    public GameObject SkillObject
    {
        get
        {
            if (m_skillObject == null)
            {
                m_skillObject = NGUITools.AddChild(GameObject.Find("UI Root"), (GameObject)Resources.Load("UIPanels/SkillPanel"));
                m_skillObject.name = "SkillObject";
                m_skillObject.SetActive(false);
                for (int i = 0; i < 3; i++)
                {
                    UIEventListener.Get(m_skillObject.transform.Find("skill" + i).gameObject).onClick = onSkillClick;
                }
            }
            return m_skillObject;
        }
        set { m_skillObject = value; }
    }

    private static JsonData newMySkill()
    {
        JsonData data = new JsonData();
        data.SetJsonType(JsonType.Array);
        data.Add(-1);
        return data;
    }

    public void setM_SkillList(Dictionary<int, SkillData> skillDic)
    {
        foreach (KeyValuePair<int, SkillData> item in skillDic)
        {
            m_SkillList[item.Key] = item.Value;
        }
        m_skillContent.Clear();
        foreach (SkillData data in m_SkillList.Values)
        {
            m_skillContent[data.ContentID] = data;
        }
    }

    public SkillData GetSkillData(int skillId)
    {
        SkillData data = null;
        m_SkillList.TryGetValue(skillId, out data);
        return data;
    }

    /// <summary>
    /// 按当前竞技场重新读取技能权重
    /// </summary>
    public void updateWeightCSV()
    {
        m_skillWeight = LoadSkill.getSkillWeight(Singleton<AgeManager>.Instance.getSkillWeightPath());
    }

    /// <summary>
    /// 显示技能选择: rolls the player's offers and opens the choice view.
    /// </summary>
    public void showSkill()
    {
        SkillController skillController = Singleton<GameValues>.Instance.m_skillController;
        if (skillController == null)
        {
            return;
        }
        skillController.random9();
        for (int i = 0; i < 3; i++)
        {
            // 三个选项是 random9 的第 2, 5, 8 格
            SkillData data = GetSkillData(skillController.m_ran9[i * 3 + 2]);
            SkillObject.transform.Find("skill" + i + "/icon").GetComponent<UISprite>().spriteName = data != null ? data.icon : string.Empty;
        }
        SkillObject.SetActive(true);
        Singleton<EnemyManager>.Instance.isShowingMachine = true;
    }

    /// <summary>
    /// 选中一个技能: the player learns the offer (online it goes up with the next move) and the view closes.
    /// </summary>
    private void onSkillClick(GameObject go)
    {
        SkillController skillController = Singleton<GameValues>.Instance.m_skillController;
        SkillObject.SetActive(false);
        Singleton<EnemyManager>.Instance.isShowingMachine = false;
        Singleton<GuideManager>.Instance.removeChooseSkillLabel();
        if (skillController != null)
        {
            skillController.switchSkillType(skillController.m_ran9[int.Parse(go.name.Substring(5)) * 3 + 2]);
        }
    }

    /// <summary>
    /// 一局结束: forgets the learned skills and closes the choice view.
    /// </summary>
    public void clear()
    {
        m_mySkill = newMySkill();
        if (m_skillObject != null)
        {
            m_skillObject.SetActive(false);
        }
    }
}
